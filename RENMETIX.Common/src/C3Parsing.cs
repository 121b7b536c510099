using System;
using System.Collections;

namespace RENMETIX.Common 
{
  /// <summary>
  /// 
  /// This class will be used to provide static class members to assist in
  /// parsing text strings.
  /// 
  /// </summary>
	public class C3Parsing
	{
		/// <summary>
		/// 
		/// This will find the value for a key i.e. "FirstName=John", in a 
		/// delimited string i.e.  "FirstName=John, LastName=Smith, Address=10 
		/// Main Street"
		/// 
		/// </summary>
		/// <param name="rec">System.String</param>
		/// <param name="key">System.String</param>
		/// <param name="delimiters">System.String[]</param>
		/// <returns>System.String</returns>
		public static string GetKeyValue(string rec, string key, string[] delimiters)
		{
			string value = string.Empty;
			int start = rec.IndexOf(key);
			if (start < 0)
				return value;

			int end;
			int nearest = -1;
			foreach(string delimiter in delimiters)
			{
				end = rec.IndexOf(delimiter, start + key.Length);
				if (end < 0)
				{
					if (nearest < 0)
						value = rec.Substring(start + key.Length);
				}
				else if (nearest < 0 || end < nearest)
				{
					nearest = end;
					value = rec.Substring(start + key.Length, end - start - key.Length);
				}
			}
			value = value.TrimEnd();
			if (value == null)
				value = string.Empty;

			return value.Trim();
		}

		/// <summary>
		/// 
		/// This will find the value for a key i.e. "FirstName=John", in a 
		/// delimited string i.e.  "FirstName=John, LastName=Smith, Address=10 
		/// Main Street"
		/// 
		/// </summary>
		/// <param name="rec">System.String</param>
		/// <param name="key">System.String</param>
		/// <param name="delimiter">System.String</param>
		/// <returns>System.String</returns>
		public static string GetKeyValue(string rec, string key, string delimiter)
		{
			string value = string.Empty;
			int end = 0;
			int start = rec.IndexOf(key);
			if (start < 0)
				return value;
			
			if (delimiter == null || delimiter == string.Empty)
			{
				end = rec.Length;
			}
			else
			{
				end = rec.IndexOf(delimiter, start + key.Length);
			}

			if (end < 0)
			{
				value = rec.Substring(start + key.Length);
			}
			else
			{
				value = rec.Substring(start + key.Length, end - start - key.Length);
			}
			value = value.TrimEnd();
			if (value == null)
				value = string.Empty;
			
			return value.Trim();
		}

		/// <summary>
		/// 
		/// This will find the value for a key i.e. "FirstName=John", in a 
		/// delimited string i.e.  "FirstName=John, LastName=Smith, Address=10 
		/// Main Street", then set the ByRef parm rec to the result.
		/// 
		/// </summary>
		/// <param name="rec">System.String</param>
		/// <param name="key">System.String</param>
		/// <param name="delimiter">System.String</param>
		/// <param name="removeFromSource">System.Boolean</param>
		/// <returns>System.String</returns>
		public static string GetKeyValue(ref string rec, string key, string delimiter, bool removeFromSource)
		{
			string value = string.Empty;
			int end = 0;
			int start = rec.IndexOf(key);
			if (start < 0)
				return value;
			
			if (delimiter == null || delimiter == string.Empty)
			{
				end = rec.Length;
			}
			else
			{
				end = rec.IndexOf(delimiter, start + key.Length);
			}

			if (end < 0)
			{
				value = rec.Substring(start + key.Length);
			}
			else
			{
				value = rec.Substring(start + key.Length, end - start - key.Length);
			}

			if (removeFromSource)
			{
				string stringToRemove = end < 0 ? key + value : key + value + delimiter;
				rec = rec.Replace(stringToRemove, string.Empty);
			}
			
			value = value.TrimEnd();
			if (value == null)
				value = string.Empty;
			
			return value.Trim();
		}

