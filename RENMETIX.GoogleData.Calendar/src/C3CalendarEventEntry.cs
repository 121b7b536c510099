/*
 * Holds one event's title, text, place and times copied from a Google Data event entry, plus the
 * calendar it was read from and the source entry, and compares two events by value.
 */
using Google.GData.Calendar;
using System;

namespace RENMETIX.GoogleData.Calendar
{
	public class C3CalendarEventEntry : IEquatable<C3CalendarEventEntry>
	{
		public C3CalendarEntry Calendar
		{
			get;
			set;
		}

		public string Title
		{
			get;
			set;
		}

		public string Contents
		{
			get;
			set;
		}

		public string Location
		{
			get;
			set;
		}

		public DateTime StartTime
		{
			get;
			set;
		}

		public DateTime EndTime
		{
			get;
			set;
		}

		public DateTime Updated
		{
			get;
			set;
		}

		public EventEntry GoogleEventEntry
		{
			get;
			set;
		}

		public override string ToString()
		{
			return Title;
		}

		public bool Equals(C3CalendarEventEntry item)
		{
			if (item == null)
				return false;
			// Calendar and GoogleEventEntry are left out, so the same event read through two
			// calendars counts as equal.
			if (Title == item.Title && Contents == item.Contents && Location == item.Location && Updated == item.Updated && StartTime == item.StartTime && EndTime == item.EndTime)
				return true;
			else
				return false;
		}
	}
}
