using System;
using System.Resources;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// Summary description for C3PlugInException.
	/// </summary>
	public class C3PlugInException : C3Exception
	{
		/// <summary>
		/// 
		/// This constructor will create the exception object and call the 
		/// Message function to build the message text.  Once the exception is
		/// created, you can throw it to the next error handler to be logged,
		/// and formatted into a more friendly format. 
		/// 
		/// </summary>
		/// <RENMETIX-function bpfunc="No">
		/// <RENMETIX-function-input name="ResourceId" type="Generic.Object"></RENMETIX-function-input>
		/// </RENMETIX-function>
		public C3PlugInException(object ResourceId):base(ResourceId)
		{
			
		}	

		/// <summary>
		/// 
		/// This constructor will create the exception object and call the 
		/// Message function to build the message text.  Once the exception is
		/// created, you can throw it to the next error handler to be logged,
		/// and formatted into a more friendly format. 
		/// 
		/// </summary>
		/// <RENMETIX-function bpfunc="No">
		/// <RENMETIX-function-input name="ResourceId" type="Generic.Object"></RENMETIX-function-input>
		/// <RENMETIX-function-input name="Parm1" type="System.String"></RENMETIX-function-input>
		/// <RENMETIX-function-input name="innerexception" type="System.Exception"></RENMETIX-function-input>
		/// </RENMETIX-function>
		public C3PlugInException(object ResourceId, string Parm1, Exception innerexception):base(ResourceId, Parm1, innerexception)
		{
			
		}	

		/// <summary>
		/// 
		/// This constructor will create the exception object and call the 
		/// Message function to build the message text.  Once the exception is
		/// created, you can throw it to the next error handler to be logged,
		/// and formatted into a more friendly format. 
		/// 
		/// </summary>
		/// <RENMETIX-function bpfunc="No">
		/// <RENMETIX-function-input name="ResourceId" type="Generic.Object"></RENMETIX-function-input>
		/// <RENMETIX-function-input name="Parm1" type="System.String"></RENMETIX-function-input>
		/// <RENMETIX-function-input name="Parm2" type="System.String"></RENMETIX-function-input>
		/// <RENMETIX-function-input name="innerexception" type="System.Exception"></RENMETIX-function-input>
		/// </RENMETIX-function>
		public C3PlugInException(object ResourceId, string Parm1, string Parm2, Exception innerexception):base(ResourceId, Parm1, Parm2, innerexception)
		{
			
		}	

		/// <summary>
		/// 
		/// This constructor will create the exception object and call the 
		/// Message function to build the message text.  Once the exception is
		/// created, you can throw it to the next error handler to be logged,
		/// and formatted into a more friendly format. 
		/// 
		/// </summary>
		/// <RENMETIX-function bpfunc="No">
		/// <RENMETIX-function-input name="ResourceId" type="Generic.Object"></RENMETIX-function-input>
		/// <RENMETIX-function-input name="Parm1" type="System.String"></RENMETIX-function-input>
		/// <RENMETIX-function-input name="Parm2" type="System.String"></RENMETIX-function-input>
		/// <RENMETIX-function-input name="Parm3" type="System.String"></RENMETIX-function-input>
		/// <RENMETIX-function-input name="innerexception" type="System.Exception"></RENMETIX-function-input>
		/// </RENMETIX-function>
		public C3PlugInException(object ResourceId, string Parm1, string Parm2, string Parm3, Exception innerexception):base(ResourceId, Parm1, Parm2, Parm3, innerexception)
		{
			
		}	

		/// <summary>
		/// 
		/// This constructor will create the exception object and call the 
		/// Message function to build the message text.  Once the exception is
		/// created, you can throw it to the next error handler to be logged,
		/// and formatted into a more friendly format. 
		/// 
		/// </summary>
		/// <RENMETIX-function bpfunc="No">
		/// <RENMETIX-function-input name="ResourceId" type="Generic.Object"></RENMETIX-function-input>
		/// <RENMETIX-function-input name="Parm1" type="System.String"></RENMETIX-function-input>
		/// <RENMETIX-function-input name="Parm2" type="System.String"></RENMETIX-function-input>
		/// <RENMETIX-function-input name="Parm3" type="System.String"></RENMETIX-function-input>
		/// <RENMETIX-function-input name="Parm4" type="System.String"></RENMETIX-function-input>
		/// <RENMETIX-function-input name="innerexception" type="System.Exception"></RENMETIX-function-input>
		/// </RENMETIX-function>
		public C3PlugInException(object ResourceId, string Parm1, string Parm2, string Parm3, string Parm4, Exception innerexception):base(ResourceId, Parm1, Parm2, Parm3, Parm4, innerexception)
		{
			
		}	

		internal static new string GetMessage(object ResourceName, string Parm1)
		{
			string value;
			string localResourceName = "UNKNOWN";
			string baseName = "UNKNOWN";
			try
			{
				localResourceName = GetResourceName(ResourceName);
				if (resmanager != null)
					baseName = resmanager.BaseName;

				value = resmanager.GetString(localResourceName) ?? string.Empty;
				if (Parm1 != null)
				{
					value = value.Replace("%1", Parm1);
				}
				if (value.Length <= 0)
				{
					return "Could not find resource name in resource file!  Resource Name=\"" + localResourceName + "\", Resource BaseName=" + baseName;
				}
			}
			catch (Exception e)
			{
				return "Could not read resource file!  Resource Name=\"" + localResourceName + "\", Resource BaseName=" + baseName + ", Error=" + e.Message;
			}
			return value;			
		}

		internal static new string GetMessage(object ResourceName)
		{
			return GetMessage(ResourceName, null);		
		}
	}
}
