/*
 * Runs a MediaPortal window that signs in to Google Calendar, lets the user pick a calendar, a
 * time range and a sort order, and lists that calendar's events with a detail pane for the focused
 * one. The ISetupForm members describe the plugin to the host and open a separate settings form,
 * while Init and DeInit load and save the user's choices through PlugInSettings. Network queries
 * run on a background thread, and the GUI thread spins in a Process loop until the shared
 * BackgroundTaskState leaves Running. The fetched collections are then sorted and copied into the
 * skin's list controls. A SelectedCalendarIndex of -1 means no calendar is chosen, and most
 * actions are refused until one is.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Globalization;

using RENMETIX.Common;
using RENMETIX.Common.Threading;
using RENMETIX.Common.Collections;
using RENMETIX.Diagnostics;
using RENMETIX.Diagnostics.SmartInspect;
using RENMETIX.GoogleData.Calendar;

using Google.GData.Client;
using Google.GData.Calendar;

using MediaPortal.Configuration;
using MediaPortal.GUI.Library;
using MediaPortal.Dialogs;
using Action = MediaPortal.GUI.Library.Action;

namespace RENMETIX.MediaPortal.GoogleCalendar
{
    /// <summary>
    /// Names the embedded image resources the MediaPortal configuration tool shows for this plugin
    /// when it is enabled and when it is disabled.
    /// </summary>
    [global::MediaPortal.Configuration.PluginIconsAttribute(
        @"RENMETIX.MediaPortal.GoogleCalendar.Resources.PlugInIcon_Enabled.png", 
        @"RENMETIX.MediaPortal.GoogleCalendar.Resources.PlugInIcon_Disabled.png"
    )]
    public class frmMain : global::MediaPortal.GUI.Library.GUIWindow, global::MediaPortal.GUI.Library.ISetupForm
    {
        #region Public members
        /// <summary>
        /// Format used for every displayed time. It is static, so Init's switch to 24-hour "HH:mm"
        /// lasts for the rest of the process, because nothing here sets it back to "hh:mm tt".
        /// </summary>
        internal static string TimeFormatString = "hh:mm tt";
        /// <summary>
        /// Captured once when the class loads. It is the culture's short date pattern plus a
        /// trailing space, so appending a time text such as "23:59:00" gives a string that
        /// DateTime.Parse reads back as a date and time in the same culture.
        /// </summary>
        internal static string DateFormatString = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + @" ";

        /// <summary>
        /// Window id returned by both GetWindowId and GetID; the host uses it to activate this
        /// window.
        /// </summary>
        private const int WINDOW_ID = 80000;

        /// <summary>
        /// Backing field for Trace. It stays null until the first read of Trace creates the
        /// session; after that the one session is reused by every instance and by static methods
        /// such as ShowDialogError.
        /// </summary>
        internal static RENMETIX.Diagnostics.C3TraceSession _trace = null;
        public static RENMETIX.Diagnostics.C3TraceSession Trace
        {
            get 
            {
                if (_trace == null)    
                    _trace = C3TraceSession.CreateSession(C3Trace.Si, @"GoogleCalendar Plugin");
                return _trace;
            }
        }

        /// <summary>
        /// Time windows offered in the range menu. ShowDialogRangeList casts the chosen menu
        /// position straight to this enum, so the declaration order (AllEvents = 0 through
        /// Next21Days = 6) must match the order of the menu items.
        /// </summary>
        public enum EventTimeRanges
        {
            AllEvents,
            Today,
            Tomorrow,
            Next3Days,
            Next7Days,
            Next14Days,
            Next21Days
        }

        /// <summary>
        /// Fields that events can be sorted by. The names are passed as text to the collection's
        /// Sort, and the menu position is cast to this enum, so both the spelling and the order of
        /// the members matter.
        /// </summary>
        public enum SortEventMethods
        {
            Title,
            StartTime,
            Location
        }

        /// <summary>
        /// Loaded in Init and written back in DeInit. It holds the credentials, the display options
        /// and the last chosen range, sort method and calendar.
        /// </summary>
        private PlugInSettings PlugInSettings;

        /// <summary>
        /// Authenticated service shared by the calendar fetch and the event fetch. It is set by
        /// RefreshCalendarListThreadTask, or by OnPageLoad when a saved calendar is restored.
        /// </summary>
        internal static CalendarService GoogleService;
        /// <summary>
        /// Calendars shown in the calendar menu. It stays empty until the list is fetched or
        /// OnPageLoad restores one saved entry, and the refresh-calendars button empties it again.
        /// </summary>
        C3CalendarEntryCollection GoogleCalendars;
        /// <summary>
        /// Events of the chosen calendar for the chosen range. Each event fetch replaces it
        /// wholesale, and LoadListEvents re-sorts it in place; its positions must line up with the
        /// rows of lstEvents.
        /// </summary>
        C3CalendarEventEntryCollection GoogleCalendarEvents;
        /// <summary>
        /// Static copy of the chosen calendar entry, set each time a calendar is picked from the
        /// menu or restored from settings.
        /// </summary>
        internal static C3CalendarEntry SelectedCalendarObject;
        public string SelectedCalendarTitle;
        /// <summary>
        /// Position in GoogleCalendars of the chosen calendar, or -1 when none is chosen.
        /// OnClicked, DeInit and the event fetch all rely on it being a valid index whenever it is
        /// not -1.
        /// </summary>
        public int SelectedCalendarIndex;
        /// <summary>
        /// Position of the focused row in lstEvents, and therefore of the event in
        /// GoogleCalendarEvents, or -1 when no row has been focused.
        /// </summary>
        public int SelectedEventIndex;
        public SortEventMethods SelectedSortEventMethod;
        public SortOrder SelectedSortOrder;
        public EventTimeRanges SelectedEventTimeRange;

        /// <summary>
        /// State shared between the GUI thread and the worker threads. It is set to Running before
        /// a worker starts and to Completed or Abended by the worker, and the GUI thread polls it
        /// to know when to continue.
        /// </summary>
        private C3TaskBase.TaskStates _backgroundtaskstate;
        public C3TaskBase.TaskStates BackgroundTaskState
        {
            get { return this._backgroundtaskstate; }
            // The setter is synchronized on the instance and private, so only this class changes
            // the state.
            [MethodImpl(MethodImplOptions.Synchronized)]
            private set { this._backgroundtaskstate = value; }
        }

        /// <summary>
        /// Each attribute binds the field to the skin control with that id when the window loads
        /// its skin XML, so these ids must match the skin file loaded in Init.
        /// </summary>
        [SkinControlAttribute(3000)] protected GUIButtonControl butSelectedCalendar = null;
        [SkinControlAttribute(3001)] protected GUIButtonControl butRefreshCalendars = null;
        [SkinControlAttribute(3002)] protected GUIButtonControl butRefreshEvents = null;
        [SkinControlAttribute(3003)] protected GUIButtonControl butAddEvent = null;
        [SkinControlAttribute(3004)] protected GUIButtonControl butRange = null;
        [SkinControlAttribute(3005)] protected GUISortButtonControl butSort = null;
        [SkinControlAttribute(3020)] protected GUIListControl lstEvents = null;
        [SkinControlAttribute(3030)] protected GUIListControl lstEventData = null;
        [SkinControlAttribute(3031)] protected GUITextScrollUpControl txtEventData = null;


        public string PluginName()
        {
            return "Google Calendar";
        }

        public string Description()
        {
            return "Google Calendars Plugin, " + this.PluginVersion;
        }

        public string Author()
        {
            return "Sam Example";
        }

        /// <summary>
        /// Called from the host's configuration tool. It opens the settings form modally and
        /// reports any error in a Windows Forms message box rather than a MediaPortal dialog.
        /// </summary>
        public void ShowPlugin()
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                frmSettings frm = new frmSettings(this.PluginName(), this.PluginVersion, Trace);
                frm.ShowDialog();
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                System.Windows.Forms.MessageBox.Show(ex.Message, this.PluginName() + " - Show Plugin Error");
            }
            finally { Trace.LeaveMethod(Level.Debug); Trace.LogSeparator(Level.Error); }
        }

        public bool CanEnable()
        {
            return true;
        }

        public int GetWindowId()
        {
            return WINDOW_ID;
        }

        public bool DefaultEnabled()
        {
            return true;
        }

        public bool HasSetup()
        {
            return true;
        }

        /// <summary>
        /// Gives the host the home-button text and a hover picture, and returns true on every
        /// normal path. Exceptions are logged and then rethrown to the host.
        /// </summary>
        public bool GetHome(out string buttonText, out string buttonImage, out string buttonImageFocus, out string pictureImage)
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                bool ret_val = true;

                buttonText          = this.PluginName();
                buttonImage         = String.Empty;
                buttonImageFocus    = String.Empty;
                // Built from the active skin folder, so the image is looked up in that skin's
                // Media folder.
                pictureImage        = GUIGraphicsContext.Skin + @"\Media\hover_C3.MediaPortal.GoogleCalendar.png";

                Trace.LogValue(Level.Verbose, @"PlugIn GetHome - return value", ret_val);
                Trace.LogValue(Level.Verbose, @"PlugIn GetHome - buttonText", buttonText);
                Trace.LogValue(Level.Verbose, @"PlugIn GetHome - buttonImage", buttonImage);
                Trace.LogValue(Level.Verbose, @"PlugIn GetHome - buttonImageFocus", buttonImageFocus);
                Trace.LogValue(Level.Verbose, @"PlugIn GetHome - pictureImage", pictureImage);

                return ret_val;
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                throw;
            }
            finally { Trace.LeaveMethod(Level.Debug); }
        }

        /// <summary>
        /// Taken from the running assembly's version number, so it follows the build.
        /// </summary>
        public string PluginVersion
        {
            get
            {
                return "Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public override int GetID
        {
            get { return WINDOW_ID; }
            // The empty setter keeps the id fixed at WINDOW_ID whatever the base class or the host
            // assigns.
            set { }
        }

        /// <summary>
        /// Runs when the host creates the window. It resets state, loads saved settings and then
        /// loads the skin, and its return value is whatever Load returns for the skin file.
        /// </summary>
        public override bool Init()
        {
            try
            {
                Trace.LogSeparator(Level.Message);
                Trace.EnterMethod(Level.Debug);

                GoogleCalendars                     = new C3CalendarEntryCollection();
                GoogleCalendarEvents                = new C3CalendarEventEntryCollection();
                // -1 marks "nothing chosen" for both the calendar and the event.
                SelectedCalendarIndex               = -1;
                SelectedEventIndex                  = -1;
                this.SelectedSortOrder              = SortOrder.Ascending;

                this.PlugInSettings                 = PlugInSettings.Load(Trace);
                this.SelectedCalendarTitle          = this.PlugInSettings.SelectedCalendarTitle;
                // Saved names are parsed back into the enums. When the text does not parse,
                // Next7Days and StartTime are used instead, so a missing or damaged setting still
                // yields a valid range and sort.
                this.SelectedEventTimeRange         = (EventTimeRanges) C3Enum.ParseSafely(typeof(EventTimeRanges), (this.PlugInSettings.SelectedEventTimeRange), EventTimeRanges.Next7Days.ToString(), true);
                this.SelectedSortEventMethod        = (SortEventMethods) C3Enum.ParseSafely(typeof(SortEventMethods), (this.PlugInSettings.SelectedSortEventMethod), SortEventMethods.StartTime.ToString(), true);
                              
                // The button caption starts as a prompt; OnPageLoad replaces it with the saved
                // title only when it restores the saved calendar.
                this.SelectedCalendarTitle          = @"Click for Calendars ...";

                if (this.PlugInSettings.TimeFormatIs24Hour)
                    TimeFormatString = @"HH:mm";

                // The skin file name is fixed and is looked up in the active skin's folder.
                string skin_path = GUIGraphicsContext.Skin + @"\RENMETIX.MediaPortal.GoogleCalendar.frmMain.xml";

                Trace.LogValue(Level.Verbose, "Plugin skin path", skin_path);

                return Load(skin_path);
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                throw;
            }
            finally
            {
                Trace.LeaveMethod(Level.Debug);
            }
        }

        /// <summary>
        /// Persists the range, the sort method and, when a calendar is chosen, its title and event
        /// link. Errors are logged but not rethrown, so base.DeInit in the finally block still
        /// runs.
        /// </summary>
        public override void DeInit()
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                Trace.LogVerbose(C3Trace.CurrentMethodNameClass + @" Event");

                PlugInSettings.SelectedEventTimeRange       = SelectedEventTimeRange.ToString();
                PlugInSettings.SelectedSortEventMethod      = this.SelectedSortEventMethod.ToString();

                // The title and event link are saved only when a calendar is selected; otherwise
                // the previously saved ones are kept.
                if (SelectedCalendarIndex != -1)
                {
                    PlugInSettings.SelectedCalendarTitle    = this.SelectedCalendarTitle;
                    Trace.LogVerbose(@"Saving initial calendar settings ...");
                    // The event link saved here is what OnPageLoad later uses to reopen this
                    // calendar without fetching the calendar list.
                    C3CalendarEntry calendarobject = GoogleCalendars[SelectedCalendarIndex];
                    if (PlugInSettings.LastUsedCalendarDisplay)
                        PlugInSettings.SelectedCalendarEventLink = calendarobject.EventLink;
                    else
                        PlugInSettings.SelectedCalendarEventLink = string.Empty;
                }

                PlugInSettings.Save(Trace, PlugInSettings);
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
            }
            finally
            {
                Trace.LeaveMethod(Level.Debug);
                base.DeInit();
            }
        }

        /// <summary>
        /// Runs each time the window is shown. On the first show, when LastUsedCalendarDisplay is
        /// on and an event link was saved, it rebuilds a one-item calendar list from the saved
        /// title and link and fetches its events. It then redraws the buttons and the list and
        /// restores the focused event.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                Trace.LogVerbose(C3Trace.CurrentMethodNameClass + @" Event");
                Trace.LogCollection(Level.Verbose, @"GoogleCalendars collection", GoogleCalendars);
                Trace.LogCollection(Level.Verbose, @"GoogleCalendarEvents collection", GoogleCalendarEvents);

                Trace.LogObject(Level.Verbose, @"PlugIn Object previous settings object", this);

                // Focus starts on the calendar button; later steps may move it to the event list.
                GUIControl.FocusControl(this.GetID, this.butSelectedCalendar.GetID);

                // The Count == 0 test limits the restore to the time before any calendar list
                // exists, so returning to the window keeps the calendars already loaded.
                if (GoogleCalendars.Count == 0 && this.PlugInSettings.LastUsedCalendarDisplay && this.PlugInSettings.SelectedCalendarEventLink.Length > 0)             
                {
                    try
                    {
                        // Signs in here because the restore bypasses
                        // RefreshCalendarListThreadTask, the other place where GoogleService is
                        // set.
                        GoogleService           = C3CalendarHelper.GetService(@"MediaPortal", PlugInSettings.UserID, PlugInSettings.Password);

                        Trace.LogVerbose(@"Loading initial calendar to display ...");
                        C3CalendarEntry calendarobject  = new C3CalendarEntry();
                        calendarobject.Title            = PlugInSettings.SelectedCalendarTitle;
                        calendarobject.EventLink        = PlugInSettings.SelectedCalendarEventLink;
                        GoogleCalendars.Add(calendarobject);
                        SelectedCalendarIndex           = 0;
                        this.SelectedCalendarTitle      = calendarobject.Title;
                        SelectedCalendarObject          = GoogleCalendars[SelectedCalendarIndex];
                       
                        // Blocks until the fetch ends. On failure the worker has already shown the
                        // error and left the state at Abended, which the finally block below
                        // checks.
                        RefreshEventsAsync();
                    }
                    catch (System.Exception ex)
                    {
                        Trace.LogException(C3Trace.CurrentMethodNameClass + @": Error loading initial calendar! " + ex.Message, ex);
                    }
                    finally
                    {
                        // Undoes the one-item calendar list, so the user starts again from the
                        // calendar menu instead of a calendar whose events could not be read.
                        if (this.BackgroundTaskState == C3TaskBase.TaskStates.Abended)
                        {
                            Trace.LogVerbose(@"Resetting internal storage due to initial calendar load exception!");
                            GoogleCalendars.Clear();
                            this.SelectedCalendarIndex      = -1;
                            this.SelectedCalendarTitle      = @"Click for Calendars ...";
                        }
                    }
                }

                UpdateSkinButtonStates();
                // Rebuilds the rows from whatever GoogleCalendarEvents holds, so events fetched on
                // an earlier visit reappear without a new query.
                LoadListEvents();
                if (SelectedEventIndex != -1)
                {
                    LoadEventDetails();
                    // Restores the row focused on the previous visit. SelectedEventIndex survives
                    // between visits because only the refresh-calendars button resets it to -1.
                    lstEvents.SelectedListItemIndex = SelectedEventIndex;
                    GUIControl.FocusControl(this.GetID, this.lstEvents.GetID);
                }

                // Subscribed on every page load; the earlier subscription is removed first, so a
                // sort change reloads the list once however often the window was opened.
                butSort.SortChanged -= new SortEventHandler(butSort_OnSortChanged);
                butSort.SortChanged += new SortEventHandler(butSort_OnSortChanged);

                base.OnPageLoad();
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
            }
            finally
            {
                Trace.LeaveMethod(Level.Debug);
            }
        }

        /// <summary>
        /// Dispatches button clicks in a fixed order. The calendar button and the refresh-calendars
        /// button work at any time, but while SelectedCalendarIndex is -1 every other control,
        /// including sort and range, gets the "Calendar Not Selected" dialog. Any exception thrown
        /// by a handler ends in an error dialog.
        /// </summary>
        protected override void OnClicked(int controlId, GUIControl control, Action.ActionType actionType)
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                Trace.LogVerbose(@"Processing OnClicked event");
                Trace.LogValue(Level.Verbose, "controlId", controlId);
                Trace.LogObject(Level.Verbose, "control", control);
                Trace.LogValue(Level.Verbose, "actionType", actionType);

                base.OnClicked(controlId, control, actionType);

                if (control == butSelectedCalendar)
                    ShowDialogCalendarList();
                else
                    if (control == butRefreshCalendars)
                    {
                        // Refreshing calendars discards the list and every selection, so
                        // ShowDialogCalendarList finds the list empty and fetches it again.
                        GoogleCalendars.Clear();
                        SelectedCalendarTitle      = @"Click for Calendars ...";
                        SelectedCalendarIndex      = -1;
                        SelectedEventIndex          = -1;
                        ClearEventDetails();
                        lstEvents.Clear();
                        ShowDialogCalendarList();
                    }
                else
                    if (SelectedCalendarIndex == -1)
                        ShowDialogError(@"Calendar Not Selected", @"You must select a Calendar first!");
                else
                    if (control == butRefreshEvents && SelectedCalendarIndex != -1)
                        RefreshEventsAsync();
                else
                    if (control == butAddEvent && SelectedCalendarIndex != -1)
                        ShowAddEventWindow();
                else 
                    if (control == butSort)
                        ShowDialogSort();
                else 
                    if (control == butRange)
                        ShowDialogRangeList();
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                ShowDialogError(this.PluginName() + @" Error!", ex.Message);
            }
            finally
            {
                Trace.LeaveMethod(Level.Debug);
            }
        }

        /// <summary>
        /// Handles two messages before passing each message to the base window. The first is a
        /// window-init message from the add-event window; the second is focus moving within
        /// lstEvents, which keeps SelectedEventIndex and the detail pane in step with the
        /// highlighted row.
        /// </summary>
        public override bool OnMessage(GUIMessage message)
        {
            try
            {
                Trace.LogObject(Level.Verbose, C3Trace.CurrentMethodNameClass + " parm - message", message);

                if (message.Message == GUIMessage.MessageType.GUI_MSG_WINDOW_INIT)
                {
                    Trace.LogVerbose(@"Redirect from another window");
                    // Coming back from the add-event window opened by ShowAddEventWindow reloads
                    // events so a new entry appears.
                    if (message.Param1 == frmAddEvent.WINDOW_ID)
                        RefreshEventsAsync();
                }
                
                // Requiring a non-null SelectedListItem means an empty list never sets the index
                // or loads details.
                if (message.Message == GUIMessage.MessageType.GUI_MSG_ITEM_FOCUS_CHANGED && message.SenderControlId == lstEvents.GetID && lstEvents.SelectedListItem != null)
                {
                    Trace.LogObject(Level.Verbose, C3Trace.CurrentMethodNameClass + " parm - message", message);
                    Trace.LogObject(Level.Verbose, "Item focus was changed - SelectedListItem", lstEvents.SelectedListItem);
                    SelectedEventIndex = lstEvents.SelectedListItemIndex;
                    LoadEventDetails();
                }
                
                return base.OnMessage(message);
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                ShowDialogError(this.PluginName() + @" Error!", ex.Message);
                // Even after an error the message still goes to the base window, so the host's own
                // handling is not skipped.
                return base.OnMessage(message);
            }
        }

        #region Dialog Methods

        /// <summary>
        /// Static so that worker threads and other windows can report errors. It uses the
        /// GUIDialogText window that the manager returns and does nothing when that window is not
        /// available. Errors raised while showing the dialog are only logged, so callers never
        /// receive an exception from it.
        /// </summary>
        internal static void ShowDialogError(string title, string message)
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                GUIDialogText dlgerror = (GUIDialogText)GUIWindowManager.GetWindow(7900);
                if (dlgerror != null)
                {
                    dlgerror.SetHeading(title);
                    dlgerror.SetText(message);
                    dlgerror.DoModal(GUIWindowManager.ActiveWindow);
                }
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
            }
            finally
            {
                Trace.LeaveMethod(Level.Debug);
            }
        }

        /// <summary>
        /// Lists the sort fields with the current one preselected. On a choice it only re-sorts the
        /// events already loaded and makes no new query. Unlike the other dialogs it rethrows
        /// errors, which OnClicked then shows.
        /// </summary>
        private void ShowDialogSort()
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                Trace.LogVerbose(@"Showing sort event dialog ...");

                GUIDialogMenu dlgMenu = (GUIDialogMenu)GUIWindowManager.GetWindow((int)GUIWindow.Window.WINDOW_DIALOG_MENU);
                dlgMenu.Reset();
                dlgMenu.SetHeading(@"Select a sort option");

                C3EnumObjectCollection enu_SortEventMethod = C3Enum.GetFriendlyNameDataSource(typeof(SortEventMethods));

                foreach (C3EnumObject cl_EnumObject in enu_SortEventMethod)                
                {
                    dlgMenu.Add(cl_EnumObject.Text);
                }

                // Menu positions and enum values are used interchangeably here and in the
                // assignment below; with Title = 0, StartTime = 1 and Location = 2, picking the
                // third menu item selects Location.
                dlgMenu.SelectedLabel = (int) this.SelectedSortEventMethod;
                dlgMenu.DoModal(GUIWindowManager.ActiveWindow);
                
                Trace.LogObject(Level.Debug, @"Modal Dialog Window results", dlgMenu);
                
                // A SelectedId of -1 is treated as no choice, so the sort stays as it was.
                if (dlgMenu.SelectedId != -1)
                {
                    this.SelectedSortEventMethod  = (SortEventMethods) dlgMenu.SelectedLabel;
                    Trace.LogValue(Level.Verbose, @"SelectedSortEventMethod changed", this.SelectedSortEventMethod);
                    UpdateSkinButtonStates();
                    LoadListEvents();
                }
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                throw;
            }
            finally
            {
                Trace.LeaveMethod(Level.Debug);
            }
        }

        /// <summary>
        /// Handles the sort button's direction toggle. It stores the new order and re-sorts the
        /// loaded events, keeping the chosen field.
        /// </summary>
        private void butSort_OnSortChanged(object sender, SortEventArgs e)
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                Trace.LogObject(Level.Verbose, @"butSort_OnSortChanged event fired!", e);
                this.SelectedSortOrder = e.Order;
                LoadListEvents();
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                ShowDialogError(this.PluginName() + @" Error!", ex.Message);
            }
            finally
            {
                Trace.LeaveMethod(Level.Debug);
            }
        }

        /// <summary>
        /// Fetches the calendar list first when none is loaded, blocking until the worker ends. It
        /// then shows the list with the current calendar preselected, or -1 when none is chosen. A
        /// choice stores the title, index and entry, updates the button caption and fetches that
        /// calendar's events for the current range.
        /// </summary>
        private void ShowDialogCalendarList()
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                Trace.LogVerbose(@"User is selecting a different calendar ...");

                // If this fetch fails, the worker shows its own error and the menu below opens
                // with no items.
                if (GoogleCalendars.Count == 0)
                    RefreshCalendarListAsync();

                Trace.LogVerbose(@"Showing calendar list dialog ...");

                GUIDialogMenu dlgMenu = (GUIDialogMenu)GUIWindowManager.GetWindow((int)GUIWindow.Window.WINDOW_DIALOG_MENU);
                dlgMenu.Reset();
                dlgMenu.SetHeading(@"Select a Calendar");

                foreach (C3CalendarEntry calendarobject in GoogleCalendars)
                    dlgMenu.Add(calendarobject.Title);

                dlgMenu.SelectedLabel = SelectedCalendarIndex;
                dlgMenu.DoModal(GUIWindowManager.ActiveWindow);
                
                Trace.LogObject(Level.Debug, @"Modal Dialog Window results", dlgMenu);
                
                if (dlgMenu.SelectedId != -1)
                {
                    this.SelectedCalendarTitle             = dlgMenu.SelectedLabelText;
                    SelectedCalendarIndex               = dlgMenu.SelectedLabel;
                    SelectedCalendarObject              = GoogleCalendars[SelectedCalendarIndex];
                    Trace.LogObject(Level.Verbose, @"Calendar was selected - Calendar object", GoogleCalendars[SelectedCalendarIndex]);
                    UpdateSkinButtonStates();
                    RefreshEventsAsync(); 
                }
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                ShowDialogError(this.PluginName() + @" Error!", ex.Message);
            }
            finally
            {
                Trace.LeaveMethod(Level.Debug);
            }
        }

        /// <summary>
        /// Follows the same menu pattern as the sort dialog. A new range changes which events
        /// exist, so it runs a full fetch instead of a local re-sort.
        /// </summary>
        private void ShowDialogRangeList()
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                Trace.LogVerbose(@"User is selecting a different date range ...");

                Trace.LogVerbose(@"Showing range list dialog ...");

                GUIDialogMenu dlgMenu = (GUIDialogMenu)GUIWindowManager.GetWindow((int)GUIWindow.Window.WINDOW_DIALOG_MENU);
                dlgMenu.Reset();
                dlgMenu.SetHeading(@"Select a time range");

                C3EnumObjectCollection enu_EventTimeRange = C3Enum.GetFriendlyNameDataSource(typeof(EventTimeRanges));

                foreach (C3EnumObject cl_EnumObject in enu_EventTimeRange)
                {
                    dlgMenu.Add(cl_EnumObject.Text);
                }

                dlgMenu.SelectedLabel = (int) this.SelectedEventTimeRange;
                dlgMenu.DoModal(GUIWindowManager.ActiveWindow);
                
                Trace.LogObject(Level.Debug, @"Modal Dialog Window results", dlgMenu);
                
                if (dlgMenu.SelectedId != -1)
                {
                    // For example, picking the fifth item (index 4) sets Next7Days.
                    this.SelectedEventTimeRange = (EventTimeRanges) dlgMenu.SelectedLabel;
                    Trace.LogValue(Level.Verbose, @"SelectedEventTimeRange changed", this.SelectedEventTimeRange);
                    UpdateSkinButtonStates();
                    RefreshEventsAsync();
                }
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                ShowDialogError(this.PluginName() + @" Error!", ex.Message);
            }
            finally
            {
                Trace.LeaveMethod(Level.Debug);
            }
        }

        #endregion

        #region Background task methods

        /// <summary>
        /// Starts the calendar fetch on a background thread and waits for it on the GUI thread, so
        /// it returns only after the worker has finished. The result is true only when the state
        /// ended as Completed.
        /// </summary>
        private bool RefreshCalendarListAsync()
        {
            Thread bkgrnd = new Thread(new ThreadStart(RefreshCalendarListThreadTask));
            // A background thread does not keep the process alive if MediaPortal exits during a
            // fetch.
            bkgrnd.IsBackground = true;
            bkgrnd.Name         = this.PluginName() + @"_CalendarList";
            // Set before Start, so the wait loop below cannot read a finished state left over from
            // an earlier task.
            this.BackgroundTaskState = C3TaskBase.TaskStates.Running;
            bkgrnd.Start();
            // Blocks the GUI thread until the worker leaves Running, pumping
            // GUIWindowManager.Process so the screen keeps redrawing and the wait cursor animates.
            // The worker must always set Completed or Abended, or this loop never exits.
            while (BackgroundTaskState == C3TaskBase.TaskStates.Running)
            {
                GUIWindowManager.Process();
                Thread.Sleep(0);
            }
            return (this.BackgroundTaskState == C3TaskBase.TaskStates.Completed);
        }

        /// <summary>
        /// Runs on the worker thread. It signs in with the saved user id and password, replaces
        /// GoogleCalendars with the calendars returned for the account, and reports the outcome
        /// through BackgroundTaskState.
        /// </summary>
        private void RefreshCalendarListThreadTask()
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                Trace.LogVerbose(@"Retrieving list of calendars from Google service ...");
                Trace.LogValue(Level.Verbose, "PlugInSettings.UserID", this.PlugInSettings.UserID);
                
                GUIWaitCursor.Show();
                GoogleService               = C3CalendarHelper.GetService(@"MediaPortal", this.PlugInSettings.UserID, this.PlugInSettings.Password);
                GoogleCalendars             = C3CalendarHelper.GetAllCalendars(GoogleService, null, null);

                Trace.LogCollection(Level.Verbose, "Google Calendars retrieved", GoogleCalendars);
                this.BackgroundTaskState        = C3TaskBase.TaskStates.Completed;
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                GUIWaitCursor.Hide();
                String error_message        = "Could not query Google calendar list!\n\n" + ex.Message;

                // A message beginning with "invalid credentials", in any letter case, adds a hint
                // to set the login in the configuration tool.
                if (ex.Message.ToLower().StartsWith("invalid credentials"))
                    error_message += "\nPlease set your Google authentication credentials in plugin configuration GUI.";

                ShowDialogError(this.PluginName() + @" Error!", error_message);
                this.BackgroundTaskState    = C3TaskBase.TaskStates.Abended;
            }
            finally
            {
                // The wait cursor is hidden both here and in the catch, so it is gone before the
                // error dialog opens and also after a successful fetch.
                GUIWaitCursor.Hide();
                Trace.LeaveMethod(Level.Debug);
            }
        }

        /// <summary>
        /// Runs the event fetch on a worker and blocks the GUI thread until it ends, pumping the
        /// window manager as RefreshCalendarListAsync does. On success it clears the detail pane,
        /// redraws the sorted list and focuses the first row.
        /// </summary>
        private void RefreshEventsAsync()
        {
            Thread bkgrnd = new Thread(new ThreadStart(RefreshEventsThreadTask));
            bkgrnd.IsBackground = true;
            bkgrnd.Name         = PluginName() + @"_EventList";
            this.BackgroundTaskState = C3TaskBase.TaskStates.Running;
            bkgrnd.Start();

            while (this.BackgroundTaskState == C3TaskBase.TaskStates.Running)
            {
                GUIWindowManager.Process();
                Thread.Sleep(0);
            }

            // On Abended the old event list and details stay on screen; the worker has already shown
            // the error dialog.
            if (this.BackgroundTaskState == C3TaskBase.TaskStates.Abended)
                return;

            ClearEventDetails();
            LoadListEvents();

            if (GoogleCalendarEvents.Count > 0)
            {
                // Selects the first event when any events exist.
                lstEvents.SelectedItem = 0;
                GUIControl.FocusControl(this.GetID, this.lstEvents.GetID);
            }
        }

        /// <summary>
        /// Synchronized on the instance, so two event fetches cannot run at once. It reads
        /// GoogleCalendars[SelectedCalendarIndex], so a calendar must be chosen before it starts,
        /// and it turns the chosen range into start and end times before querying the service.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void RefreshEventsThreadTask()
        {
            try
            {
                Trace.EnterMethod(Level.Debug);
                GUIWaitCursor.Show();

                C3CalendarEntry calendarobject              = GoogleCalendars[SelectedCalendarIndex];

                Trace.LogVerbose(@"Retrieving list of events for calendar """ + calendarobject.Title + @""" ...");
                Trace.LogValue(Level.Verbose, @"SelectedEventTimeRange value", SelectedEventTimeRange);
                Trace.LogObject(Level.Verbose, @"System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat object", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);

                DateTime? datestart = null; 
                DateTime? dateend   = null;
                // Start and end of the day used to build the bounds; the end is 23:59:00, not
                // midnight.
                string  timestart   = @"00:00:00";
                string  timeend     = @"23:59:00";

                Trace.LogValue(Level.Verbose, @"DateTime.Today value", DateTime.Today);

                // AllEvents falls to the default case and leaves both bounds null. Today and
                // Tomorrow cover 00:00 to 23:59 of that single day.
                switch (SelectedEventTimeRange)
                {
                    case EventTimeRanges.Today:
                        datestart   = DateTime.Parse(DateTime.Today.ToString(DateFormatString) + timestart);
                        dateend     = DateTime.Parse(DateTime.Today.ToString(DateFormatString) + timeend);
                        break;
                    case EventTimeRanges.Tomorrow:
                        datestart   = DateTime.Parse(DateTime.Today.AddDays(1).ToString(DateFormatString) + timestart);
                        dateend     = DateTime.Parse(DateTime.Today.AddDays(1).ToString(DateFormatString) + timeend);
                        break;
                    case EventTimeRanges.Next3Days:
                        // The NextN cases start at today's midnight and end at 23:59 on the date N
                        // days from now. For example, Next3Days called at 15:00 on day D spans D
                        // 00:00 to D+3 23:59, four calendar days in all.
                        datestart   = DateTime.Today;
                        dateend     = DateTime.Parse(DateTime.Now.AddDays(3).ToString(DateFormatString) + timeend);
                        break;
                    case EventTimeRanges.Next7Days:
                        datestart   = DateTime.Today;
                        dateend     = DateTime.Parse(DateTime.Now.AddDays(7).ToString(DateFormatString) + timeend);
                        break;
                    case EventTimeRanges.Next14Days:
                        datestart   = DateTime.Today;
                        dateend     = DateTime.Parse(DateTime.Now.AddDays(14).ToString(DateFormatString) + timeend);
                        break;
                    case EventTimeRanges.Next21Days:
                        datestart   = DateTime.Today;
                        dateend     = DateTime.Parse(DateTime.Now.AddDays(21).ToString(DateFormatString) + timeend);
                        break;
                    default:
                        break;
                }

                Trace.LogValue(Level.Verbose, @"Range StartDate", datestart);
                Trace.LogValue(Level.Verbose, @"Range EndDate", dateend);

                // Events are requested in descending order, but LoadListEvents re-sorts them by
                // the user's field and direction before they are shown.
                GoogleCalendarEvents        = C3CalendarHelper.GetAllEvents(GoogleService, calendarobject, datestart, dateend, CalendarSortOrder.descending);

                Trace.LogCollection(Level.Verbose, "Google calendar events collection", GoogleCalendarEvents);
                this.BackgroundTaskState    = C3TaskBase.TaskStates.Completed;
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                GUIWaitCursor.Hide();
                ShowDialogError(this.PluginName() + @" Error!", "Could not query Google calendar event list!\n\n" + ex.Message);
                // Abended is set after the dialog is closed, so the GUI loop keeps pumping while the
                // dialog is modal.
                this.BackgroundTaskState    = C3TaskBase.TaskStates.Abended;
            }
            finally
            {
                GUIWaitCursor.Hide();
                Trace.LeaveMethod(Level.Debug);
            }
        }

        #endregion

        #region Other new methods

        /// <summary>
        /// Hands control to the add-event window; OnMessage refreshes the events when the user
        /// comes back from it.
        /// </summary>
        private void ShowAddEventWindow()
        {
            try
            {
                Trace.EnterMethod(Level.Debug);
                // Opens the add-event window; the false argument means the current
                // window is not replaced in history.
                GUIWindowManager.ActivateWindow(frmAddEvent.WINDOW_ID, false);
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                ShowDialogError(this.PluginName() + @" Error!", ex.Message);
            }
            finally
            {
                Trace.LeaveMethod(Level.Debug);
            }
        }

        /// <summary>
        /// Sorts GoogleCalendarEvents in place by the chosen field and direction, then rebuilds
        /// lstEvents so that row i holds event i. LoadEventDetails relies on this match between row
        /// and collection index.
        /// </summary>
        private void LoadListEvents()
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                Trace.LogVerbose(@"Sorting calendar events by " + this.SelectedSortEventMethod.ToString() + @" (" + this.SelectedSortOrder.ToString() + @")");
                Trace.LogValue(Level.Verbose, @"butSort.IsAscending", this.butSort.IsAscending);
                // The field is passed by its enum name, and the SortOrder value is cast to
                // SortOrders, so the two enums must share numeric values.
                GoogleCalendarEvents.Sort(this.SelectedSortEventMethod.ToString(), (SortOrders)this.SelectedSortOrder);

                Trace.LogCollection(Level.Verbose, @"Loading sorted calendar events to form event list", GoogleCalendarEvents);

                lstEvents.Clear();

                foreach (C3CalendarEventEntry evententry in GoogleCalendarEvents)
                {
                    GUIListItem listItem    = new GUIListItem();
                    // The event object rides on the row's MusicTag. Label shows the title, and
                    // Label2 shows the weekday, month name and day followed by the time in
                    // TimeFormatString, such as 02:30 PM or 14:30.
                    listItem.MusicTag       = evententry;
                    listItem.IsFolder       = false;
                    listItem.Label          = evententry.Title;
                    listItem.Label2         = evententry.StartTime.ToString(@"dddd, MMMM dd - " + TimeFormatString);
                    lstEvents.Add(listItem);
                }
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                ShowDialogError(this.PluginName() + @" Error!", ex.Message);
            }
            finally
            {
                Trace.LeaveMethod(Level.Debug);
            }
        }

        /// <summary>
        /// Fills the detail list with the start and end date and time and the location, and the
        /// scroll text with the event contents. It uses the event at SelectedEventIndex, which must
        /// be a valid position in GoogleCalendarEvents.
        /// </summary>
        private void LoadEventDetails()
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                Trace.LogVerbose(@"Loading calendar event details to form event detail list");

                C3CalendarEventEntry evententry = GoogleCalendarEvents[SelectedEventIndex];
                Trace.LogObject(Level.Verbose, @"Calendar event object to load", evententry);

                lstEventData.Clear();

                lstEventData.Add(new GUIListItem(evententry.StartTime.ToString(@"MMMM dd, yyyy"), @"Start Date", null, false, null)); 
                lstEventData.Add(new GUIListItem(evententry.StartTime.ToString(TimeFormatString), @"Start Time", null, false, null));
                lstEventData.Add(new GUIListItem(evententry.EndTime.Date.ToString(@"MMMM dd, yyyy"), @"End Date", null, false, null)); 
                lstEventData.Add(new GUIListItem(evententry.EndTime.ToString(TimeFormatString), @"End Time", null, false, null));
                // The appended space gives the row a non-empty label even when the location is
                // empty or null.
                lstEventData.Add(new GUIListItem(evententry.Location + @" ", @"Location", null, false, null));
 
                txtEventData.Label = evententry.Contents;
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                ShowDialogError(this.PluginName() + @" Error!", ex.Message);
            }
            finally
            {
                Trace.LeaveMethod(Level.Debug);
            }
        }

        /// <summary>
        /// Empties the detail list and text. RefreshEventsAsync calls it after a successful fetch,
        /// and the refresh-calendars button calls it because the old selection no longer matches
        /// any row.
        /// </summary>
        private void ClearEventDetails()
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                Trace.LogVerbose(@"Clearing calendar event details");

                lstEventData.Clear();

                txtEventData.Label = string.Empty;
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                ShowDialogError(this.PluginName() + @" Error!", ex.Message);
            }
            finally
            {
                Trace.LeaveMethod(Level.Debug);
            }
        }

        /// <summary>
        /// Copies the chosen calendar title, sort field, sort direction and range into the button
        /// captions. It is called after any of these changes so that the buttons match the state.
        /// </summary>
        private void UpdateSkinButtonStates()
        {
            try
            {
                Trace.EnterMethod(Level.Debug);

                butSelectedCalendar.Label      = this.SelectedCalendarTitle;
                butSort.Label                   = @"Sort by: " + C3Enum.GetFriendlyName(SelectedSortEventMethod.ToString());
             
                // Any SelectedSortOrder other than Ascending shows as descending on the button.
                butSort.IsAscending             = (this.SelectedSortOrder == SortOrder.Ascending);
                
                butRange.Label                  = @"Range: " + C3Enum.GetFriendlyName(this.SelectedEventTimeRange.ToString());
            }
            catch (System.Exception ex)
            {
                Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
                ShowDialogError(this.PluginName() + @" Error!", ex.Message);
            }
            finally
            {
                Trace.LeaveMethod(Level.Debug);
            }
        }

        #endregion
        #endregion

        #region MediaPortal override methods

        /// <summary>
        /// These overrides only log their arguments and then call the base window, leaving its
        /// behaviour unchanged.
        /// </summary>
        protected override void OnPageDestroy(int new_windowId)
        {
            Trace.LogObject(Level.Verbose, C3Trace.CurrentMethodNameClass + " parm - new_windowId", new_windowId);
            base.OnPageDestroy(new_windowId);
        }

        public override void OnAction(Action action)
        {
            Trace.LogObject(Level.Verbose, C3Trace.CurrentMethodNameClass + " parm - action", action);
            base.OnAction(action);
        }

        public override void OnAdded()
        {
            Trace.LogVerbose(C3Trace.CurrentMethodNameClass + " Event");
            base.OnAdded();
        }

        protected override void OnClickedDown(int controlId, GUIControl control, Action.ActionType actionType)
        {
            Trace.LogObject(Level.Verbose, C3Trace.CurrentMethodNameClass + " parm - controlId", controlId);
            Trace.LogObject(Level.Verbose, C3Trace.CurrentMethodNameClass + " parm - control", control);
            Trace.LogObject(Level.Verbose, C3Trace.CurrentMethodNameClass + " parm - actionType", actionType);
            base.OnClickedDown(controlId, control, actionType);
        }

        protected override void OnClickedUp(int controlId, GUIControl control, Action.ActionType actionType)
        {
            Trace.LogObject(Level.Verbose, C3Trace.CurrentMethodNameClass + " parm - controlId", controlId);
            Trace.LogObject(Level.Verbose, C3Trace.CurrentMethodNameClass + " parm - control", control);
            Trace.LogObject(Level.Verbose, C3Trace.CurrentMethodNameClass + " parm - actionType", actionType);
            base.OnClickedUp(controlId, control, actionType);
        }

        protected override void OnShowContextMenu()
        {
            Trace.LogVerbose(C3Trace.CurrentMethodNameClass + " Event");
            base.OnShowContextMenu();
        }

        protected override void OnWindowLoaded()
        {
            Trace.LogVerbose(C3Trace.CurrentMethodNameClass + " Event");
            base.OnWindowLoaded();
        }

        #endregion
    }
}
