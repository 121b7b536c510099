using System;
using RENMETIX.Common.Collections;

namespace RENMETIX.GoogleData.Calendar
{
	[ CLSCompliant( false) ]
		public class C3CalendarEntryCollection : C3CollectionBase
	{
		public C3CalendarEntry this[ int index]
		{
			get
			{
				// Valid indexes run from 0 to Count - 1. Anything else, including any index on an
				// empty collection, raises IndexOutOfRangeException here before the list is read.
				if ( index >= Count || index < 0 )
				{
					throw new IndexOutOfRangeException("The supplied index is out of range");
				}
				
				return (C3CalendarEntry)List[index]; 
			}
		}

		public C3CalendarEntryCollection() : base()
		{
			// Sort settings for the base collection: entries of this type, by Title, ascending.
			this.SortObjectType = typeof( C3CalendarEntry );
			this.SortColumn = "Title";
			this.SortOrder = SortOrders.Ascending;
		}

		/// <summary>
		/// Adds a new object in the collection.
		/// </summary>
		/// <param name="item"> The item to add.</param>
		/// <returns>An integer representing the index of the added object.</returns>
		/// <!-- Exceptions:
		/// No exceptions are thrown by this member.
		///
		/// See Also:
		/// C3CalendarEntryCollection.Contains, C3CalendarEntryCollection.IndexOf,
		/// C3CalendarEntryCollection.Insert, C3CalendarEntryCollection.Remove
		/// -->
		public int Add( C3CalendarEntry item)
		{
			return List.Add( item);
		}

		/// <summary>
		/// Determines whether a particular element is in the collection.
		/// </summary>
		/// <param name="title">The string title of the object to locate.</param>
		/// <returns>
		///		A bool value of true if the object is found in the collection;
		///		otherwise, false.
		/// </returns>
		/// <!-- Exceptions:
		///		No exceptions are thrown by this member.
		///
		///		See Also: 
		///		C3CalendarEntryCollection.Add, C3CalendarEntryCollection.IndexOf,
		///		C3CalendarEntryCollection.Insert, C3CalendarEntryCollection.Remove
		/// -->
		public bool Contains( String title)
		{
			// Same rule as IndexOf(string): a case-insensitive match on the entry's text.
			if ( IndexOf( title) == -1)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Determines whether a particular element is in the collection.
		/// </summary>
		/// <param name="item">The C3CalendarEntry object to locate.</param>
		/// <returns>
		///		A bool value of true if the object is found in the collection;
		///		otherwise, false.
		/// </returns>
		/// <!-- Exceptions:
		///		No exceptions are thrown by this member.
		///
		///		See Also: 
		///		C3CalendarEntryCollection.Add, C3CalendarEntryCollection.IndexOf,
		///		C3CalendarEntryCollection.Insert, C3CalendarEntryCollection.Remove
		/// -->
		public bool Contains( C3CalendarEntry item)
		{
			if ( IndexOf( item) == -1)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the index of a specific object in the collection.
		/// </summary>
		/// <param name="title">The ToString() representation of the object to locate.</param>
		/// <returns>An integer representing the index of the object located.</returns>
		/// <!-- Exceptions:
		/// No exceptions are thrown by this member.
		/// 
		/// See Also:
		/// C3CalendarEntryCollection.Add, C3CalendarEntryCollection.Contains,
		/// C3CalendarEntryCollection.Insert, C3CalendarEntryCollection.Remove
		/// -->
		public int IndexOf( string title)
		{
			for ( int i = 0; i < List.Count; ++i)
			{
				C3CalendarEntry ce = (C3CalendarEntry)List[i];

				// Matches on the entry's ToString() text, not on a separate key, and ignores case
				// using the current culture. The first match wins, so when titles repeat, later
				// entries are never found by title.
				if ( String.Compare( ce.ToString(), title, true) == 0)
				{
					return i;
				}
			}

			// Also the result for an empty collection.
			return -1;
		}

		/// <summary>
		/// Returns the index of a specific object in the collection.
		/// </summary>
		/// <param name="item">The C3CalendarEntry object to locate.</param>
		/// <returns>An integer representing the index of the object.</returns>
		/// <!-- Exceptions:
		/// No exceptions are thrown by this member.
		/// 
		/// See Also:
		/// C3CalendarEntryCollection.Add, C3CalendarEntryCollection.Contains,
		/// C3CalendarEntryCollection.Insert, C3CalendarEntryCollection.Remove
		/// -->
		public int IndexOf( C3CalendarEntry item)
		{
			// Searches by the list's equality for the object, not by title, so a different object
			// with the same title is found only if it counts as equal.
			return List.IndexOf( item);
		}

		/// <summary>
		/// Inserts a C3CalendarEntry object into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index location for the inserted object.</param>
		/// <param name="item">The C3CalendarEntry object to insert.</param>
		/// <!-- Exceptions:
		/// <para>The <c>index</c> is zero-based and must be non-negative and no greater than
		/// <see cref="RENMETIX.Common.Collections.C3CollectionBase.Count"/>.</para>
		///
		/// See Also:
		/// C3CalendarEntryCollection.Add, C3CalendarEntryCollection.Contains, 
		/// C3CalendarEntryCollection.IndexOf, C3CalendarEntryCollection.Remove
		/// -->
		public void Insert( int index, C3CalendarEntry item)
		{
			List.Insert( index, item);
		}

		/// <summary>
		/// Removes the first occurrence of the object with a specified string key.
		/// </summary>
		/// <param name="title">The object to remove from the collection.</param>
		/// <!-- Exceptions:
		///		No exceptions are thrown by this member.
		///
		///		See Also:
		///		C3CalendarEntryCollection.Add, C3CalendarEntryCollection.Contains,
		///		C3CalendarEntryCollection.IndexOf, C3CalendarEntryCollection.Insert
		/// -->
		public void Remove( string title)
		{
			// Only the first entry whose text matches is removed and any others with the same
			// title stay. A title that is not present leaves the collection unchanged.
			int index = IndexOf( title);

			if ( index != -1)
			{
				List.RemoveAt( index);
			}
		}

		/// <summary>
		/// Removes the first occurrence of a specific object from the collection.
		/// </summary>
		/// <param name="item">The C3CalendarEntry object to remove from the collection.</param>
		/// <!-- See Also:
		/// C3CalendarEntryCollection.Add, C3CalendarEntryCollection.Contains,
		/// C3CalendarEntryCollection.IndexOf, C3CalendarEntryCollection.Insert
		/// -->
		public void Remove( C3CalendarEntry item)
		{
			List.Remove( item);
		}

		public override String ToString()
		{
			String s = String.Empty;

			foreach( C3CalendarEntry item in List)
			{
				// Every title, including the last, is followed by CRLF. Two entries titled A and B
				// give "A\r\nB\r\n", and an empty collection gives an empty string.
				s = s + item.ToString() + "\r\n";
			}

			return s;
		}
	}
}
