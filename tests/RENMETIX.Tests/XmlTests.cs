/*
 * Round-trips a small object graph through the serializer helper in its document, binary and
 * text-string formats, with the IC3XmlSerializer hooks logging when they are called. It also
 * checks the XML utility's case-insensitive node lookups and its escaping. Drawing holds a
 * base-typed field filled with a derived Circle, which the XML format writes only when the extra
 * type is passed.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using RENMETIX.Common.Xml;
using Xunit;

namespace RENMETIX.Tests
{
	[Serializable]
	public class Shape
	{
		public string Name = string.Empty;
	}

	[Serializable]
	public class Circle : Shape
	{
		public int Radius;
	}

	[Serializable]
	public class Drawing : IC3XmlSerializer
	{
		public string Title = string.Empty;
		public Shape Main;
		/// <summary>
		/// Left out of both XML and binary output, so a loaded object starts with empty events and
		/// logs only the hooks called while loading.
		/// </summary>
		[NonSerialized, XmlIgnore] public string Events = string.Empty;

		/// <summary>
		/// Upper-casing here changes the object before it is written, so the loaded title is
		/// "PLAN", and the original object is changed too.
		/// </summary>
		public void BeforeSerialization() { Events += "before;"; Title = Title.ToUpperInvariant(); }
		public void AfterDeserialization(C3XmlDeserializeEventArgs e) { Events += "after;"; }
		public void OnDeserializeUnknownAttribute(XmlAttributeEventArgs e) {}
		public void OnDeserializeUnknownElement(XmlElementEventArgs e) { Events += "unknown " + e.Element.Name + ";"; }
		public void OnDeserializeUnknownNode(XmlNodeEventArgs e) {}
		public void OnDeserializeUnreferencedObject(UnreferencedObjectEventArgs e) {}
	}

	public class XmlTests
	{
		private static string TempFile() { return Path.Combine(Path.GetTempPath(), "RENMETIX.Tests." + Guid.NewGuid().ToString("N")); }

		[Fact]
		public void SavesAndLoadsInEachFormatCallingTheObjectBeforeAndAfter()
		{
			Drawing drawing = new Drawing { Title = "plan", Main = new Circle { Name = "c", Radius = 4 } };
			string path = TempFile();
			// XmlSerializer needs Circle listed to handle the derived object stored in the Shape
			// field.
			C3XmlSerializer<Drawing>.Save(drawing, path, new Type[] { typeof(Circle) });
			Assert.Equal("before;", drawing.Events);
			Drawing loaded = C3XmlSerializer<Drawing>.Load(path, new Type[] { typeof(Circle) });
			Assert.Equal("PLAN", loaded.Title);
			Assert.Equal(4, ((Circle)loaded.Main).Radius);
			Assert.Equal("after;", loaded.Events);

			// The binary format relies on the [Serializable] attributes and is given no extra type
			// list.
			C3XmlSerializer<Drawing>.Save(drawing, path, SerializedFormat.Binary);
			Assert.Equal(4, ((Circle)C3XmlSerializer<Drawing>.Load(path, SerializedFormat.Binary).Main).Radius);

			string xml = C3XmlSerializer<Shape>.ToXml(new Shape { Name = "s" });
			// No XML declaration or namespace attributes are written.
			Assert.Equal("<Shape><Name>s</Name></Shape>", xml);
			Assert.Equal("s", C3XmlSerializer<Shape>.Load(xml, SerializedFormat.TextString).Name);
			// The text-string format can be loaded from but not saved to a path.
			Assert.Throws<NotSupportedException>(() => C3XmlSerializer<Shape>.Save(new Shape(), path, SerializedFormat.TextString));
		}

		[Fact]
		public void UnknownElementsAreHandedToTheObject()
		{
			string path = TempFile();
			File.WriteAllText(path, "<Drawing><Title>t</Title><Colour>red</Colour></Drawing>");
			Drawing loaded = C3XmlSerializer<Drawing>.Load(path, SerializedFormat.Document);
			// The unknown Colour element reaches the object's handler during loading, before
			// AfterDeserialization runs.
			Assert.Equal("unknown Colour;after;", loaded.Events);
		}

		[Fact]
		public void UtilityReadsNodesAndEscapesText()
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml("<root id=\"7\"><Child>text</Child></root>");
			// Attribute and element lookups ignore case: "ID" finds id and "CHILD" finds Child,
			// which keeps the document's own spelling.
			Assert.Equal("7", C3XmlUtility.GetAttributeValue(document.DocumentElement, "ID"));
			Assert.Equal("text", C3XmlUtility.GetElementValue(document.DocumentElement, "child"));
			Assert.Equal("Child", C3XmlUtility.GetElementNode(document.DocumentElement, "CHILD").Name);
			// A null node gives an empty string.
			Assert.Equal(string.Empty, C3XmlUtility.GetElementValue(null, "child"));
			XmlReader reader = XmlReader.Create(new StringReader("<root id=\"7\"/>"));
			// The reader overload reads the element the reader is on, so one Read first moves it
			// onto root.
			reader.Read();
			Assert.Equal("7", C3XmlUtility.GetAttributeValue(reader, "id"));

			string escaped = C3XmlUtility.Escape("a<b & \"c\"\r\n");
			// Escape turns CRLF into a single LF and quotes into &quot;; UnEscape restores
			// everything but the dropped carriage return.
			Assert.Equal("a&lt;b &amp; &quot;c&quot;\n", escaped);
			Assert.Equal("a<b & \"c\"\n", C3XmlUtility.UnEscape(escaped));
			// Both the CRLF pair and the lone LF become one space each: "a\r\nb\n" gives "a b ".
			Assert.Equal("a b ", C3XmlUtility.ReplaceCRLF("a\r\nb\n", " "));
		}
	}
}
