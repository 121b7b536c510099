/*
 * Base for a plug-in object that a host drives through a fixed life cycle and that talks back to
 * the host through the host's Raise methods. InitializePlugIn must come first: it binds the host
 * and ID once, and until then most host-dependent calls return without effect. Each host-facing
 * step raises a matching event for subclasses or subscribers. A handler's C3PlugInException passes
 * through unchanged, and any other exception is wrapped with that step's error code. A background
 * task started through StartPlugInThreadTask reports back via its events, which keep the running
 * flag and the shared status text and type current, and may ask the host to close the plug-in when
 * the task ends.
 */
using System.Runtime.CompilerServices;
using System;
using System.Drawing;
using System.Windows.Forms;

using RENMETIX.Common.Threading;
using RENMETIX.Diagnostics;

namespace RENMETIX.Common.PlugIns {
  public class C3PlugIn : IC3PlugIn {

    private const string FAVORITES = " Favorites";
    /// <summary>
    /// Set once by InitializePlugIn; null means not initialized, and most methods test it to decide
    /// whether to do anything.
    /// </summary>
    private C3PlugInHost _pluginhost;
    private string _pluginid;
    /// <summary>
    /// True only after the PlugInStart handlers return without error, and cleared again only after
    /// the PlugInStop handlers return without error.
    /// </summary>
    private bool _ispluginstarted;
    /// <summary>
    /// Set by the task's TaskStarted handler and cleared in the finally block of TaskCompleted;
    /// RequestPlugInStop refuses to act while it is true.
    /// </summary>
    private bool _ispluginthreadtaskrunning;
    /// <summary>
    /// Set once StartTask returns without throwing; no member of this class resets it.
    /// </summary>
    private bool _haspluginthreadtaskexecuted;
    private C3PlugInDescriptor _plugindescriptor;
    private System.Type _plugintype;
    private Size _pluginsize = Size.Empty;
    private C3TaskBase _pluginthreadtask;
    private Object _plugintag;
    /// <summary>
    /// Last stored status text and type. Tooltip updates bypass them, and TaskCompleted reads the
    /// type to decide whether to close.
    /// </summary>
    private string _pluginstatus;
    private C3PlugInStatusTypes _pluginstatustype;
    /// <summary>
    /// Holds C3Trace.NoTrace until InitializePlugIn stores the session the host passes.
    /// </summary>
    private C3TraceSession _plugintrace = C3Trace.NoTrace;

    /// <summary>
    /// When true, a task that ends while the status type is Information makes the plug-in ask the
    /// host to stop it.
    /// </summary>
    private bool _plugincloseoncompletion;
    /// <summary>
    /// Replaced after a settings load or save by the title the handlers leave in the event args,
    /// unless that title is "PlugIn Settings".
    /// </summary>
    private string _pluginfavoritetitle;
    private string _pluginfavoritesfilesuffix;

    public event EventHandler PlugInStart;
    public event EventHandler PlugInStop;
    public event EventHandler PlugInSelect;
    public event C3PlugInUIEventHandler PlugInShowUI;
    public event C3PlugInUIEventHandler PlugInLoadUI;
    public event EventHandler PlugInStartUI;
    public event EventHandler PlugInStopUI;
    public event C3TaskUpdateEventHandler PlugInThreadTaskStart;
    public event EventHandler PlugInThreadTaskStop;
    public event C3TaskUpdateEventHandler PlugInThreadTaskUpdate;
    public event C3PlugInSettingsEventHandler PlugInLoadSettings;
    public event C3PlugInSettingsEventHandler PlugInSaveSettings;

    public C3PlugIn() {
    }

      #region Property Accessors

    /// <summary>
    /// Null until InitializePlugIn has run with a host.
    /// </summary>
    public string PlugInID {
      get { return _pluginid; }
    }

    /// <summary>
    /// Null before initialization; the three path properties below likewise fall back to empty
    /// strings.
    /// </summary>
    public Control PlugInHostParent {
      get {
        if (_pluginhost != null) {
          return (_pluginhost.Parent);
        } // if
        return (null);
      }
    } // PlugInHostParent

    public string PlugInHostApplicationDataPath {
      get {
        if (_pluginhost != null) {
          return (_pluginhost.ApplicationDataPath);
        } // if
        return (string.Empty);
      }
    } // ApplicationDataPath

