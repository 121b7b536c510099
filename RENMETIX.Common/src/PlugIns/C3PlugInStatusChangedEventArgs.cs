using System;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// Summary description for C3PlugInStatusChangedEventArgs.
	/// </summary>
	public class C3PlugInStatusChangedEventArgs : EventArgs
	{
		/// <summary>
		/// All values are fixed in the constructor and exposed only through read-only properties.
		/// </summary>
		private IC3PlugIn _plugininstance;
		private C3PlugInStatusTypes _statustype;
		private string _statustext;
		private bool _showmessagebox;


		/// <summary>
		/// 
		/// This constructor will initialize the event argument class that will be
		/// passed to handlers subscribing to the
		/// IC3PlugIn.PlugInStatusChanged delegate.
		/// 
		/// </summary>
		/// <param name="plugininstance">An instance of IC3PlugIn class.</param>
		/// <param name="StatusText">Text to display regarding status change.</param>
		/// <param name="StatusType">.NET Status Message type.</param>
		/// <param name="ShowMessageBox">If TRUE, the host MUST show a message box.</param>
		public C3PlugInStatusChangedEventArgs(IC3PlugIn plugininstance, string StatusText, C3PlugInStatusTypes StatusType, bool ShowMessageBox)
		{
			// Null text becomes empty, so handlers can read StatusText without a null check.
			if (StatusText == null)
				StatusText = string.Empty;

			// The plug-in instance is stored as given, even when null.
			this._plugininstance = plugininstance;
			this._statustext = StatusText;
			this._statustype = StatusType;
			this._showmessagebox = ShowMessageBox;
		}

		public IC3PlugIn PlugInInstance
		{
			get{return _plugininstance;}
		}
		
		public string StatusText
		{
			get{return _statustext;}
		}

		public C3PlugInStatusTypes StatusType
		{
			get{return _statustype;}
		}

		public bool ShowMessageBox
		{
			get{return _showmessagebox;}
		}
	}
}
