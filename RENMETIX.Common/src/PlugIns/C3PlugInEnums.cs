/*
 * Defines the numeric codes the plug-in system uses for host and plug-in messages and errors, who
 * issued a request, and how a status message is classed. Most members are chained as the previous
 * member plus one, so each value follows from the first explicit number in its run.
 */
namespace RENMETIX.Common.PlugIns
{
    /// <summary>
    /// PlugIn plug-in communication enums
    /// </summary>
    public enum PlugInMsgs
    {
        PLUGIN_ONPLUGINLOADSETTINGS = 1080,
        /// <summary>
        /// Chained from 1080, the messages run 1080, 1081, 1082 and 1083; inserting a member
        /// mid-chain shifts every later value.
        /// </summary>
        PLUGIN_ONPLUGINSAVESETTINGS = (PLUGIN_ONPLUGINLOADSETTINGS + 1),
        PLUGIN_THREADTASKCANCELLED = (PLUGIN_ONPLUGINSAVESETTINGS + 1),
        PLUGIN_START_TASK = (PLUGIN_THREADTASKCANCELLED + 1),
    }

    /// <summary>
    /// PlugIn plug-in system enums
    /// </summary>
    public enum PlugInErrors
    {
        HOST_MULTIINSTANCE_NOT_ALLOWED = 1002,
        HOST_ONFAVORITESMENUITEMCLICKED = (HOST_MULTIINSTANCE_NOT_ALLOWED + 1),
        /// <summary>
        /// The explicit 1005 restarts numbering after HOST_ONFAVORITESMENUITEMCLICKED at 1003,
        /// leaving 1004 unassigned; the chain then reaches HOST_LOADFAVORITESMENU at 1024.
        /// </summary>
        HOST_STARTPLUGIN = 1005,
        HOST_STOPPLUGIN = (HOST_STARTPLUGIN + 1),
        HOST_UNHANDLED_EXCEPTION = (HOST_STOPPLUGIN + 1),
        HOST_CONSTRUCTOR = (HOST_UNHANDLED_EXCEPTION + 1),
        HOST_LOADPLUGINDESCRIPTORS = (HOST_CONSTRUCTOR + 1),
        HOST_STOPALLPLUGINS = (HOST_LOADPLUGINDESCRIPTORS + 1),
        HOST_FINDDESCRIPTOR = (HOST_STOPALLPLUGINS + 1),
        HOST_FINDINSTANCE = (HOST_FINDDESCRIPTOR + 1),
        HOST_SETSELECTEDPLUGIN = (HOST_FINDINSTANCE + 1),
        HOST_EXECUTEPLUGIN = (HOST_SETSELECTEDPLUGIN + 1),
        HOST_CREATEPLUGININSTANCE = (HOST_EXECUTEPLUGIN + 1),
        HOST_DESTROYPLUGININSTANCE = (HOST_CREATEPLUGININSTANCE + 1),
        HOST_ISTHREADTASKRUNNING = (HOST_DESTROYPLUGININSTANCE + 1),
        HOST_CREATEFAVORITESMENU = (HOST_ISTHREADTASKRUNNING + 1),
        HOST_SHOWFAVORITESMENU = (HOST_CREATEFAVORITESMENU + 1),
        HOST_CREATEPLUGIN = (HOST_SHOWFAVORITESMENU + 1),
        HOST_LOADSETTINGS = (HOST_CREATEPLUGIN + 1),
        HOST_SAVESETTINGS = (HOST_LOADSETTINGS + 1),
        HOST_PLUGIN_ID_NOT_FOUND = (HOST_SAVESETTINGS + 1),
        HOST_LOADFAVORITESMENU = (HOST_PLUGIN_ID_NOT_FOUND + 1),
        /// <summary>
        /// A second run starts at 1050 and ends at PLUGIN_STOPREQUESTREJECTED with 1059; this name
        /// is spelled the same as a PlugInMsgs member but holds 1050 here against 1080 there.
        /// </summary>
        PLUGIN_ONPLUGINLOADSETTINGS = 1050,
        PLUGIN_ONPLUGINSAVESETTINGS = (PLUGIN_ONPLUGINLOADSETTINGS + 1),
        PLUGIN_SETSTATUSTEXT = (PLUGIN_ONPLUGINSAVESETTINGS + 1),
        PLUGIN_SETPROPERTY = (PLUGIN_SETSTATUSTEXT + 1),
        PLUGIN_EXECUTEOTHERPLUGIN = (PLUGIN_SETPROPERTY + 1),
        PLUGIN_STARTTHREADTASK = (PLUGIN_EXECUTEOTHERPLUGIN + 1),
        PLUGIN_ONTHREADSTATEUPDATE = (PLUGIN_STARTTHREADTASK + 1),
        PLUGINCONTROL_STARTSTOP = (PLUGIN_ONTHREADSTATEUPDATE + 1),
        PLUGIN_STOPREQUEST = (PLUGINCONTROL_STARTSTOP + 1),
        PLUGIN_STOPREQUESTREJECTED = (PLUGIN_STOPREQUEST + 1)
    }

    public enum PlugInRequesterTypes
    {
        HostApplication = 0,
        PlugIn
    }

    public enum C3PlugInStatusTypes
    {
        /// <summary>
        /// Members without values count on from zero, so ToolTip is 3 and NOTICE through CRITICAL
        /// are 4 to 8; Warning (2) and WARNING (6) are separate values.
        /// </summary>
        Information = 0,
        Error,
        Warning,
        ToolTip,
		/// <summary>
		/// This indicates the notices.
		/// </summary>
		NOTICE,
		/// <summary>
		/// This indicates the attentions.
		/// </summary>
		ATTENTION,			
		/// <summary>
		/// This indicates the warnings.
		/// </summary>
		WARNING,
		/// <summary>
		/// This indicates the ok.
		/// </summary>
		OK,	
		/// <summary>
		/// This indicates the critical.
		/// </summary>
		CRITICAL
    }
}
