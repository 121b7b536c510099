/*
 * Plain holder for a plug-in process information entry with a description, an ID and a value; all
 * three strings start null and are set without checks.
 */
using System;
using System.Windows.Forms;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// 
	/// Summary description for C3PlugInProcessInformationItem.
	/// 
	/// </summary>
	public class C3PlugInProcessInformationItem
	{
		private System.String _description;
		public System.String Description
		{
			get {return _description;}
			set {_description = value;}
		}

		private System.String _ID;
		public System.String ID
		{
			get {return _ID;}
			set {_ID = value;}
		}

		private System.String _value;
		public System.String Value
		{
			get {return _value;}
			set {_value = value;}
		}
	}
}
