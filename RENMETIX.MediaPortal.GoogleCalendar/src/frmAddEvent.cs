using System;
using System.Runtime.CompilerServices;
using Google.GData.Calendar;

using RENMETIX.GoogleData;
using RENMETIX.GoogleData.Calendar;

using MediaPortal.Dialogs;
using MediaPortal.GUI.Library;

using RENMETIX.Common;
using RENMETIX.Common.Threading;
using Diag = RENMETIX.Diagnostics;
using RENMETIX.Diagnostics;

namespace RENMETIX.MediaPortal.GoogleCalendar
{
	/// <summary>
	/// Google Calendar edit event Dialog Window
	/// </summary>
	public class frmAddEvent : GUIWindow
	{
		public static Diag.C3TraceSession Trace
		{
			get { return frmMain.Trace; }
		}

		// Plugin GUI Form ID (should be unique for any MediaPortal plugin GUI form classes)
		internal const int WINDOW_ID = 80001;

		// Context Menu options for selecting database field to edit
		private enum ContextMenuOptions { Title = 0, Location, StartDateTime, EndDateTime, Description };

		// Plugin GUI Skin controls
		[SkinControlAttribute(3000)]
		protected GUIButtonControl butOk = null;

		[SkinControlAttribute(3001)]
		protected GUIButtonControl butCancel = null;

		[SkinControlAttribute(3011)]
		protected GUIFadeLabel txtTitle = null;

		[SkinControlAttribute(3013)]
		protected GUIFadeLabel txtLocation = null;

		[SkinControlAttribute(3015)]
		protected GUIFadeLabel txtStartTime = null;

		[SkinControlAttribute(3017)]
		protected GUIFadeLabel txtEndTime = null;

		[SkinControlAttribute(3019)]
		protected GUIFadeLabel txtDescription = null;

		#region frmMain Unique Properties
		#endregion frmMain Unique Properties

		#region frmMain Interface Properties

		private RENMETIX.Common.Threading.C3TaskBase.TaskStates _backgroundtaskstate;

		/// <summary>
		/// Written by the worker thread and polled by the UI thread. The getter takes no lock, so
		/// the polling loop never blocks on the lock AddEventThreadTask holds for its whole run.
		/// </summary>
		public RENMETIX.Common.Threading.C3TaskBase.TaskStates BackgroundTaskState
		{
			get { return _backgroundtaskstate; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			private set { _backgroundtaskstate = value; }
		}

		/// <summary>
		/// Get/Set Plugin GUI Form ID (should be unique for any MediaPortal plugin GUI form classes)
		/// </summary>
		public override int GetID
		{
			get { return WINDOW_ID; }
			// The window ID is fixed at WINDOW_ID; assignments are ignored.
			set { }
		}
		#endregion frmMain Interface Properties

		#region frmMain Overloaded/Overridden Methods

		public override bool Init()
		{
			try
			{
				Trace.LogSeparator(Diag.SmartInspect.Level.Message);
				Trace.EnterMethod(Diag.SmartInspect.Level.Debug);
				// The skin file is looked up in the active skin folder under this fixed name, so
				// each skin must supply it.
				string strSkin = GUIGraphicsContext.Skin + @"\RENMETIX.MediaPortal.GoogleCalendar.frmAddEvent.xml";
				Trace.LogValue(Diag.SmartInspect.Level.Verbose, "Plugin skin path", strSkin);

				return Load(strSkin);	// parse skin xml file for Plugin form layout
			}
			catch (Exception ex)
			{
				Trace.LogException(C3Trace.CurrentMethodNameClass + ": " + ex.Message, ex);
				throw;
			}
			finally
			{
				Trace.LeaveMethod(Diag.SmartInspect.Level.Debug);
			}
		}

		/// <summary>
		/// Called before Skin controls are created on GUI form - Set prior settings for plugin here
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				Trace.EnterMethod(Diag.SmartInspect.Level.Debug);
				Trace.LogVerbose(C3Trace.CurrentMethodNameClass + " Event");

				base.OnPageLoad();

				Trace.LogObject(Diag.SmartInspect.Level.Verbose, "PlugIn Object previous settings object", this);
				Trace.LogObject(Diag.SmartInspect.Level.Verbose, "this.txtTitle object", txtTitle);

				// Focus starts on OK so the user can confirm without moving focus.
				GUIControl.FocusControl(this.GetID, butOk.GetID);
			}
			catch (Exception ex)
			{
				Trace.LogException(C3Trace.CurrentMethodNameClass + " " + ex.Message, ex);
			}
			finally
			{
				Trace.LeaveMethod(Diag.SmartInspect.Level.Debug);
			}
		}

