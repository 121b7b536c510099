namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// 
	/// This enum is used to indicate the status codes that a plug-in object
	/// will set.
	/// 
	/// </summary>
	public enum C3PlugInStatusTypes
	{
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
