using System;
using System.Drawing;
using RENMETIX.Common.Threading;
using System.Windows.Forms;
using RENMETIX.Diagnostics;

namespace RENMETIX.Common.PlugIns
{   
    /// <summary>
    /// Interface for plugin dlls implementation
    /// </summary>
    public interface IC3PlugIn
    {
        // PlugIn Events
        #region PlugIn Events
        event EventHandler PlugInStart;
        event EventHandler PlugInStop;
        event EventHandler PlugInSelect;
        /// <summary>
        /// ShowUI and LoadUI carry C3PlugInUIEventArgs, while StartUI and StopUI use plain
        /// EventHandler and pass no UI data.
        /// </summary>
        event C3PlugInUIEventHandler PlugInShowUI;
        event C3PlugInUIEventHandler PlugInLoadUI;
        event EventHandler PlugInStartUI;
        event EventHandler PlugInStopUI;
        /// <summary>
        /// Start and Update share C3TaskUpdateEventHandler, but Stop is a plain EventHandler, so a
        /// stop notification carries no task update data.
        /// </summary>
        event C3TaskUpdateEventHandler PlugInThreadTaskStart;
        event EventHandler PlugInThreadTaskStop;
        event C3TaskUpdateEventHandler PlugInThreadTaskUpdate;
        /// <summary>
        /// Load and save share one delegate type, so a single handler can be attached to both; only
        /// the event it was attached to tells them apart.
        /// </summary>
        event C3PlugInSettingsEventHandler PlugInLoadSettings;
        event C3PlugInSettingsEventHandler PlugInSaveSettings;
        #endregion

        // PlugIn host properties
        #region PlugIn host properties
        // Plugin host parent's id
        string PlugInID
        {
            get;
        }
        
        // Host form for the plugin (see Form.Parent)
        Control PlugInHostParent
        {
            // Typed as Control, not Form; code that needs Form members must cast and handle a
            // parent that is not a Form.
            get;
        }

        // Host application data directory
        string PlugInHostApplicationDataPath
        {
            // Three separate host folders are exposed; choose by the data's scope rather than
            // assuming they share a root.
            get;
        }

        // Host local application data directory
        string PlugInHostLocalApplicationDataPath
        {
            get;
        }

        // Host common application data directory
        string PlugInHostCommonApplicationDataPath
        {
            get;
        }
        #endregion

        // PlugIn properties
        #region PlugIn properties
        /// <summary>
        /// Flag for lifecycle state of plugin instance.
        /// </summary>
        bool IsPlugInStarted
        {
            get;
        }

        /// <summary>
        /// Returns the running state of the plugin instance's background worker thread.
        /// </summary>
        bool IsPlugInThreadTaskRunning
        {
            get;
        }

        /// <summary>
        /// Returns whether the plugin instance's background worker thread has executed.
        /// </summary>
        bool HasPlugInThreadTaskExecuted
        {
            // Kept separate from IsPlugInThreadTaskRunning so a task that has finished can be told
            // apart from one that never ran.
            get;
        }
        
        /// <summary>
        /// Returns the descriptor of the plugin instance
        /// </summary>
        C3PlugInDescriptor PlugInDescriptor
        {
            get;
        }

        /// <summary>
        /// Gets the underlying type of the plugin instance
        /// </summary>
        Type PlugInType { get; }

        /// <summary>
        /// Unlike the running and executed flags, the task has a setter, so it can be replaced
        /// through the interface while those flags stay read-only.
        /// </summary>
        C3TaskBase PlugInThreadTask
        {
            get;
            set;
        }

        /// <summary>
        /// Generic member for keeping track of a state class
        /// </summary>
        object PlugInTag
        {
            // Untyped slot: whoever sets it picks the type, so readers must cast and allow for
            // null.
            get;
            set;
        }

        /// <summary>
        /// Current status message from plugin instance
        /// </summary>
        string PlugInStatus
        {
            // Read-only here; UpdatePlugInStatus is the interface member that supplies new text
            // and type.
            get;
        }

        /// <summary>
        /// Status message type from plugin instance
        /// </summary>
        C3PlugInStatusTypes PlugInStatusType
        {
            get;
        }

        /// <summary>
        /// Flag that tells the PlugInHost to close the 
        /// plug-in when execution has finished. This can be
        /// used for plug-in DLLs that intend to launch another 
        /// plug-in processor
        /// </summary>
        bool PlugInCloseOnCompletion
        {
            // Has a setter, so the value can still change through the interface before execution
            // finishes.
            get;
            set;
        }

