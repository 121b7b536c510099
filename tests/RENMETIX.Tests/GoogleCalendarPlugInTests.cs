/*
 * Runs the Google Calendar plug-in inside a MediaPortalSession host and checks its screens by the
 * printed text. Dialog and menu answers are fed as lines, setup dialogs are driven by a
 * DialogScript, and a sample account and calendar store stand in for the service. Each test starts
 * its own session with a fresh config folder. Control ids are the window's buttons and lists, as
 * the printed screens show them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Google.GData.Calendar;
using MediaPortalHost;
using RENMETIX.GoogleData.Calendar;
using RENMETIX.MediaPortal.GoogleCalendar;
using Xunit;

namespace RENMETIX.Tests
{
	public class GoogleCalendarPlugInTests
	{
		private const string Calendar = "RENMETIX.MediaPortal.GoogleCalendar.dll";

		/// <summary>A host whose plug-in settings hold the sample account.</summary>
		private static MediaPortalSession Started(bool hours24)
		{
			MediaPortalSession session = new MediaPortalSession(Calendar);
			PlugInSettings settings = new PlugInSettings();
			settings.UserID = SampleStore.User;
			settings.Password = SampleStore.Password;
			settings.TimeFormatIs24Hour = hours24;
			// The settings are saved before Start so the plug-in reads this account when it loads;
			// 12- or 24-hour time display follows hours24.
			PlugInSettings.Save(frmMain.Trace, settings);
			session.Start();
			session.Run("open 80000");
			return session;
		}

		[Fact]
		public void SetupDialogTestsTheAccountAndSavesTheEncryptedPassword()
		{
			MediaPortalSession session = new MediaPortalSession(Calendar);
			session.Start();
			// The three steps run in turn on the setup form. The first two submit a wrong and then
			// the right password to the authentication test, and the third saves. Each message box
			// is answered OK, and its text is kept in Messages in order.
			DialogScript script = new DialogScript()
				.Then(form => { DialogScript.Find(form, "txtUserID").Text = SampleStore.User; DialogScript.Find(form, "txtPassword").Text = "wrong"; ((Button)DialogScript.Find(form, "butAuthTest")).PerformClick(); })
				.Then(form => { DialogScript.Find(form, "txtPassword").Text = SampleStore.Password; ((Button)DialogScript.Find(form, "butAuthTest")).PerformClick(); })
				.Then(form => ((Button)DialogScript.Find(form, "butSave")).PerformClick());
			script.Run(() => session.Run("setup 0"));

			Assert.Equal("Google Calendar - Failed!: Google Authentication Test failed!\n\nInvalid credentials", script.Messages[0]);
			Assert.Equal("Google Calendar - Success: Google Authentication Test was successful!\n\nYour Calendars:\n\nDemo\nHolidays\n", script.Messages[1]);
			Assert.Equal("Google Calendar Settings Saved: Plugin settings were saved.", script.Messages[2]);
			string file = File.ReadAllText(Path.Combine(session.Config, "C3.MediaPortal.GoogleCalendar.xml"));
			// The saved file keeps the password only in encrypted form, marked by the C3Crypto=
			// prefix.
			Assert.Contains("C3Crypto=", file);
			Assert.DoesNotContain(SampleStore.Password, file);

			// The window, loaded again after the setup, reads the saved account; quit keeps it.
			session.Run("open 80000");
			Assert.Contains("0. Dentist |", session.Run("click 3000", "0"));
			// Stopping the host makes the plug-in write its settings, so the UserID is in the file
			// afterwards.
			Host.Stop();
			Assert.Contains("<UserID>" + SampleStore.User + "</UserID>", File.ReadAllText(Path.Combine(session.Config, "C3.MediaPortal.GoogleCalendar.xml")));

			string user = null, password = null;
			// Opening setup again shows the stored user and the decrypted password; the step only
			// reads them and closes the form.
			new DialogScript().Then(form => { user = DialogScript.Find(form, "txtUserID").Text; password = DialogScript.Find(form, "txtPassword").Text; form.Close(); })
				.Run(() => session.Run("setup 0"));
			Assert.Equal(SampleStore.User, user);
			Assert.Equal(SampleStore.Password, password);
		}

		[Fact]
		public void ChoosingACalendarListsItsEventsAndFocusShowsDetails()
		{
			MediaPortalSession session = Started(false);
			// Refreshing events and adding an event both need a chosen calendar first.
			Assert.Contains("You must select a Calendar first!", session.Run("click 3002"));
			Assert.Contains("You must select a Calendar first!", session.Run("click 3003"));

			string screen = session.Run("click 3000", "0");
			Assert.Contains("0. Demo", screen);
			Assert.Contains("[3000] button: Demo", screen);
			// The sample events are shifted so they start tomorrow. Sorting by start puts Dentist
			// first, and with 12-hour time its start shows as 09:30 AM.
			Assert.Contains("0. Dentist | " + DateTime.Today.AddDays(1).ToString("dddd, MMMM dd") + " - 09:30 AM", screen);
			Assert.True(screen.IndexOf("Dentist |") < screen.IndexOf("Team lunch |") && screen.IndexOf("Team lunch |") < screen.IndexOf("Concert |"));

			// Focusing item 1 of the event list shows the details of the second event: its dates,
			// times, location and description.
			screen = session.Run("focus 3020 1");
			Assert.Contains(DateTime.Today.AddDays(2).ToString("MMMM dd, yyyy") + " | Start Date", screen);
			Assert.Contains("12:30 PM | Start Time", screen);
			Assert.Contains("02:00 PM | End Time", screen);
			Assert.Contains("The Old Mill  | Location", screen);
			Assert.Contains("[3031] textboxscrollup: Table for eight.", screen);
		}

		[Fact]
		public void RangeDialogQueriesTheEventsAgain()
		{
			MediaPortalSession session = Started(false);
			session.Run("click 3000", "0");
			// Answer 2 picks the Tomorrow range, which leaves only Dentist and drops Team lunch
			// two days out.
			string screen = session.Run("click 3004", "2");
			Assert.Contains("[3004] button: Range: Tomorrow", screen);
			Assert.Contains("0. Dentist |", screen);
			Assert.DoesNotContain("Team lunch", screen);

			screen = session.Run("click 3004", "0");
			Assert.Contains("Boxing Day", session.Run("click 3000;click 3004", "1", "0"));
		}

		[Fact]
		public void SortDialogAndSortButtonOrderTheList()
		{
			MediaPortalSession session = Started(false);
			session.Run("click 3000", "0");
			// Answer 0 of the sort dialog sorts by title ascending, so Concert, Dentist and Team
			// lunch come in alphabetical order.
			string screen = session.Run("click 3005", "0");
			Assert.Contains("[3005] sortbutton: Sort by: Title (ascending)", screen);
			Assert.True(screen.IndexOf("Concert |") < screen.IndexOf("Dentist |") && screen.IndexOf("Dentist |") < screen.IndexOf("Team lunch |"));

			// The sort button toggles the direction and reverses the list.
			screen = session.Run("sort 3005");
			Assert.Contains("(descending)", screen);
			Assert.True(screen.IndexOf("Team lunch |") < screen.IndexOf("Dentist |") && screen.IndexOf("Dentist |") < screen.IndexOf("Concert |"));
		}

		[Fact]
		public void RefreshCalendarsAsksAgainAndRefreshEventsFindsNewOnes()
		{
			MediaPortalSession session = Started(false);
			session.Run("click 3000", "0");
			CalendarService service = C3CalendarHelper.GetService("Tests", SampleStore.User, SampleStore.Password);
			// The event is added straight to the calendar store, so only a refresh of events shows
			// it.
			C3CalendarHelper.AddEvent(service, null, "Walk", "", "Park", DateTime.Today.AddDays(3), DateTime.Today.AddDays(3).AddHours(1));
			Assert.Contains("Walk |", session.Run("click 3002"));

			// Refreshing calendars resets the choice to the select prompt. With answer 1 the
			// button then reads Holidays, and the event list no longer holds Walk.
			string screen = session.Run("click 3001", "1");
			Assert.Contains("== Select a Calendar ==", screen);
			Assert.Contains("[3000] button: Holidays", screen);
			Assert.DoesNotContain("Walk |", screen);
		}

		[Fact]
		public void AddEventWindowValidatesSavesAndReturns()
		{
			MediaPortalSession session = Started(false);
			session.Run("click 3000", "0");
			Assert.Contains("-- window 80001 --", session.Run("click 3003"));

			Assert.Contains("Could not add Google calendar event!", session.Run("click 3000"));
			string start = DateTime.Today.AddDays(4).AddHours(10).ToString();
			// The answers come in pairs, an entry index and its value, one pair per menu command.
			// Here the title is set to Walk, the start to 10:00 and the end to 09:00, an hour
			// before the start.
			session.Run("menu;menu;menu", "0", "Walk", "2", start, "3", DateTime.Today.AddDays(4).AddHours(9).ToString());
			string screen = session.Run("click 3000");
			// An end before the start is refused, and the add window stays open.
			Assert.Contains("Starting time cannot be greater than ending time!", screen);
			Assert.Contains("-- window 80001 --", screen);

			session.Run("menu", "3", DateTime.Today.AddDays(4).AddHours(11).ToString());
			screen = session.Run("click 3000");
			Assert.Contains("-- window 80000 --", screen);
			Assert.Contains("Walk | " + DateTime.Today.AddDays(4).ToString("dddd, MMMM dd") + " - 10:00 AM", screen);

			session.Run("click 3003");
			Assert.Contains("-- window 80000 --", session.Run("click 3001"));
		}

		[Fact]
		public void QuitSavesTheChoicesAndTheNextStartShowsTheLastCalendar()
		{
			MediaPortalSession session = Started(true);
			// In a 24-hour session it picks Holidays, sorts by title and sets the All Events range
			// before stopping, so that the restart has saved choices to show.
			session.Run("click 3000;click 3005;click 3004", "1", "0", "0");
			Host.Stop();

			session.Start();
			string screen = session.Run("open 80000");
			Assert.Contains("[3000] button: Holidays", screen);
			Assert.Contains("[3004] button: Range: All Events", screen);
			Assert.Contains("Sort by: Title", screen);
			// With 24-hour time a whole-day event starts at 00:00, and Boxing Day lies 12 days out
			// in the shifted store.
			Assert.Contains("0. Boxing Day | " + DateTime.Today.AddDays(12).ToString("dddd, MMMM dd") + " - 00:00", screen);
		}
	}
}