		/// <summary>
		/// Handle any Skin control click events - event handler
		/// </summary>
		protected override void OnClicked(int controlId, GUIControl control, global::MediaPortal.GUI.Library.Action.ActionType actionType)
		{
			try
			{
				Trace.EnterMethod(Diag.SmartInspect.Level.Debug);
				Trace.LogVerbose("Processing OnClicked event");
				Trace.LogValue(Diag.SmartInspect.Level.Verbose, "controlId", controlId);
				Trace.LogObject(Diag.SmartInspect.Level.Verbose, "control", control);
				Trace.LogValue(Diag.SmartInspect.Level.Verbose, "actionType", actionType);

				base.OnClicked(controlId, control, actionType);

				if (control == butCancel)
				{
					GUIWindowManager.ShowPreviousWindow();
				}
				else if (control == butOk)
				{
					// Leave the page only after a successful save, so a failed entry can be edited
					// and retried.
					if (AddEventAsync())
						GUIWindowManager.ShowPreviousWindow();
				}
			}
			catch (Exception ex)
			{
				Trace.LogException(C3Trace.CurrentMethodNameClass + ": " + ex.Message, ex);
				frmMain.ShowDialogError("Error!", ex.Message);

				// Any unexpected exception closes the page after the error is shown.
				GUIWindowManager.ShowPreviousWindow();
			}
			#region Finally
			finally
			{
				Trace.LeaveMethod(Diag.SmartInspect.Level.Debug);
			}
			#endregion Finally
		}

		/// <summary>
		/// Display Context Menu for editing calendar database fields
		/// </summary>
		protected override void OnShowContextMenu()
		{
			try
			{
				Trace.EnterMethod(Diag.SmartInspect.Level.Debug);
				Trace.LogVerbose(C3Trace.CurrentMethodNameClass + " Event");
				base.OnShowContextMenu();

				GUIDialogMenu dlg = (GUIDialogMenu)GUIWindowManager.GetWindow((int)GUIWindow.Window.WINDOW_DIALOG_MENU);
				dlg.Reset();
				dlg.SetHeading("Select field to update ...");

				C3EnumObjectCollection opts = C3Enum.GetFriendlyNameDataSource(typeof(ContextMenuOptions));
				foreach (C3EnumObject opt in opts)
				{
					dlg.Add(opt.Text);
				}
				dlg.SelectedLabel = txtTitle.GetID;
				dlg.DoModal(GUIWindowManager.ActiveWindow);
				Trace.LogObject(Diag.SmartInspect.Level.Verbose, "Modal Dialog Window results", dlg);
				// -1 means the menu was dismissed; no field changes.
				if (dlg.SelectedId == -1) return; // Cancel was selected

				// The menu index is cast straight to the enum, so the menu must list options in
				// declaration order, Title = 0 through Description = 4.
				ContextMenuOptions selectedOption = (ContextMenuOptions)dlg.SelectedLabel; // Get the selected option

				// Get a Keyboard from MediaPortal
				VirtualKeyboard dlgKeyBoard = (VirtualKeyboard)GUIWindowManager.GetWindow((int)GUIWindow.Window.WINDOW_VIRTUAL_KEYBOARD);
				dlgKeyBoard.Reset();
				// Show the Keyboard
				dlgKeyBoard.DoModal(this.GetID);
				Trace.LogObject(Diag.SmartInspect.Level.Verbose, "Modal Keyboard Dialog Window results", dlgKeyBoard);
				// A cancelled keyboard leaves every field as it was.
				if (!dlgKeyBoard.IsConfirmed)
				{	// nothing was entered in the keyboard
					return;
				}

				Trace.LogValue(Diag.SmartInspect.Level.Verbose, "Modal Keyboard Dialog Window Text", dlgKeyBoard.Text);
				switch (selectedOption)
				{
					case ContextMenuOptions.Title:
						txtTitle.Label = dlgKeyBoard.Text;
						break;

					case ContextMenuOptions.Location:
						txtLocation.Label = dlgKeyBoard.Text;
						break;

					case ContextMenuOptions.StartDateTime:
						txtStartTime.Label = dlgKeyBoard.Text;
						break;

					case ContextMenuOptions.EndDateTime:
						txtEndTime.Label = dlgKeyBoard.Text;
						break;

					case ContextMenuOptions.Description:
						txtDescription.Label = dlgKeyBoard.Text;
						break;

					default:
						break;

				}
			}
			catch (Exception ex)
			{
				Trace.LogException(C3Trace.CurrentMethodNameClass + ": " + ex.Message, ex);
				frmMain.ShowDialogError("Error!", ex.Message);
			}
			finally
			{
				Trace.LeaveMethod(Diag.SmartInspect.Level.Debug);
			}
		}
		#endregion frmMain Overloaded/Overridden Methods

