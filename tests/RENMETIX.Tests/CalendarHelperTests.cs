/*
 * Tests the calendar helper against a sample store file. Each test copies that file to a new
 * temporary path and points GOOGLEDATA_STORE at the copy before getting a service, so the events
 * one test adds or clears never reach another test. The tests cover listing calendars and sorted
 * events within a range, adding events to the default or a named calendar, clearing, and rejecting
 * a wrong password.
 */
using System;
using System.IO;
using Google.GData.Calendar;
using RENMETIX.GoogleData.Calendar;
using Xunit;

// The calendar store and the plug-ins' windows are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RENMETIX.Tests
{
	/// <summary>A fresh copy of the sample calendar store, named by GOOGLEDATA_STORE.</summary>
	public static class SampleStore
	{
		public const string User = "demo@example.com";
		public const string Password = "demo-password";

		public static string Use()
		{
			// The "N" format gives the GUID as 32 hex digits without hyphens, so each call gets
			// its own file name; the copies are left in the temp folder.
			string path = Path.Combine(Path.GetTempPath(), "RENMETIX.Tests." + Guid.NewGuid().ToString("N") + ".xml");
			// The sample store must sit beside the test assembly; File.Copy throws if it is
			// missing.
			File.Copy(Path.Combine(Path.GetDirectoryName(typeof(SampleStore).Assembly.Location), "GoogleDataStore.xml"), path);
			// The variable is process-wide, so the last Use call decides which copy every later
			// service reads.
			Environment.SetEnvironmentVariable("GOOGLEDATA_STORE", path);
			return path;
		}
	}

	public class CalendarHelperTests
	{
		/// <summary>
		/// Copies a fresh store before logging in, so each test starts from the sample contents.
		/// </summary>
		private static CalendarService Service()
		{
			SampleStore.Use();
			return C3CalendarHelper.GetService("Tests", SampleStore.User, SampleStore.Password);
		}

		[Fact]
		public void ListsCalendarsAndTheirEventsInRangeSorted()
		{
			CalendarService service = Service();
			C3CalendarEntryCollection calendars = C3CalendarHelper.GetAllCalendars(service, null, null);
			Assert.Equal(2, calendars.Count);
			Assert.Equal("Demo", calendars[0].Title);
			Assert.Equal(C3CalendarAccessLevel.Owner, calendars[0].AccessLevel);
			Assert.Equal(C3CalendarAccessLevel.Read, calendars[1].AccessLevel);

			// The range starts at midday, and descending order puts Concert first; ToString ends
			// each title with CRLF.
			C3CalendarEventEntryCollection events = C3CalendarHelper.GetAllEvents(service, calendars[0], new DateTime(2026, 12, 15, 12, 0, 0), new DateTime(2026, 12, 31), CalendarSortOrder.descending);
			Assert.Equal("Concert\r\nTeam lunch\r\n", events.ToString());
			Assert.Equal(new DateTime(2026, 12, 20, 19, 30, 0), events[0].StartTime);
			Assert.Equal("City Hall", events[0].Location);
			Assert.Same(calendars[0], events[0].Calendar);

			C3CalendarEventEntryCollection holidays = C3CalendarHelper.GetAllEvents(service, calendars[1], null, null, CalendarSortOrder.ascending);
			Assert.Equal("Christmas Day\r\nBoxing Day\r\n", holidays.ToString());
		}

		[Fact]
		public void DefaultCalendarTakesAddedEventsAndClearAllEmptiesIt()
		{
			CalendarService service = Service();
			C3CalendarHelper.AddEvent(service, null, "Walk", "In the park", "Park", new DateTime(2026, 12, 17, 8, 0, 0), new DateTime(2026, 12, 17, 9, 0, 0));
			C3CalendarEventEntryCollection events = C3CalendarHelper.GetAllEvents(service, null, null, CalendarSortOrder.ascending);
			// Walk is placed among the sample events by its start time in ascending order.
			Assert.Equal("Dentist\r\nTeam lunch\r\nWalk\r\nConcert\r\n", events.ToString());
			Assert.Equal("Default Calendar", events[0].Calendar.Description);

			C3CalendarEntry holidays = C3CalendarHelper.GetAllCalendars(service, null, null)[1];
			C3CalendarHelper.AddEvent(service, holidays, "New Year", "", "", new DateTime(2027, 1, 1), new DateTime(2027, 1, 2));
			Assert.Equal(3, C3CalendarHelper.GetAllEvents(service, holidays, null, null, CalendarSortOrder.ascending).Count);

			// More events than one page of the feed: all are read, and all are deleted.
			for (int day = 1; day <= 25; day++)
				C3CalendarHelper.AddEvent(service, null, "Day " + day, "", "", new DateTime(2027, 2, day), new DateTime(2027, 2, day, 1, 0, 0));
			// The count is 29 because the default calendar held 4 events (Dentist, Team lunch,
			// Walk, Concert) before the 25 added in the loop.
			Assert.Equal(29, C3CalendarHelper.GetAllEvents(service, null, null, CalendarSortOrder.ascending).Count);
			C3CalendarHelper.ClearAll(service);
			Assert.Empty(C3CalendarHelper.GetAllEvents(service, null, null, CalendarSortOrder.ascending));
			// ClearAll empties only the default calendar, so the second calendar keeps its two
			// holidays plus New Year.
			Assert.Equal(3, C3CalendarHelper.GetAllEvents(service, holidays, null, null, CalendarSortOrder.ascending).Count);
		}

		[Fact]
		public void WrongPasswordFailsWithTheCredentialsMessage()
		{
			SampleStore.Use();
			CalendarService service = C3CalendarHelper.GetService("Tests", SampleStore.User, "wrong");
			// The wrong password is only reported at the first request, not by GetService.
			Exception failed = Assert.ThrowsAny<Exception>(() => C3CalendarHelper.GetAllCalendars(service, null, null));
			Assert.Equal("Invalid credentials", failed.Message);
		}
	}
}
