namespace RENMETIX.Diagnostics.SmartInspect
{
	/// <summary>
	/// Trace levels, from the most detailed to the most severe. A session writes an entry only
	/// when the entry's level is at or above the session's own level.
	/// </summary>
	public enum Level
	{
		Optional,
		Debug,
		Verbose,
		Message,
		Warning,
		Error
	}
}