		/// <summary>
		/// Add calendar event to the Google calendar - progress dialog
		/// </summary>
		private bool AddEventAsync()
		{
			// The worker runs on its own background thread, so a hung save does not keep the
			// process alive on exit.
			System.Threading.Thread task = new System.Threading.Thread(AddEventThreadTask);
			task.IsBackground = true;
			task.Name = "GoogleCalendar_AddEvent";
			// Set the state before Start(). Otherwise the wait loop below could read a stale
			// Completed or Abended from an earlier save and return at once.
			BackgroundTaskState = Common.Threading.C3TaskBase.TaskStates.Running;
			task.Start();

			// Keep pumping MediaPortal's message loop while waiting, so the wait cursor and any
			// error dialog raised by the worker still render. The loop ends only when the worker
			// sets Completed or Abended.
			while (BackgroundTaskState == Common.Threading.C3TaskBase.TaskStates.Running)
			{
				GUIWindowManager.Process();
				System.Threading.Thread.Sleep(0);
			}
			// True only on Completed, so the caller closes the page only after a confirmed save.
			return BackgroundTaskState == Common.Threading.C3TaskBase.TaskStates.Completed;
		}

		/// <summary>
		/// Locks on this instance for the whole task, so two saves started on the same page cannot
		/// run at once.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void AddEventThreadTask()
		{
			try
			{
				Trace.EnterMethod(Diag.SmartInspect.Level.Debug);
				Trace.LogVerbose("Adding new event to Google calendar");
				Trace.LogObject(Diag.SmartInspect.Level.Verbose, "Form Input Control - txtTitle Object", txtTitle);
				Trace.LogObject(Diag.SmartInspect.Level.Verbose, "Form Input Control - txtLocation Object", txtLocation);
				Trace.LogObject(Diag.SmartInspect.Level.Verbose, "Form Input Control - txtDescription Object", txtDescription);
				Trace.LogObject(Diag.SmartInspect.Level.Verbose, "Form Input Control - txtStartTime Object", txtStartTime);
				Trace.LogObject(Diag.SmartInspect.Level.Verbose, "Form Input Control - txtEndTime Object", txtEndTime);
				Trace.LogValue(Diag.SmartInspect.Level.Verbose, "DateTime Formatting String", frmMain.DateFormatString + frmMain.TimeFormatString);

				// get form input upon submittal and remove any junk GUI '~'
				string strTitle = txtTitle.Label.Replace("~", "").Trim();
				string strLocation = txtLocation.Label.Replace("~", "").Trim();
				string strDescription = txtDescription.Label.Replace("~", "").Trim();
				string strStartTime = txtStartTime.Label.Replace("~", "").Trim();
				string strEndTime = txtEndTime.Label.Replace("~", "").Trim();

				Trace.LogValue(Diag.SmartInspect.Level.Verbose, "Form Input - Title", strTitle);
				Trace.LogValue(Diag.SmartInspect.Level.Verbose, "Form Input - Location", strLocation);
				Trace.LogValue(Diag.SmartInspect.Level.Verbose, "Form Input - Description", strDescription);
				Trace.LogValue(Diag.SmartInspect.Level.Verbose, "Form Input - StartTime", strStartTime);
				Trace.LogValue(Diag.SmartInspect.Level.Verbose, "Form Input - EndTime", strEndTime);

				GUIWaitCursor.Show();

				// An empty or unparsable start time throws here. The catch then reports it and
				// sets Abended, so the page stays open for correction.
				DateTime dtStartTime = Convert.ToDateTime(strStartTime);
				// Round-trips through the configured date and time format. Any precision the
				// format omits is dropped: if it has no seconds, 10:30:45 becomes 10:30:00.
				dtStartTime = DateTime.Parse(dtStartTime.ToString(frmMain.DateFormatString + frmMain.TimeFormatString));

				if (strEndTime.Length == 0)
				{	// no end time entered -> default to 15 minutes later
					// With no end entered, the end is the start plus 15 minutes, e.g. 10:00 gives
					// 10:15. It is written in the current culture so Convert.ToDateTime below
					// reads it back the same way.
					strEndTime = dtStartTime.AddMinutes(15).ToString();
				}

				DateTime dtEndTime = Convert.ToDateTime(strEndTime);
				dtEndTime = DateTime.Parse(dtEndTime.ToString(frmMain.DateFormatString + frmMain.TimeFormatString));

				// Equal start and end are accepted; only an end before the start is rejected.
				if (dtStartTime > dtEndTime)
				{
					throw new Exception("Starting time cannot be greater than ending time!");
				}

				Trace.LogValue(Diag.SmartInspect.Level.Verbose, "DateTime object - StartTime", dtStartTime);
				Trace.LogValue(Diag.SmartInspect.Level.Verbose, "DateTime object - EndTime", dtEndTime);

				C3CalendarHelper.AddEvent(frmMain.GoogleService, frmMain.SelectedCalendarObject, strTitle, strDescription, strLocation, dtStartTime, dtEndTime);
				Trace.LogVerbose("Event was added successfully");
				BackgroundTaskState = Common.Threading.C3TaskBase.TaskStates.Completed;
			}
			catch (Exception ex)
			{
				Trace.LogException(C3Trace.CurrentMethodNameClass + ": " + ex.Message, ex);
				// Hide the wait cursor before the error dialog so it does not sit over the
				// message. The finally block hides it again on every path.
				GUIWaitCursor.Hide();
				frmMain.ShowDialogError("Error!", "Could not add Google calendar event!\n\n" + ex.Message);
				// Abended also ends the UI wait loop, which then returns false.
				BackgroundTaskState = Common.Threading.C3TaskBase.TaskStates.Abended;
			}
			finally
			{
				GUIWaitCursor.Hide();
				Trace.LeaveMethod(Diag.SmartInspect.Level.Debug);
			}
		}

		/// <summary>
		/// called when form is unloading and making way for a new window
		/// </summary>
		protected override void OnPageDestroy(int new_windowId)
		{
			Trace.LogObject(Diag.SmartInspect.Level.Verbose, C3Trace.CurrentMethodNameClass + " parm - new_windowId", new_windowId);

			base.OnPageDestroy(new_windowId);
		}

		/// <summary>
		/// called after skin has loaded
		/// </summary>
		protected override void OnWindowLoaded()
		{
			Trace.LogVerbose(C3Trace.CurrentMethodNameClass + " Event");

			base.OnWindowLoaded();
		}
	}
}
