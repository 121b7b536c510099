/*
 * Reads a text file and turns it into a sorted collection of key/value C3EnumObject items.
 * GetFileContent returns the whole file as text, or an empty string when the path is null, empty
 * or missing. GetTemplateDataSource calls it, splits the text into records on one delimiter, then
 * splits each record into key and value on another. It then sorts the collection ascending by
 * Text. Any exception leaves a single error entry in place of the results.
 */
using System;
using System.IO;
using RENMETIX.Common.Collections;

namespace RENMETIX.Common
{
	/// <summary>
	/// C3IO - generic class abstracting possible common I/O operations.
	/// </summary>
	public class C3IO
	{
		public static string GetFileContent(string filepath)
		{ // GetFileContent (Method)...		
			StreamReader sreader=null;

			try
			{ // try...				
				// A null path is treated as empty, so the length check returns an empty string
				// instead of throwing.
				if(filepath==null) { filepath=string.Empty; }
				if(filepath.Length==0) { return string.Empty; }  
			
				// if file doesnt exists, then return empty
				if(!File.Exists(filepath)) 
				{ 
					return string.Empty; 
				}

				//open the file
				sreader =new StreamReader(filepath);
				string s = sreader.ReadToEnd();
				// NUL characters become spaces, so "a\0b" is returned as "a b".
				s = s.Replace("\0", " ");
				return s;
			} // try...
			finally
			{ // finally...
				// This runs on every exit. On the early returns the reader was never opened, so
				// nothing is closed.
				if(sreader!=null)
				{ // if...
					sreader.Close();
					sreader.Dispose();					
				} // if...
			} // finally...
		} // GetFileContent (Method)...


		public static C3EnumObjectCollection GetTemplateDataSource(string templatefilepath, string recorddelimiter, string keyvaluedelimiter) 
		{ // GetTemplateDataSource (Method)...
			C3EnumObjectCollection coll = new C3EnumObjectCollection();
			string key;
			string value;
			string alltext;
			string[] recordsarray;
			string[] dataarray;

			try
			{ // try....
				alltext = C3IO.GetFileContent(templatefilepath);

				// Empty records are dropped, so "A=1;;B=2" split on ";" gives two records, not
				// three.
				recordsarray = alltext.Split(new string[1]{recorddelimiter},StringSplitOptions.RemoveEmptyEntries);
				if(recordsarray == null) { return coll; }

				foreach(string currentrecord in recordsarray)
				{ // foreach...
					// Empty parts are dropped too, so the record "=x" gives just ["x"]. Its key
					// and value then both become "x".
					dataarray = currentrecord.Split(new string[1]{keyvaluedelimiter},StringSplitOptions.RemoveEmptyEntries);

					if(dataarray != null && dataarray.Length > 0)
					{ // if...
						// Trailing whitespace is trimmed, and CR and LF are removed anywhere in
						// the key. A record "\r\nA" left by a line break therefore gives key "A".
						key = dataarray[0].TrimEnd();
						key = key.Replace("\r", string.Empty);
						key = key.Replace("\n", string.Empty);

						// The second part is used only when there are exactly two. For "a=b=c" the
						// three parts make the value fall back to the key "a".
						value = (dataarray.Length == 2 ? dataarray[1].TrimEnd() : key);
						// Leading CR and LF are stripped one at a time, so "\r\n\r\nX" becomes
						// "X". Leading spaces and tabs stay.
						while(true)
						{ // while...
							if(value.StartsWith("\r"))
							{ 
								value = value.Substring(1); 
							}
							else if(value.StartsWith("\n"))
							{ 
								value = value.Substring(1); 
							}
							else
							{ 
								break; 
							}
						} // while...
						
						coll.Add(new C3EnumObject(key, value));
					} // if...
				} // foreach...

				coll.Sort("Text", SortOrders.Ascending);
			} // try...
			catch(Exception ex)
			{ // catch...
				// Partial results are discarded. Callers always get a collection back and must
				// look for this entry rather than catch an exception.
				coll.Clear();
				coll.Add(new C3EnumObject("Templates file error.", ex.Message));
			} // catch...

			return coll;
		} // GetTemplateDataSource
	} // C3IO (class definition)...
} // RENMETIX.Common...