    public string PlugInHostLocalApplicationDataPath {
      get {
        if (_pluginhost != null) {
          return (_pluginhost.LocalApplicationDataPath);
        } // if
        return (string.Empty);
      }
    } // PlugInHostLocalApplicationDataPath

    public string PlugInHostCommonApplicationDataPath {
      get {
        if (_pluginhost != null) {
          return (_pluginhost.CommonApplicationDataPath);
        } // if
        return (string.Empty);
      }
    } // PlugInHostCommonApplicationDataPath

    public bool IsPlugInStarted {
      get { return _ispluginstarted; }
    }

    public bool IsPlugInThreadTaskRunning {
      get { return _ispluginthreadtaskrunning; }
    }

    public bool HasPlugInThreadTaskExecuted {
      get { return _haspluginthreadtaskexecuted; }
    }

    public C3PlugInDescriptor PlugInDescriptor {
      get { return _plugindescriptor; }
    }

    public System.Type PlugInType {
      get { return _plugintype; }
    }

    public Size PlugInSize {
      get { return _pluginsize; }
      // Assignments are ignored, so PlugInSize stays Size.Empty for the life of the object.
      set { } // Reservered for possible future use.
    }

    public C3TaskBase PlugInThreadTask {
      get { return _pluginthreadtask; }
      // Setting this hooks no task events; only StartPlugInThreadTask subscribes to the task it
      // stores here.
      set { _pluginthreadtask = value; }
    }

    public Object PlugInTag {
      get { return _plugintag; }
      set { _plugintag = value; }
    }

    public string PlugInStatus {
      get { return _pluginstatus; }
    }

    public C3PlugInStatusTypes PlugInStatusType {
      get { return _pluginstatustype; }
    }

    public C3TraceSession PlugInTrace {
      get { return _plugintrace; }
    }

    public bool PlugInCloseOnCompletion {
      get { return _plugincloseoncompletion; }
      set { _plugincloseoncompletion = value; }
    }

    public string PlugInFavoriteTitle {
      get { return _pluginfavoritetitle; }
      set {
        if (value == null) {
          value = string.Empty;
        }
        _pluginfavoritetitle = value;
      }
    }

    public string PlugInFavoritesFileSuffix {
      get { return _pluginfavoritesfilesuffix; }
      set {
        if (value == null) {
          value = string.Empty;
        }
        _pluginfavoritesfilesuffix = value;
      }
    }

    #endregion
    #region PlugIn Interface Methods - these are called by the "Host" program to start/stop/execute the PlugIn
    public void InitializePlugIn(C3PlugInHost pluginhost, C3PlugInDescriptor descriptor, C3TraceSession tracesession) {
      if (pluginhost == null) {
        throw new ArgumentNullException("pluginhost");
      }

      // Only the first call with a host takes effect. Later calls are ignored, so the ID,
      // descriptor, host and trace session do not change once set.
      if (_pluginhost == null) {
        _pluginid = Guid.NewGuid().ToString(); // Get unique PlugIn ID to a PlugIn instance
        _plugindescriptor = descriptor; // Keep track of a PlugIn's manifest data
        _ispluginstarted = false; // flag the PlugIn as not started.
        _ispluginthreadtaskrunning = false; // flag that PlugIn Thread task as being not activated
        _pluginhost = pluginhost; // Get access to our parent plugin host
        _plugintrace = tracesession; // Get an independent tracing object
      }
    } // Initialize

    public void StartPlugIn() {
      try {
        // Before initialization the call returns quietly and the plug-in stays not started.
        if (_pluginhost == null) {
          return; // Nothing to do.
        }
        OnPlugInStart(_pluginhost, EventArgs.Empty);
        // The flag is set after the handlers run, so a failed handler leaves the plug-in not
        // started.
        _ispluginstarted = true;
      } catch(C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch(Exception ex) {
        // Any other failure is wrapped with HOST_STARTPLUGIN and the plug-in's type name, with the
        // original kept as the inner exception.
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.HOST_STARTPLUGIN, PlugInDescriptor.Type.FullName, ex.Message, ex);
        throw plex;
      }
    } // Start

    public void StopPlugIn() {
      try {
        // There is no host check here, so PlugInStop is raised even before initialization, with a
        // null sender.
        OnPlugInStop(_pluginhost, EventArgs.Empty);
        _ispluginstarted = false;
      } catch (C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch (Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.HOST_STOPPLUGIN, PlugInDescriptor.Type.FullName, ex.Message, ex);
        throw plex;
      }
    } // Stop

