/*
 * Checks the text helpers that cut values out of delimited key-value records, read whole files,
 * and build text/value lists from a file. Inputs are written inline or to a temporary file, and
 * the exact strings returned are compared.
 */
using System.Collections;
using System.IO;
using RENMETIX.Common;
using Xunit;

namespace RENMETIX.Tests
{
	public class ParsingTests
	{
		[Fact]
		public void ReadsKeyValueRecords()
		{
			string rec = "NAME=Smith;AGE=42;CITY=Leeds";
			Assert.Equal("42", C3Parsing.GetKeyValue(rec, "AGE=", ";"));
			Assert.Equal("Leeds", C3Parsing.GetKeyValue(rec, "CITY=", ";"));
			Assert.Equal(string.Empty, C3Parsing.GetKeyValue(rec, "ZIP=", ";"));
			// An integer in place of a delimiter takes that many characters after the key, so 3
			// gives the first three letters of the value.
			Assert.Equal("Smi", C3Parsing.GetKeyValue(rec, "NAME=", 3));
			Assert.Equal("Smith", C3Parsing.GetKeyValue(rec, "NAME=", new string[] { "|", ";" }));
			// With several delimiters, the value ends at whichever comes first, here the semicolon
			// before the pipe.
			Assert.Equal("Smith", C3Parsing.GetKeyValue("NAME=Smith;AGE=42|CITY=Leeds", "NAME=", new string[] { "|", ";" }));
			Assert.Equal("Leeds", C3Parsing.GetValueAfterDelimiter("CITY: Leeds ", ":"));

			string source = rec;
			// With removal on, the key, its value and the following delimiter are cut from the
			// string. The last pair has no trailing delimiter, so only it goes and the earlier
			// semicolon stays.
			Assert.Equal("42", C3Parsing.GetKeyValue(ref source, "AGE=", ";", true));
			Assert.Equal("NAME=Smith;CITY=Leeds", source);
			Assert.Equal("Leeds", C3Parsing.GetKeyValue(ref source, "CITY=", ";", true));
			Assert.Equal("NAME=Smith;", source);

			ArrayList list = new ArrayList();
			// The empty item between two commas is dropped, giving three items, not four.
			C3Parsing.LoadArrayFromKeyValue(list, "LIST=[a,b,,c]", "LIST=[", "]", ",");
			Assert.Equal(new object[] { "a", "b", "c" }, list.ToArray());
			list.Clear();
			C3Parsing.LoadArrayFromValue(list, "10 Main Street, Leeds", ", ");
			Assert.Equal(new object[] { "10 Main Street", "Leeds" }, list.ToArray());
		}

		[Fact]
		public void ReadsFilesAndTemplateDataSources()
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, "zeta=last|alpha=first\0|beta");
			// A NUL character in the file comes back as a space.
			Assert.Equal("zeta=last|alpha=first |beta", C3IO.GetFileContent(path));
			Assert.Equal(string.Empty, C3IO.GetFileContent(path + ".missing"));

			// Entry 0 is "alpha" although "zeta" is written first. The entry without "=" gives
			// "beta" as its value, and "first " loses its trailing space.
			C3EnumObjectCollection templates = C3IO.GetTemplateDataSource(path, "|", "=");
			Assert.Equal(3, templates.Count);
			Assert.Equal("alpha", templates[0].Text);
			Assert.Equal("first", templates[0].Value);
			Assert.Equal("beta", templates[1].Value);
			Assert.Empty(C3IO.GetTemplateDataSource(path + ".missing", "|", "="));
		}
	}
}
