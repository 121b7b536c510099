/*
 * Checks smaller library parts: formatted type converters that take a format string from the
 * property they serve, resources read from assemblies, C3Exception formatting, image and colour
 * conversion, assembly lookups and thread sleeps. PropertyContext provides a property descriptor,
 * as a property grid would, so the converters can find the attribute on the property.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using RENMETIX.Common;
using RENMETIX.Common.ComponentModel;
using RENMETIX.Common.Reflection;
using RENMETIX.Common.Threading;
using RENMETIX.MediaPortal.WTVOrganizer;
using Xunit;

namespace RENMETIX.Tests
{
	public class Counts
	{
		/// <summary>
		/// Small and Medium carry a format string. Large has none, so its converter uses plain
		/// number text.
		/// </summary>
		[TypeConverter(typeof(Int16FormattedConverter)), FormattedConverterFormatString("000")] public short Small { get; set; }
		[TypeConverter(typeof(Int32FormattedConverter)), FormattedConverterFormatString("N0")] public int Medium { get; set; }
		[TypeConverter(typeof(Int64FormattedConverter))] public long Large { get; set; }
	}

	/// <summary>What a property grid hands a converter: the object and the property.</summary>
	public class PropertyContext : ITypeDescriptorContext
	{
		/// <summary>
		/// The named property's descriptor is looked up on the instance, and its Converter is the
		/// one set by the TypeConverter attribute.
		/// </summary>
		public PropertyContext(object instance, string property) { Instance = instance; PropertyDescriptor = TypeDescriptor.GetProperties(instance)[property]; }
		public object Instance { get; private set; }
		public PropertyDescriptor PropertyDescriptor { get; private set; }
		public IContainer Container { get { return null; } }
		public void OnComponentChanged() {}
		public bool OnComponentChanging() { return true; }
		public object GetService(Type serviceType) { return null; }
	}

	public class LibraryTests
	{
		[Fact]
		public void FormattedConvertersUseTheFormatOfTheProperty()
		{
			Counts counts = new Counts();
			PropertyContext medium = new PropertyContext(counts, "Medium");
			// With format N0 and the invariant culture, 1234 prints as 1,234, and parsing "1,234"
			// gives back 1234.
			Assert.Equal("1,234", medium.PropertyDescriptor.Converter.ConvertTo(medium, CultureInfo.InvariantCulture, 1234, typeof(string)));
			Assert.Equal(1234, medium.PropertyDescriptor.Converter.ConvertFrom(medium, CultureInfo.InvariantCulture, "1,234"));
			PropertyContext small = new PropertyContext(counts, "Small");
			Assert.Equal("007", small.PropertyDescriptor.Converter.ConvertTo(small, CultureInfo.InvariantCulture, (short)7, typeof(string)));
			PropertyContext large = new PropertyContext(counts, "Large");
			// Without a format attribute, 1234567 prints with no separators, but the grouped text
			// still parses back.
			Assert.Equal("1234567", large.PropertyDescriptor.Converter.ConvertTo(large, CultureInfo.InvariantCulture, 1234567L, typeof(string)));
			Assert.Equal(1234567L, large.PropertyDescriptor.Converter.ConvertFrom(large, CultureInfo.InvariantCulture, "1,234,567"));
			// A null context gives the converter no property to read a format from, so the plain
			// text 1234 comes out.
			Assert.Equal("1234", medium.PropertyDescriptor.Converter.ConvertTo(null, CultureInfo.InvariantCulture, 1234, typeof(string)));
		}

		[Fact]
		public void ResourcesOfAnAssemblyAndMessagesWithValues()
		{
			Bitmap save = C3Resources.LoadBitmapResource(typeof(WTVOrganizerPlugIn), "RENMETIX.MediaPortal.WTVOrganizer.Properties.Resources", "Save16");
			Assert.Equal(new Size(16, 16), save.Size);
			Assert.Equal("Hello from a resource.", C3Resources.LoadStringResource(typeof(LibraryTests), "RENMETIX.Tests.Greeting.txt"));
			// A missing text resource yields the empty string, not an exception.
			Assert.Equal(string.Empty, C3Resources.LoadStringResource(typeof(LibraryTests), "RENMETIX.Tests.Missing.txt"));
			Assert.Equal(16, C3Resources.LoadIconStream(typeof(LibraryTests), "RENMETIX.Tests.Red.ico").Width);
			// Greeting.txt holds "Hello from a resource.", 22 characters, and its stream is 22
			// bytes long.
			Assert.Equal(22, C3Resources.LoadResourceStream(typeof(LibraryTests), "RENMETIX.Tests.Greeting.txt").Length);

			ResourceManager messages = new ResourceManager("RENMETIX.Common.Resources.Messages", typeof(C3Exception).Assembly);
			// Message 8006 takes its two placeholders from the values in order; an unknown id
			// returns text starting with "Resource not found!".
			Assert.Equal("Error setting the registry value Width in section Window.", C3Resources.ReadString(messages, 8006, "Width", "Window"));
			Assert.StartsWith("Resource not found!", C3Resources.ReadString(messages, 99999));
		}

		[Fact]
		public void ExceptionFormatsCodesReasonAndData()
		{
			C3Exception exception = new C3Exception(8012, "disk full");
			exception.ReturnCode = "8";
			exception.ReasonCode = null;
			exception.InformationalMessage = "retry later";
			exception.Data["Path"] = "/tmp/x";
			Assert.Equal("8012", exception.MessageID);
			// A null ReasonCode prints empty, and each Data entry gets its own line after the
			// "More Data" header.
			Assert.Equal("Unhandled exception: disk full\nReturn Code = 8\nReason Code = \n\nInformational Message = retry later\n\nMore Data relating to this Exception:\n\nPath = /tmp/x\n", exception.FormattedMessage);
			exception.AppendMessage(" (again)");
			Assert.Equal("Unhandled exception: disk full (again)", exception.Message);
			// With no Data entries the formatted message ends at the informational line, and the
			// codes default to 0.
			Assert.Equal("plain\nReturn Code = 0\nReason Code = 0\n\nInformational Message = ", new C3Exception("plain").FormattedMessage);
		}

		[Fact]
		public void ImagesColoursAssembliesAndSleeps()
		{
			Bitmap bitmap = new Bitmap(3, 2);
			byte[] gif = C3ImageConverter.ImageToByteArray(bitmap);
			// ImageToByteArray writes GIF data, whose first three bytes read GIF.
			Assert.Equal("GIF", System.Text.Encoding.ASCII.GetString(gif, 0, 3));
			Assert.Equal(new Size(3, 2), new C3ImageConverter().byteArrayToImage(gif).Size);
			Assert.Equal("#FF0000", C3ImageConverter.ConvertColorNameToHex("Red"));
			Assert.Equal("#123456", C3ImageConverter.ConvertColorNameToHex("#123456"));
			// A name that is already hex text passes through, and an unknown name gives null.
			Assert.Null(C3ImageConverter.ConvertColorNameToHex("NoSuchColour"));

			// Looking up from C3Reflection's type gives the test assembly, the caller.
			Assert.Equal(typeof(LibraryTests).Assembly, C3Reflection.GetPreviousAssembly(typeof(C3Reflection), null));
			Assert.Equal("RENMETIX.Common", C3Reflection.GetAssemblyTitle(typeof(C3Reflection).Assembly));

			int loop = 0;
			C3Thread.LoopSleep(ref loop);
			// LoopSleep raises the counter only on a machine with more than one processor.
			Assert.Equal(Environment.ProcessorCount == 1 ? 0 : 1, loop);
			// A negative duration is accepted without throwing.
			C3Thread.Sleep(-5);
		}
	}
}
