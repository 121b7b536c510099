/*
 * Reads attribute and child element values from XML nodes and readers, and escapes, unescapes or
 * replaces line breaks in plain strings. Name lookups ignore case and return the first match; a
 * null node or reader yields an empty string, or null from GetElementNode.
 */
using System;
using System.Xml;

namespace RENMETIX.Common.Xml
{
	/// <summary>
	/// Summary description for C3XmlUtility.
	/// </summary>
	public class C3XmlUtility
	{
		public static string GetAttributeValue(XmlNode node, string name)
		{
			if (node == null)
				return string.Empty;

			foreach (XmlNode childnode in node.Attributes)
			{
				if (string.Compare(childnode.Name, name, true) == 0)
				{
					return childnode.Value;
				}
			}

			return string.Empty;
		}

		public static string GetAttributeValue(XmlReader reader, string name)
		{
			int i;
			if (reader == null)
				return string.Empty;

			if (!reader.HasAttributes)
				return string.Empty;
	
			// The reader is moved onto each attribute in turn, so it is left on the matching
			// attribute, or on the last one when none match.
			for (i=0; i< reader.AttributeCount; i++)
			{
				reader.MoveToAttribute(i);
				if (string.Compare(reader.Name, name, true) == 0)
				{
					return reader.Value;
				}
			}

			return string.Empty;
		}
		
		public static string GetElementValue(XmlNode node, string name)
		{
			if (node == null)
				return string.Empty;

			if(node.HasChildNodes)
			{
				// Only direct children are checked; deeper descendants with the same name are not
				// found.
				foreach (XmlNode childnode in node.ChildNodes)
				{
					if (string.Compare(childnode.Name, name, true) == 0)
					{
						return childnode.InnerText;
					}
				}
			}

			return string.Empty;
		}

		public static XmlNode GetElementNode(XmlNode node, string name)
		{
			if (node == null)
				return null;

			if(node.HasChildNodes)
			{
				foreach (XmlNode childnode in node.ChildNodes)
				{
					if (string.Compare(childnode.Name, name, true) == 0)
					{
						return childnode;
					}
				}
			}
			return null;
				
		}

		public static string Escape(string s)
		{
			string value = s;

			if (!string.IsNullOrEmpty(value))
			{
				// The ampersand goes first so the entities added by the next lines are not escaped
				// again; "<" becomes "&lt;", not "&amp;lt;".
				value = value.Replace("&", "&amp;");
				value = value.Replace("<","&lt;");
				value = value.Replace(">","&gt;");
				value = value.Replace("\"","&quot;");
				value = value.Replace("'","&apos;");
				// Folds CRLF to a single LF, which UnEscape does not undo.
				value = value.Replace("\r\n", "\n");
			}

			return value;
		}

		public static string UnEscape(string s)
		{
			string value = s;

			if (!string.IsNullOrEmpty(value))
			{
				value = value.Replace("&lt;","<");
				value = value.Replace("&gt;",">");
				value = value.Replace("&quot;","\"");
				value = value.Replace("&apos;","'");
				// The ampersand is restored last, so "&amp;lt;" comes back as the text "&lt;"
				// rather than "<".
				value = value.Replace("&amp;","&");
			}

			return value;
		}

		public static string ReplaceCRLF(string s, string replaceCharacter)
		{
			string value = s;

			if (replaceCharacter == null)
				replaceCharacter = string.Empty;

			if (!string.IsNullOrEmpty(value))
			{
				// The pair is replaced before the lone characters so it yields one replacement:
				// "a\r\nb" with "|" gives "a|b", not "a||b".
				value = value.Replace("\r\n",replaceCharacter);
				value = value.Replace("\n",replaceCharacter);
				value = value.Replace("\r",replaceCharacter);
			}

			return value;
		}
	}
}