    public void SelectPlugIn() {
      try {
        OnPlugInSelect(_pluginhost, EventArgs.Empty);
      } catch (C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch (Exception ex) {
        // Errors from selection and from the UI steps name the descriptor's Title rather than its
        // type name.
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.HOST_SETSELECTEDPLUGIN, PlugInDescriptor.Title, ex.Message, ex);
        throw plex;
      }
    }

    public void ShowPlugInUI(PlugInRequesterTypes requester, C3PlugInParameters parameters) {
      try {
        // ShowPlugInUI and LoadPlugInUI build the same args and share the HOST_EXECUTEPLUGIN error
        // code; they differ only in which event they raise.
        C3PlugInUIEventArgs pluginuieventargs = new C3PlugInUIEventArgs(requester, parameters);
        OnPlugInShowUI(_pluginhost, pluginuieventargs);
      } catch (C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch (Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.HOST_EXECUTEPLUGIN, PlugInDescriptor.Title, ex.Message, ex);
        throw plex;
      }
    }

    public void LoadPlugInUI(PlugInRequesterTypes requester, C3PlugInParameters parameters) {
      try {
        C3PlugInUIEventArgs pluginuieventargs = new C3PlugInUIEventArgs(requester, parameters);
        OnPlugInLoadUI(_pluginhost, pluginuieventargs);
      } catch (C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch (Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.HOST_EXECUTEPLUGIN, PlugInDescriptor.Title, ex.Message, ex);
        throw plex;
      }
    }

    public void StartPlugInUI() {
      try {
        OnPlugInStartUI(_pluginhost, EventArgs.Empty);
      } catch (C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch (Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.PLUGINCONTROL_STARTSTOP, "Start", ex.Message, ex);
        throw plex;
      }
    }

    public void StopPlugInUI() {
      try {
        OnPlugInStopUI(_pluginhost, EventArgs.Empty);
      } catch (C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch (Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.PLUGINCONTROL_STARTSTOP, "Stop", ex.Message, ex);
        throw plex;
      }
    }

    public void StartPlugInThreadTask(object ThreadTask) {
      try {
        if (_pluginhost == null) {
          return; // Nothing to do.
        }
        // An object that is not a C3TaskBase fails this cast, and a null argument fails when the
        // events are hooked; both are wrapped as PLUGIN_STARTTHREADTASK.
        _pluginthreadtask = (C3TaskBase)ThreadTask;

        // Handlers are hooked before StartTask so that the task's start, update and completion
        // reach this object; TaskCompleted removes them again.
        _pluginthreadtask.TaskUpdated += new C3TaskUpdateEventHandler(_pluginthreadtask_TaskUpdated);
        _pluginthreadtask.TaskCompleted += new EventHandler(_pluginthreadtask_TaskCompleted);
        _pluginthreadtask.TaskStarted += new EventHandler(_pluginthreadtask_TaskStarted);
        // The status type is reset first, so the close-on-completion check sees Error only if
        // something after this point reports one.
        _pluginstatustype = C3PlugInStatusTypes.Information; // Plugin for good start of task operations
        _pluginthreadtask.StartTask();
        // Set only after StartTask returns, so a task whose start throws is not counted as
        // executed.
        _haspluginthreadtaskexecuted = true;
      } catch(C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch(Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.PLUGIN_STARTTHREADTASK, ex.Message, ex);
        throw plex;
      }
    }
    #endregion
    #region Methods called by PlugIn to interact with the Host
    public void ChangePlugInProperty(string Name, string Value) {
      try {
        if (_pluginhost == null) {
          return; // Nothing to do.
        }

        // A null name is ignored and a null value becomes empty, so the host's handler sees
        // neither as null.
        if (Name == null) {
          return; // Nothing to do
        }

        if (Value == null) {
          Value = string.Empty;
        }

        _pluginhost.RaisePlugInPropertyChanged(this, Name, Value);
      } catch(C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch(Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.PLUGIN_SETPROPERTY, ex.Message, ex);
        throw plex;
      }
    } // ChangePlugInProperty

    public object GetPlugInHostProperty(string propertyName) {
      try {
        // A null name yields an empty string without asking the host; otherwise the host's answer
        // is returned as is.
        if (propertyName == null) {
          return (string.Empty);
        }
        return (_pluginhost.RaisePlugInPropertyRequested(this, propertyName));
      } catch (C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch (Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.PLUGIN_SETSTATUSTEXT, ex.Message, ex);
        throw plex;
      }
    } // GetPlugInHostProperty

