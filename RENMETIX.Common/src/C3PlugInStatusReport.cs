/*
 * Holds a plug-in's display and load-state fields; a new report starts unloaded, with Status "NOT
 * LOADED", both flags false and every other string empty rather than null.
 */
namespace RENMETIX.Common
{
	/// <summary>
	/// 
	/// Summary description for C3PlugInStatusReport.
	/// 
	/// </summary>
	public class C3PlugInStatusReport
	{
		public string Description;
		public string Message;
		public string FriendlyName;
		public bool Installed;
		public string Status;
		public bool MessageProvided;

		public C3PlugInStatusReport()
		{
			Description = string.Empty;
			Message = string.Empty;
			FriendlyName = string.Empty;
			Installed = false;
			Status = "NOT LOADED";
			MessageProvided = false;
		}
	}
}
