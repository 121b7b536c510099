/*
 * Signs in to the Google Calendar data service, reads calendar and event feeds into the C3 wrapper
 * types, adds events and deletes every event of the default calendar. Each method is static and
 * takes a CalendarService from GetService, whose stored user name also builds the feed URIs.
 * GetAllCalendars and GetAllEvents run a query and map each feed entry through the matching
 * converter, and GetAllEvents follows page links to the last page. ClearAll reads all
 * default-calendar events and deletes each through the source entry kept on its wrapper.
 */
using RENMETIX.Common;
using Google.GData.Calendar;
using Google.GData.Client;
using System;
using Google.GData.Extensions;


namespace RENMETIX.GoogleData.Calendar
{
	[System.CLSCompliant(false)]
	public class C3CalendarHelper
	{
		/// <summary>
		/// Base of every feed URI here; the user name and a feed path such as /private/full are
		/// appended.
		/// </summary>
		internal const string CALENDAR_DATA_API_SSL = "https://www.google.com/calendar/feeds/";

		public static CalendarService GetService(string applicationName, string userName, string password)
		{
			var service = new CalendarService(applicationName);
			// Later feed URIs read this user name back through service.Credentials.
			service.setUserCredentials(userName, password);
			return service;
		}

		public static C3CalendarEntryCollection GetAllCalendars(CalendarService service, DateTime? startTime, DateTime? endTime)
		{
			var query = new CalendarQuery();
			query.Uri = new Uri(CALENDAR_DATA_API_SSL + service.Credentials.Username + "/allcalendars/full");			
			// Each bound is applied only when given; a null leaves the query open on that side.
			if (startTime.HasValue)
				query.StartDate = startTime.Value;
			if (endTime.HasValue)
				query.EndDate = endTime.Value;

			CalendarFeed calendars = service.Query(query);

			C3CalendarEntryCollection results = new C3CalendarEntryCollection();
			foreach (CalendarEntry ce in calendars.Entries)
			{
				results.Add(GetC3CalendarEntryFromGoogleDataCalendarEntry(ce));
			}

			return results;
		}

		public static C3CalendarEntry GetC3CalendarEntryFromGoogleDataCalendarEntry(CalendarEntry ce)
		{
			var c3ce = new C3CalendarEntry();
			c3ce.GoogleCalendarEntry = ce;

			c3ce.Id = ce.Id.AbsoluteUri;
			// The feed's access-level string goes through C3Enum.ParseSafely, with None's name
			// passed as the default.
			c3ce.AccessLevel = (C3CalendarAccessLevel)C3Enum.ParseSafely(typeof(C3CalendarAccessLevel), ce.AccessLevel, C3CalendarAccessLevel.None.ToString(), true);

			// A null title gets the placeholder text and leaves every other field at its default,
			// EventLink included.
			if (ce.Title.Text == null)
			{
				c3ce.Title = "** Error retrieving Calendar - check back later!";
			}
			else
			{
				c3ce.Title = ce.Title.Text;
				c3ce.Description = ce.Content.Content;
				c3ce.TimeZone = ce.TimeZone;
				c3ce.Color = ce.Color;
				c3ce.Hidden = ce.Hidden;
				c3ce.Updated = ce.Updated;

				if (ce.Location != null)
					c3ce.Location = ce.Location.ValueString;

				// The first link whose rel is "alternate", compared ignoring case, gives the
				// events feed URI that GetAllEvents later queries.
				foreach (AtomLink link in ce.Links)
				{
					if (string.Compare(link.Rel, "alternate", true) == 0)
					{
						c3ce.EventLink = link.AbsoluteUri;
						break;
					}
				}
			}
			return c3ce;
		}

		public static C3CalendarEventEntryCollection GetAllEvents(CalendarService service, DateTime? startTime, DateTime? endTime, CalendarSortOrder sortOrder)
		{
			return GetAllEvents(service, null, startTime, endTime, sortOrder);
		}

		public static C3CalendarEventEntryCollection GetAllEvents(CalendarService service, C3CalendarEntry calendar, DateTime? startTime, DateTime? endTime, CalendarSortOrder sortOrder)
		{
			if (calendar == null)
			{
				calendar = new C3CalendarEntry();
				calendar.Title = service.Credentials.Username;
				calendar.Description = "Default Calendar";
				calendar.AccessLevel = C3CalendarAccessLevel.Owner;
				calendar.EventLink = CALENDAR_DATA_API_SSL + service.Credentials.Username + "/private/full";
			}

			var query = new EventQuery();
			query.Uri = new Uri(calendar.EventLink);
			query.SortOrder = sortOrder;

			if (startTime.HasValue)
				query.StartTime = startTime.Value;
			if (endTime.HasValue)
				query.EndTime = endTime.Value;

			EventFeed calFeed = service.Query(query);

			C3CalendarEventEntryCollection results = new C3CalendarEventEntryCollection();
			C3CalendarEventEntry c3cee;
			while (true)
			{
				foreach (EventEntry ee in calFeed.Entries)
				{
					c3cee = GetC3CalendarEventEntryFromGoogleDataEventEntry(ee);
					// Every event from this call shares the same calendar object.
					c3cee.Calendar = calendar;
					results.Add(c3cee);
				}
				// The server sends the feed a page at a time; each page but the last links the next.
				if (calFeed.NextChunk == null)
					break;
				// The same query object is reused with the next page's URI.
				query.Uri = new Uri(calFeed.NextChunk);
				calFeed = service.Query(query);
			}

			return results;
		}

		public static C3CalendarEventEntry GetC3CalendarEventEntryFromGoogleDataEventEntry(EventEntry ee)
		{
			var c3cee = new C3CalendarEventEntry();
			c3cee.GoogleEventEntry = ee;
			c3cee.Title = ee.Title.Text;
			c3cee.Contents = ee.Content.Content;

			// Only the first location and the first time span are kept; with none, Location stays
			// null and both times stay DateTime.MinValue.
			foreach (Where l in ee.Locations)
			{
				c3cee.Location = l.ValueString;
				break;
			}
			foreach (Google.GData.Extensions.When time in ee.Times)
			{
				c3cee.StartTime = time.StartTime;
				c3cee.EndTime = time.EndTime;
				break;
			}
			return c3cee;
		}

		public static void AddEvent(CalendarService service, C3CalendarEntry calendar, string title, string contents, string location, DateTime startTime, DateTime endTime)
		{
			var ee = new EventEntry();

			ee.Title.Text = title;
			ee.Content.Content = contents;

			// A Where is added even when location is null or empty.
			var where = new Where();
			where.ValueString = location;
			ee.Locations.Add(where);

			var when = new Google.GData.Extensions.When(startTime, endTime);
			ee.Times.Add(when);

			Uri postUri;
			// A null calendar posts to the default calendar's private/full feed, the same URI
			// GetAllEvents queries for a null calendar.
			if (calendar == null)
				postUri = new Uri(CALENDAR_DATA_API_SSL + service.Credentials.Username + "/private/full");
			else
				postUri = new Uri(calendar.EventLink);

			service.Insert(postUri, ee);
		}

		public static void ClearAll(CalendarService service)
		{
			// Empty all events and start from scratch.
			C3CalendarEventEntryCollection events = C3CalendarHelper.GetAllEvents(service, null, null, CalendarSortOrder.descending);
			// The list is read in full, across all pages and without time bounds, before the first
			// delete; each delete goes through the source EventEntry kept on the wrapper.
			foreach (C3CalendarEventEntry cee in events)
			{
				service.Delete(cee.GoogleEventEntry);
			}
		}
	}
}