    public void RequestPlugInExecution(System.Type PlugInTypeToExecute, C3PlugInParameters Parameters) {
      try {
        if (_pluginhost == null) {
          return; // Nothing to do.
        }

        // Parameters are passed on even when null; only a missing host or type makes the call a
        // no-op.
        if (PlugInTypeToExecute == null) {
          return; // Nothing to do
        }

        _pluginhost.RaisePlugInExecuteRequested(this, PlugInTypeToExecute, Parameters);
      } catch(C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch(Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.PLUGIN_EXECUTEOTHERPLUGIN, ex.Message, ex);
        throw plex;
      }
    } // RequestPlugInExecution

    public void RequestPlugInStop() {
      try {
        if (_pluginhost == null) {
          return; // Nothing to do.
        }

        // A stop request while the background task runs is refused with
        // PLUGIN_STOPREQUESTREJECTED, which the first catch rethrows unchanged.
        if (IsPlugInThreadTaskRunning) {
          throw new C3PlugInException(PlugInErrors.PLUGIN_STOPREQUESTREJECTED);
        }

        _pluginhost.RaisePlugInStopRequested(this);
      } catch(C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch(Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.PLUGIN_STOPREQUEST, ex.Message, ex);
        throw plex;
      }
    } // RequestPlugInStop
    #endregion
    #region On Event Virtual Methods
    /// <summary>
    /// A handler's exception goes on to the calling step, which wraps it with that step's error
    /// code for the host. The later handlers of the same event do not run.
    /// </summary>
    protected virtual void OnPlugInStart(object sender, EventArgs e) {
      try {
        if (PlugInStart != null) {
          PlugInStart(sender, e);
        }
      } catch (Exception) {
        throw;
      }
    }
    /// <summary>
    /// Each On method below works like OnPlugInStart: it raises its event if anyone subscribed and
    /// lets any exception reach the caller. Because they are virtual, a subclass can override one
    /// to act on a step without subscribing.
    /// </summary>
    protected virtual void OnPlugInStop(object sender, EventArgs e) {
      try {
        if (PlugInStop != null) {
          PlugInStop(sender,e);
        }
      } catch (Exception) {
        throw;
      }
    }
    protected virtual void OnPlugInSelect(object sender, EventArgs e) {
      try {
        if (PlugInSelect != null) {
          PlugInSelect(sender, e);
        }
      } catch (Exception) {
        throw;
      }
    }
    protected virtual void OnPlugInShowUI(object sender, C3PlugInUIEventArgs e) {
      try {
        if (PlugInShowUI != null) {
          PlugInShowUI(sender, e);
        }
      } catch (Exception) {
        throw;
      }
    }
    protected virtual void OnPlugInLoadUI(object sender, C3PlugInUIEventArgs e) {
      try {
        if (PlugInLoadUI != null) {
          PlugInLoadUI(sender, e);
        }
      } catch (Exception) {
        throw;
      }
    }
    protected virtual void OnPlugInStartUI(object sender, EventArgs e) {
      try {
        if (PlugInStartUI != null) {
          PlugInStartUI(sender, e);
        }
      } catch (Exception) {
        throw;
      }
    }
    protected virtual void OnPlugInStopUI(object sender, EventArgs e) {
      try {
        if (PlugInStopUI != null) {
          PlugInStopUI(sender, e);
        }
      } catch (Exception) {
        throw;
      }
    }
    /// <summary>
    /// The three task events are raised with the task, not the host, as sender.
    /// </summary>
    protected virtual void OnPlugInThreadTaskStart(object sender, C3TaskUpdateEventArgs e) {
      try {
        if (PlugInThreadTaskStart != null) {
          PlugInThreadTaskStart(sender, e);
        }
      } catch (Exception) {
        throw;
      }
    }
    protected virtual void OnPlugInThreadTaskStop(object sender, EventArgs e) {
      try {
        if (PlugInThreadTaskStop != null) {
          PlugInThreadTaskStop(sender, e);
        }
      } catch (Exception) {
        throw;
      }
    }
    protected virtual void OnPlugInThreadTaskUpdate(object sender, C3TaskUpdateEventArgs e) {
      try {
        if (PlugInThreadTaskUpdate != null) {
          PlugInThreadTaskUpdate(sender, e);
        }
      } catch (Exception) {
        throw;
      }
    }
    protected virtual void OnPlugInSaveSettings(object sender, C3PlugInSettingsEventArgs e) {
      try {
        if (PlugInSaveSettings != null) {
          PlugInSaveSettings(sender, e);
        }
      } catch (Exception) {
        throw;
      }
    }
    protected virtual void OnPlugInLoadSettings(object sender, C3PlugInSettingsEventArgs e) {
      try {
        if (PlugInLoadSettings != null) {
          PlugInLoadSettings(sender, e);
        }
      } catch (Exception) {
        throw;
      }
    }
    #endregion
    #region Private Methods
    private void _pluginthreadtask_TaskUpdated(object sender, C3TaskUpdateEventArgs e) {
      // Only non-empty text updates the stored status and tells the host; an update with empty
      // text still reaches the PlugInThreadTaskUpdate subscribers.
      try {
        // Set the current status message of the C3PlugInHost
        if (e.StatusText != string.Empty) {
          C3TaskBase ThreadTask = (C3TaskBase)sender;
          // An Abended or Interrupted task turns its message into an Error status, and any other
          // state gives Information. For example, a task in state Interrupted that reports
          // "Cancelled" stores Error, which later keeps close-on-completion from firing.
          if (ThreadTask.TaskState == C3TaskBase.TaskStates.Abended ||
            ThreadTask.TaskState == C3TaskBase.TaskStates.Interrupted) {
            _pluginstatustype = C3PlugInStatusTypes.Error;
          } else {
            _pluginstatustype = C3PlugInStatusTypes.Information;
          }
          _pluginstatus = e.StatusText;
          // Passes false, so task progress never asks the host for a message box.
          _pluginhost.RaisePlugInStatusChanged(this, _pluginstatus, _pluginstatustype, false);
        }

        // Raise some C3PlugIn events of our own
        OnPlugInThreadTaskUpdate(_pluginthreadtask, e);
      } catch(C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch(Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.PLUGIN_ONTHREADSTATEUPDATE, ex.Message, ex);
        throw plex;
      }
    }