		/// <summary>
		/// 
		/// This will find the value for a key i.e. "FirstName=John", in a 
		/// positional string i.e.  "FirstName=John, LastName=Smith, Address=10 
		/// Main Street".
		/// 
		/// </summary>
		/// <param name="rec">System.String</param>
		/// <param name="key">System.String</param>
		/// <param name="maxlength">System.Int32</param>
		/// <returns>System.String</returns>
		public static string GetKeyValue(string rec, string key, int maxlength)
		{
			string value = string.Empty;
			int start = rec.IndexOf(key);
			if (start < 0)
				return value;

			if (rec.Length < start + key.Length + maxlength)
				rec = rec.PadRight(start + key.Length + maxlength);
			
			value = rec.Substring(start + key.Length, maxlength);

			value = value.TrimEnd();
			if (value == null)
				value = string.Empty;
			
			return value.Trim();
		}

		/// <summary>
		/// 
		/// This will find the value for a key i.e. "FirstName=John", in a 
		/// delimited string i.e.  "FirstName=John, LastName=Smith, Address=10, 
		/// Main Street" and add each of its delimited items to the list.
		/// 
		/// </summary>
		/// <param name="list">System.Collections.ArrayList</param>
		/// <param name="delimitedvalue">System.String</param>
		/// <param name="valuedelimiterstart">System.String</param>
		/// <param name="valuedelimiterend">System.String</param>
		/// <param name="itemdelimiter">System.String</param>
		public static void LoadArrayFromKeyValue(ArrayList list, string delimitedvalue, string valuedelimiterstart, string valuedelimiterend, string itemdelimiter)
		{
			string s = string.Empty;
			if (valuedelimiterstart == null && valuedelimiterend == null)
				s = delimitedvalue;
			else
				s = C3Parsing.GetKeyValue(delimitedvalue, valuedelimiterstart, valuedelimiterend);
			
			string[] split = s.Split(new string[] { itemdelimiter }, StringSplitOptions.RemoveEmptyEntries);
			
			foreach (object item in split)
			{
				list.Add(item);
			}
		}

		/// <summary>
		/// 
		/// This will find the value for a key i.e. "FirstName=John", in a 
		/// delimited string i.e.  "FirstName=John, LastName=Smith, Address=10, 
		/// Main Street" and add each of its delimited items to the list.
		/// 
		/// </summary>
		/// <param name="list">System.Collections.ArrayList</param>
		/// <param name="delimitedvalue">System.String</param>
		/// <param name="valuedelimiterstart">System.String</param>
		/// <param name="itemdelimiter">System.String</param>
		public static void LoadArrayFromKeyValue(ArrayList list, string delimitedvalue, string valuedelimiterstart, string itemdelimiter)
		{
			LoadArrayFromKeyValue(list, delimitedvalue, valuedelimiterstart,null, itemdelimiter);
		}

		/// <summary>
		/// 
		/// This will load all the values in a delimited list into an ArrayList.
		/// 
		/// </summary>
		/// <param name="list">System.Collections.ArrayList</param>
		/// <param name="delimitedvalue">System.String</param>
		/// <param name="itemdelimiter">System.String</param>
		public static void LoadArrayFromValue(ArrayList list, string delimitedvalue, string itemdelimiter)
		{
			LoadArrayFromKeyValue(list, delimitedvalue, null, null, itemdelimiter);
		}
		
		/// <summary>
		/// 
		/// This will get the value after a specified delimiter.
		/// 
		/// </summary>
		/// <param name="rec">System.String</param>
		/// <param name="delimiter">System.String</param>
		/// <returns>System.String</returns>
		public static string GetValueAfterDelimiter(string rec, string delimiter)
		{
			string value = string.Empty;
			int start = rec.IndexOf(delimiter);
			if (start < 0)
				return value;

			value = rec.Substring(start + delimiter.Length);
			value = value.Trim();
			if (value == null)
				value = string.Empty;

			return value;			
		}
	}
}
