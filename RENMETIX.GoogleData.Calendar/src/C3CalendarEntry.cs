/*
 * Holds one calendar's details copied from a Google Data calendar entry, together with the source
 * entry itself, and compares two such objects by value. The source entry is not part of equality,
 * so wrappers of different entries with matching copied values count as equal.
 */
using Google.GData.Calendar;
using System;

namespace RENMETIX.GoogleData.Calendar
{
	public class C3CalendarEntry : IEquatable<C3CalendarEntry>
	{
		public string Id
		{
			get;
			set;
		}

		public string EventLink
		{
			get;
			set;
		}

		public string Title
		{
			get;
			set;
		}

		public string Description
		{
			get;
			set;
		}

		public string Location
		{
			get;
			set;
		}

		public C3CalendarAccessLevel AccessLevel
		{
			get;
			// Set only inside this assembly, by the helper when it converts a feed entry or builds
			// the default calendar.
			internal set;
		}

		public string Color
		{
			get;
			set;
		}

		public bool Hidden
		{
			get;
			set;
		}

		public string TimeZone
		{
			get;
			set;
		}

		public DateTime Updated
		{
			get;
			set;
		}

		public CalendarEntry GoogleCalendarEntry
		{
			get;
			set;
		}

		public override string ToString()
		{
			return Title;
		}

		public bool Equals(C3CalendarEntry item)
		{
			if (item == null)
				return false;
			// All ten copied fields must match; GoogleCalendarEntry is never compared.
			if (Title == item.Title && Id == item.Id && Description == item.Description && Location == item.Location && Color == item.Color && EventLink == item.EventLink && Hidden == item.Hidden && AccessLevel == item.AccessLevel && TimeZone == item.TimeZone && Updated == item.Updated)
				return true;
			else
				return false;
		}
	}

	/// <summary>
	/// The feed's access-level string is mapped onto these names, with None given as the default.
	/// </summary>
	public enum C3CalendarAccessLevel
	{
		None,
		Read,
		FreeBusy,
		Editor,
		Owner,
		Root
	}
}
