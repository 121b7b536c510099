namespace RENMETIX.Common.PlugIns
{
	using System;

	/// <summary>
	/// <para>Event arguments for RENMETIX Plug-in events</para>
	/// </summary>
	public class C3PlugInEventArgs : EventArgs
	{
		/// <summary>
		/// Both values are stored as given and may be null.
		/// </summary>
		private IC3PlugIn _plugininstance;
		private C3PlugInDescriptor _plugindescriptor;

		/// <summary>
		/// <para>Event arguments constructor</para>
		/// </summary>
		/// <param name="plugininstance">Plug-in Instance</param>
		/// <param name="plugindescriptor">Plug-in descriptor</param>
		public C3PlugInEventArgs(IC3PlugIn plugininstance, C3PlugInDescriptor plugindescriptor)
		{
			_plugininstance = plugininstance;
			_plugindescriptor = plugindescriptor;
		}

		/// <summary>
		/// <para>Gets the Plug-in Instance</para>
		/// </summary>
		public IC3PlugIn PlugInInstance {get {return _plugininstance;}}

		/// <summary>
		/// <para>Gets the Plug-in Descriptor</para>
		/// </summary>
		public C3PlugInDescriptor PlugInDescriptor {get {return _plugindescriptor;}}
	}
}