    private void _pluginthreadtask_TaskCompleted(object sender, EventArgs e) {
      // Unhooks from the sender rather than the field, so the task that actually finished is
      // released even if PlugInThreadTask was reassigned meanwhile.
      try {
        ((C3TaskBase)sender).TaskUpdated -= new C3TaskUpdateEventHandler(_pluginthreadtask_TaskUpdated);
        ((C3TaskBase)sender).TaskCompleted -= new EventHandler(_pluginthreadtask_TaskCompleted);
        ((C3TaskBase)sender).TaskStarted -= new EventHandler(_pluginthreadtask_TaskStarted);
        // Closes only when asked to and when the last stored status is Information. For example, a
        // task that ended Abended with a message keeps the plug-in open to show its error.
        if (PlugInCloseOnCompletion && PlugInStatusType == C3PlugInStatusTypes.Information) {
          if (_pluginhost != null) {
            _pluginhost.RaisePlugInStopRequested(this);
          }
        }
      } catch(C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch(Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.PLUGIN_ONTHREADSTATEUPDATE, ex.Message, ex);
        throw plex;
      } finally {
        // Runs whether or not the stop request failed, so the running flag is cleared first. Any
        // exception from PlugInThreadTaskStop handlers is swallowed, so it neither masks an
        // earlier exception nor escapes the task's completion.
        try {
          _ispluginthreadtaskrunning = false;
          OnPlugInThreadTaskStop(_pluginthreadtask, e);
        } catch (Exception) {
        }
      }
    }