        /// <summary>
        /// A PlugIn example title for this plugin
        /// </summary>
        string PlugInFavoriteTitle
        {
            get;
            set;
        }

        /// <summary>
        /// A categorized string suffix for this plugin,
        /// for determining example scripts to
        /// be loaded and executed
        /// </summary>
        string PlugInFavoritesFileSuffix
        {
            get;
            set;
        }
        
        /// <summary>
        /// Width x Height
        /// </summary>
        Size PlugInSize
        {
            // Size is a struct, so PlugInSize.Width cannot be assigned directly; build a new Size
            // and assign the whole value.
            get;
            set;
        }

        /// <summary>
        /// Trace session for this plugin instance
        /// </summary>
        C3TraceSession PlugInTrace
        {
            // No setter; InitializePlugIn is the interface member that receives a C3TraceSession.
            get;
        }
        #endregion

        // PlugIn functions
        #region PlugIn functions
        /// <summary>
        /// Initializes the plugin instance based on the 
        /// supplied PlugInDescriptor
        /// </summary>
        /// <param name="pluginhost"></param>
        /// <param name="descriptor"></param>
        /// <param name="tracesession"></param>
        void InitializePlugIn(C3PlugInHost pluginhost, C3PlugInDescriptor descriptor, C3TraceSession tracesession);

        /// <summary>
        /// Invoked when the plugin has been launched and the
        /// plugin lifecycle is transitioning from construction to active.
        /// </summary>
        void StartPlugIn();

        /// <summary>
        /// Invoked when the plugin is in the process of disposal by the
        /// host form and the plugin lifecycle is transitioning to inactive.
        /// </summary>
        void StopPlugIn();

        /// <summary>
        /// Invoked when the plugin instance is selected
        /// </summary>
        void SelectPlugIn();

        /// <param name="requester"></param>
        /// <param name="parameters"></param>
        void ShowPlugInUI(PlugInRequesterTypes requester, C3PlugInParameters parameters);

        /// <param name="requester"></param>
        /// <param name="parameters"></param>
        void LoadPlugInUI(PlugInRequesterTypes requester, C3PlugInParameters parameters);

        /// <summary>
        /// Invoked when the plugin lifecycle is transitioning from inactive to active.
        /// </summary>
        void StartPlugInUI();

        /// <summary>
        /// Invoked when the plugin lifecycle is transitioning from active to inactive.
        /// </summary>
        void StopPlugInUI();

        /// <summary>
        /// Starts plugin's background worker thread given a parameterized instance
        /// of a BackgroundWorkerRequest class (type dependent).
        /// </summary>
        /// <param name="ThreadTask"></param>
        void StartPlugInThreadTask(object ThreadTask);

        /// <summary>
        /// Publishes a property update notification to the host runtime.
        /// This method should be called by the host OnPlugInPropertyChanged() override
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Value"></param>
        void ChangePlugInProperty(string Name, string Value);

        /// <summary>
        /// Invokes a new instance of another plugin object of the specified 
        /// type with the specified parameters.
        /// </summary>
        /// <param name="PlugInTypeToExecute">class type of the plugin to execute</param>
        /// <param name="Parameters">(optional) parameters</param>
        void RequestPlugInExecution(Type PlugInTypeToExecute, C3PlugInParameters Parameters);

        /// <summary>
        /// Signals the plugin host to unload this plugin instance.
        /// </summary>
        void RequestPlugInStop();

        /// <summary>
        /// Request a load of the plugin's settings descriptions within the specified section
        /// </summary>
        /// <param name="title"></param>
        /// <param name="settings"></param>
        /// <param name="sectionname"></param>
        void LoadPlugInSettings(string title, C3Settings settings, string sectionname);

        /// <summary>
        /// Request a save of the plugin's settings descriptions within the specified section
        /// </summary>
        /// <param name="title"></param>
        /// <param name="settings"></param>
        /// <param name="sectionname"></param>
        void SavePlugInSettings(string title, C3Settings settings, string sectionname);

        /// <summary>
        /// Requests a status update
        /// </summary>
        /// <param name="statustext"></param>
        void UpdatePlugInStatus(string statustext, C3PlugInStatusTypes statustype);

        /// <summary>
        /// Sets the plugin status which is rendered by the plugin host application
        /// </summary>
        /// <param name="statustext"></param>
        /// <param name="statustype"></param>
        void UpdatePlugInStatus(string statustext, C3PlugInStatusTypes statustype, bool showMessageBox);

        /// <summary>
        /// Returns the named property exposed by the plugin host runtime
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        object GetPlugInHostProperty(string propertyName);
        #endregion
    }
}
