using System;
using RENMETIX.Common.Collections;

namespace RENMETIX.GoogleData.Calendar
{
	[ CLSCompliant( false) ]
		public class C3CalendarEventEntryCollection : C3CollectionBase
	{
		public C3CalendarEventEntry this[ int index]
		{
			get
			{
				// Valid indexes run from 0 to Count - 1. Any other value, and every index when the
				// collection is empty, throws IndexOutOfRangeException before the list is read.
				if ( index >= Count || index < 0 )
				{
					throw new IndexOutOfRangeException("The supplied index is out of range");
				}
				
				return (C3CalendarEventEntry)List[index]; 
			}
		}

		public C3CalendarEventEntryCollection() : base()
		{
			// Sort settings for the base collection: events of this type, by Title, ascending.
			this.SortObjectType = typeof( C3CalendarEventEntry );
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
		/// C3CalendarEventEntryCollection.Contains, C3CalendarEventEntryCollection.IndexOf,
		/// C3CalendarEventEntryCollection.Insert, C3CalendarEventEntryCollection.Remove
		/// -->
		public int Add( C3CalendarEventEntry item)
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
		///		C3CalendarEventEntryCollection.Add, C3CalendarEventEntryCollection.IndexOf,
		///		C3CalendarEventEntryCollection.Insert, C3CalendarEventEntryCollection.Remove
		/// -->
		public bool Contains( String title)
		{
			// Shares IndexOf(string)'s case-insensitive, first-match rule.
			if ( IndexOf( title) == -1)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Determines whether a particular element is in the collection.
		/// </summary>
		/// <param name="item">The C3CalendarEventEntry object to locate.</param>
		/// <returns>
		///		A bool value of true if the object is found in the collection;
		///		otherwise, false.
		/// </returns>
		/// <!-- Exceptions:
		///		No exceptions are thrown by this member.
		///
		///		See Also: 
		///		C3CalendarEventEntryCollection.Add, C3CalendarEventEntryCollection.IndexOf,
		///		C3CalendarEventEntryCollection.Insert, C3CalendarEventEntryCollection.Remove
		/// -->
		public bool Contains( C3CalendarEventEntry item)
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
		/// C3CalendarEventEntryCollection.Add, C3CalendarEventEntryCollection.Contains,
		/// C3CalendarEventEntryCollection.Insert, C3CalendarEventEntryCollection.Remove
		/// -->
		public int IndexOf( string title)
		{
			for ( int i = 0; i < List.Count; ++i)
			{
				C3CalendarEventEntry ce = (C3CalendarEventEntry)List[i];

				// Compares against each event's ToString() text, case-insensitively under the
				// current culture, and stops at the first hit. When titles repeat, later events
				// cannot be reached by title.
				if ( String.Compare( ce.ToString(), title, true) == 0)
				{
					return i;
				}
			}

			// Also returned when the collection is empty.
			return -1;
		}

		/// <summary>
		/// Returns the index of a specific object in the collection.
		/// </summary>
		/// <param name="item">The C3CalendarEventEntry object to locate.</param>
		/// <returns>An integer representing the index of the object.</returns>
		/// <!-- Exceptions:
		/// No exceptions are thrown by this member.
		/// 
		/// See Also:
		/// C3CalendarEventEntryCollection.Add, C3CalendarEventEntryCollection.Contains,
		/// C3CalendarEventEntryCollection.Insert, C3CalendarEventEntryCollection.Remove
		/// -->
		public int IndexOf( C3CalendarEventEntry item)
		{
			// Looks the event up by the list's equality for the object rather than by title. A
			// separate object with an identical title is found only if it counts as equal.
			return List.IndexOf( item);
		}

		/// <summary>
		/// Inserts a C3CalendarEventEntry object into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index location for the inserted object.</param>
		/// <param name="item">The C3CalendarEventEntry object to insert.</param>
		/// <!-- Exceptions:
		/// <para>The <c>index</c> is zero-based and must be non-negative and no greater than
		/// <see cref="RENMETIX.Common.Collections.C3CollectionBase.Count"/>.</para>
		///
		/// See Also:
		/// C3CalendarEventEntryCollection.Add, C3CalendarEventEntryCollection.Contains, 
		/// C3CalendarEventEntryCollection.IndexOf, C3CalendarEventEntryCollection.Remove
		/// -->
		public void Insert( int index, C3CalendarEventEntry item)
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
		///		C3CalendarEventEntryCollection.Add, C3CalendarEventEntryCollection.Contains,
		///		C3CalendarEventEntryCollection.IndexOf, C3CalendarEventEntryCollection.Insert
		/// -->
		public void Remove( string title)
		{
			// Removes only the first event whose text matches. Duplicates with the same title
			// remain, and an unknown title changes nothing.
			int index = IndexOf( title);

			if ( index != -1)
			{
				List.RemoveAt( index);
			}
		}

		/// <summary>
		/// Removes the first occurrence of a specific object from the collection.
		/// </summary>
		/// <param name="item">The C3CalendarEventEntry object to remove from the collection.</param>
		/// <!-- See Also:
		/// C3CalendarEventEntryCollection.Add, C3CalendarEventEntryCollection.Contains,
		/// C3CalendarEventEntryCollection.IndexOf, C3CalendarEventEntryCollection.Insert
		/// -->
		public void Remove( C3CalendarEventEntry item)
		{
			List.Remove( item);
		}

		public override String ToString()
		{
			String s = String.Empty;

			foreach( C3CalendarEventEntry item in List)
			{
				// Each title is followed by CRLF, the last one too. Events titled A and B produce
				// "A\r\nB\r\n", and no events produce an empty string.
				s = s + item.ToString() + "\r\n";
			}

			return s;
		}
	}
}