    private void _pluginthreadtask_TaskStarted(object sender, EventArgs e) {
      try {
        // Set here rather than in StartPlugInThreadTask, so the flag reflects a task that has
        // actually begun. The host hears first, then subscribers get a standard start message as
        // their status text.
        _ispluginthreadtaskrunning = true;
        _pluginhost.RaisePlugInThreadTaskStarted(this);
        C3TaskUpdateEventArgs taskUpdateArgs =
          new C3TaskUpdateEventArgs(C3PlugInException.GetMessage(PlugInMsgs.PLUGIN_START_TASK));
       OnPlugInThreadTaskStart(_pluginthreadtask, taskUpdateArgs);
      } catch(C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch(Exception ex) {
        C3PlugInException plex =
        new C3PlugInException(PlugInErrors.PLUGIN_ONTHREADSTATEUPDATE, ex.Message, ex);
        throw plex;
      }
    }
    #endregion
    #region Methods used by a PlugIn to load/save its own settings
    public void LoadPlugInSettings(string title, C3Settings settings, string sectionname) {
      try {
        C3PlugInSettingsEventArgs pluginsettingsargs
          = new C3PlugInSettingsEventArgs(title, settings, sectionname);
        // After the handlers run, whatever title the args hold becomes the favorite title unless
        // it equals "PlugIn Settings". For example, a caller's "Monthly run" left untouched is
        // stored, while the default title leaves the old favorite in place.
        OnPlugInLoadSettings(this, pluginsettingsargs);
        if (pluginsettingsargs.Title != "PlugIn Settings") {
          _pluginfavoritetitle = pluginsettingsargs.Title;
        }
        // The report uses the final title and is stored as Information, so it replaces any earlier
        // error status.
        UpdatePlugInStatus(
          C3PlugInException.GetMessage(PlugInMsgs.PLUGIN_ONPLUGINLOADSETTINGS, pluginsettingsargs.Title),
          C3PlugInStatusTypes.Information);
      } catch(C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch(Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.PLUGIN_ONPLUGINLOADSETTINGS, ex.Message, ex);
        throw plex;
      } // try/catch
    } // LoadPlugInSettings

    public void SavePlugInSettings(string title, C3Settings settings, string sectionname) {
      try {
        C3PlugInSettingsEventArgs pluginsettingsargs =
          new C3PlugInSettingsEventArgs(title, settings,sectionname);
        OnPlugInSaveSettings(this, pluginsettingsargs);
        if (pluginsettingsargs.Title != "PlugIn Settings") {
          _pluginfavoritetitle = pluginsettingsargs.Title;
        }
        // Handlers only fill the settings object; it is written out here, after they return, and a
        // failure in the write is wrapped as PLUGIN_ONPLUGINSAVESETTINGS.
        settings.SaveSettings();
        UpdatePlugInStatus(
          C3PlugInException.GetMessage(PlugInMsgs.PLUGIN_ONPLUGINSAVESETTINGS, pluginsettingsargs.Title),
          C3PlugInStatusTypes.Information);
      } catch(C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch(Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.PLUGIN_ONPLUGINSAVESETTINGS, ex.Message, ex);
        throw plex;
      } // try/catch
    } // SavePlugInSettings
    #endregion
    #region Methods used by a PlugIn to report its status to the host
    public void UpdatePlugInStatus(string statustext, C3PlugInStatusTypes statustype, bool showMessageBox) {
      try {
        // Null text becomes empty, so the host is never passed null status text.
        if (statustext == null) {
          statustext = string.Empty;
        }

        // Tooltip messages are transient and not processed by the Host PlugIn
        if (statustype == C3PlugInStatusTypes.ToolTip) {
          // With a host, a tooltip is sent as given and the method returns without touching the
          // stored status; without a host it is neither stored nor sent.
          if (_pluginhost != null) {
            _pluginhost.RaisePlugInStatusChanged(this, statustext, statustype, showMessageBox);
            return; // tooltip messages are not stored, just send them right away and exit
          }
        } else {
          _pluginstatus = statustext;
          _pluginstatustype = statustype;
        }

        // Non-tooltip updates are stored even with no host yet, so PlugInStatus and the
        // close-on-completion check see them before a host is bound.
        if (_pluginhost != null) {
          _pluginhost.RaisePlugInStatusChanged(this, _pluginstatus, _pluginstatustype, showMessageBox);
        }
      } catch(C3PlugInException) {
        throw; // Pass along the original PlugInExecption
      } catch(Exception ex) {
        C3PlugInException plex =
          new C3PlugInException(PlugInErrors.PLUGIN_SETSTATUSTEXT, ex.Message, ex);
        throw plex;
      }
    } // UpdatePlugInStatus

    /// <summary>
    /// Overload that never shows a message box.
    /// </summary>
    public void UpdatePlugInStatus(string statustext, C3PlugInStatusTypes statustype) {
      UpdatePlugInStatus(statustext, statustype, false);
    }
    #endregion
  } // C3PlugIn
} // RENMETIX.Common.PlugIns
