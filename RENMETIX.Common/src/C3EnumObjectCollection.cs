using System;
using RENMETIX.Common.Collections;

namespace RENMETIX.Common
{
	/// <summary>
	/// This is a collection of C3EnumObject objects
	/// </summary>
	public class C3EnumObjectCollection : C3CollectionBase
	{ // C3EnumObjectCollection (class definition)...


		/// <summary>
		/// This creates a new instance of a C3EnumObjectCollection
		/// </summary>
		public C3EnumObjectCollection()
		{ // C3EnumObjectCollection (Constructor)...
			// Sort() takes its type and column from here. "Text" must stay the name of a public
			// property of C3EnumObject.
			this.SortObjectType = typeof(C3EnumObject);
			this.SortColumn = "Text";
			this.SortOrder = SortOrders.None;
		} // C3EnumObjectCollection (Constructor)...


		/// <summary>
		/// This gets an C3EnumObject at the supplied index
		/// </summary>
		public new C3EnumObject this[int index]
		{ // this (Property Index Accessor)...
			get
			{
				// The indexer is read-only and hides the base one. An out-of-range index throws
				// IndexOutOfRangeException, not ArgumentOutOfRangeException.
				if(index >= this.Count || index < 0) { throw new IndexOutOfRangeException("The supplied index is out of range"); }
				return (C3EnumObject)this.List[index];
			}
		} // this (Property Index Accessor)...


		/// <summary>
		/// Adds a new C3EnumObject to the collection
		/// </summary>
		/// <param name="item">The C3EnumObject to add</param>
		public int Add(C3EnumObject item)
		{ // Add (Method)...
			return this.List.Add(item);
		} // Add (Method)...


		/// <summary>
		/// Indicates whether the list contains an C3EnumObject matching the supplied text
		/// </summary>
		/// <param name="text">The text of the C3EnumObject</param>
		/// <returns>True if a matching C3EnumObject is in the C3EnumObjectCollection</returns>
		public bool Contains(string text)
		{ // Contains (Method)...
			if(this.IndexOf(text) == -1) { return false; }
			return true;
		} // Contains (Method)...


		/// <summary>
		/// Indicates the position of the C3EnumObject with the specified text or -1 if it is not found
		/// </summary>
		/// <param name="text">The text of the C3EnumObject to find in the collection</param>
		/// <returns>An integer value that represents the Zero-based position of the item in the C3EnumObjectCollection</returns>
		public int IndexOf(string text)
		{ // IndexOf (Method)...
			C3EnumObject item;
			for(int index = 0; index < this.List.Count; index++)
			{ // for...
				item = (C3EnumObject)this.List[index];
				// This is a case-insensitive, current-culture comparison. The first match wins, so
				// of two entries that differ only in case, the lower index is returned.
				if(string.Compare(item.Text, text, true) == 0)
				{ // if...
					return index;
				} // if...
			} // for..
			
			return -1;
		} // IndexOf (Method)...


		/// <summary>
		/// Insert a C3EnumObject into the collection
		/// </summary>
		/// <param name="index">The index to insert the C3EnumObject into</param>
		/// <param name="item">The item to insert</param>
		public void Insert(int index, C3EnumObject item)
		{ // Insert (Method)...
			this.List.Insert(index, item);
		} // Insert (Method)...


		/// <summary>
		/// Remove a C3EnumObject from the collection
		/// </summary>
		/// <param name="text">The text of the C3EnumObject object to remove from the collection</param>
		public void Remove(string text)
		{ // Remove (Method)...
			int index = this.IndexOf(text);
			// Only the first match is removed, unlike C3NameValueCollection.Remove(string), which
			// removes every match. Text that is not found is ignored.
			if(index != -1) { this.List.RemoveAt(index); }
		} // Remove (Method)...


		/// <summary>
		/// Remove a C3EnumObject from the collection
		/// </summary>
		/// <param name="item">The C3EnumObject to remove from the collection</param>
		public void Remove(C3EnumObject item)
		{ // Remove (Method)...
			// Matches the item by Equals, not by its text.
			int index = this.List.IndexOf(item);
			if(index != -1) { this.List.RemoveAt(index); }
		} // Remove (Method)...
	} // C3EnumObjectCollection (class definition)...
} // RENMETIX.Common...
