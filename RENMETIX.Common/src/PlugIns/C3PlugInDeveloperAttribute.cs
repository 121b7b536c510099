namespace RENMETIX.Common.PlugIns
{
	using System;

	/// <summary>
	/// <para>Defines a RENMETIX PlugIn Developer Name</para>
	/// </summary>
	[AttributeUsage(AttributeTargets.Class,AllowMultiple=true)]
	public class C3PlugInDeveloperAttribute : Attribute
	{
		/// <summary>
		/// A class may carry several of these attributes, one per developer, because AllowMultiple
		/// is true.
		/// </summary>
		private string _name;
        /// <summary>
		/// <para>Gets the developer name</para>
		/// </summary>
		public string Name
		{
			get {return _name;}
		}

        /// <summary>
		/// <para>Defines the RENMETIX PlugIn Developer Name</para>
		/// </summary>
		/// <param name="Name">Developer Name</param>
		public C3PlugInDeveloperAttribute(string Name)
		{
			_name = Name;
		}
	}
}
