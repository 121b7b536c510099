namespace RENMETIX.Common.PlugIns
{
	using System;

	/// <summary>
	/// <para>Defines the Title for the RENMETIX Plug-in.</para>
	/// </summary>
	[AttributeUsage(AttributeTargets.Class,AllowMultiple=false)]
	public class C3PlugInTitleAttribute : Attribute
	{
		/// <summary>
		/// Only one title is allowed per class, because AllowMultiple is false.
		/// </summary>
		private string _title;
		/// <summary>
		/// <para>Gets the Title for the RENMETIX PlugIn</para>
		/// </summary>
		public string Title
		{
			get {return _title;}
		}
		/// <summary>
		/// <para>Defines the Title for the RENMETIX PlugIn</para>
		/// </summary>
		/// <param name="Title">Title for the PlugIn</param>
		public C3PlugInTitleAttribute(string Title)
		{
			_title = Title;
		}
	}
}
