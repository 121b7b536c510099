using System;

namespace RENMETIX.Common.Collections
{
	/// <summary>
	/// A strongly typed collection of C3NameValueItems
	/// </summary>
	public class C3NameValueCollection : C3CollectionBase
	{ // C3NameValueCollection (class definition)...


		/// <summary>
		/// Constructor
		/// </summary>
		public C3NameValueCollection()
		{ // C3NameValueCollection (Constructor)...
			// Sort() takes its type and column from here. "Name" must stay the name of a public
			// property of C3NameValueItem.
			this.SortObjectType = typeof(C3NameValueItem);
			this.SortColumn = "Name";
			this.SortOrder = Collections.SortOrders.None;
		} // C3NameValueCollection (Constructor)...
		/// <summary>
		/// Gets an C3NameValueItem at the supplied index
		/// </summary>
		public new C3NameValueItem this[int index]
		{ // this (Property Index Accessor)...
			get
			{
				// The indexer is read-only and hides the base one. An out-of-range index throws
				// IndexOutOfRangeException.
				if(index >= this.Count || index < 0) { throw new IndexOutOfRangeException("The supplied index is out of range"); }
				return (C3NameValueItem)this.List[index];
			}
		} // this (Property Index Accessor)...


		/// <summary>
		/// Add a new Name Value item to the collection
		/// </summary>
		/// <param name="item">The item to add to the collection</param>
		public int Add(C3NameValueItem item)
		{ // Add (Method)...
			return this.List.Add(item);
		} // Add (Method)...


		/// <summary>
		/// Add a new Name Value item to the collection
		/// </summary>
		/// <param name="name">The name of the item to add</param>
		/// <param name="value">The value of the item to add</param>
		public int Add(string name, string value)
		{ // Add (Methode)...
			C3NameValueItem item = new C3NameValueItem(name, value);
			return this.Add(item);
		} // Add (Method)...


		/// <summary>
		/// Indicates whether the list contains an item matching the supplied name
		/// </summary>
		/// <param name="name">The name of the item</param>
		public bool Contains(string name)
		{ // Contains (Method)...
			if(this.IndexOf(name) == -1) { return false; }			
			return true;
		} // Contains (Method)...


		/// <summary>
		/// Returns the index of the specified string or -1 if the string is not found.
		/// </summary>
		/// <param name="name">The name of the item</param>
		public int IndexOf(string name)
		{ // IndexOf (Method)...
			C3NameValueItem item;
			for(int index = 0; index < this.List.Count; index++)
			{ // for...
				item = (C3NameValueItem)this.List[index];
				// This is a case-insensitive, current-culture match on Name, and the first match
				// wins.
				if(string.Compare(item.Name, name, true) == 0){ return index; }
			} // for..
			
			return -1;
		} // IndexOf (Method)...


		/// <summary>
		/// This will insert an item into a specific index position in the collection
		/// </summary>
		/// <param name="index">The index position to insert the item</param>
		/// <param name="item">The item to insert</param>
		public void Insert(int index, C3NameValueItem item)
		{ // Insert (Method)...
			this.List.Insert(index, item);
		} // Insert (Method)...


		/// <summary>
		/// Will remove the item with the supplied name
		/// </summary>
		/// <param name="name">The name of the item to remove</param>
		public void Remove(string name)
		{ // Remove (Method)...
			// Removes every item whose name matches, and rescans from the start after each
			// removal. Each removal raises its own remove events. A name that is not found is
			// ignored.
			while(true)
			{ // while...
				int index = this.IndexOf(name);
				if(index == -1) { break; }
				else { this.List.RemoveAt(index); }
			} // while...
		} // Remove (Method)...


		/// <summary>
		/// Will remove the first item found matching the supplied item
		/// </summary>
		/// <param name="item">The item that matches the item to be removed</param>
		public void Remove(C3NameValueItem item)
		{ // Remove (Method)...
			// Matches by Equals and removes only the first occurrence.
			int index = this.List.IndexOf(item);
			if(index != -1) { this.List.RemoveAt(index); }
		} // Remove (Method)...
	} // C3NameValueCollection (class definition)...
} // RENMETIX.Common.Collections...
