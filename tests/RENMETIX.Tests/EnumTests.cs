/*
 * Checks C3Enum: it turns enum member names into display names, fills a WinForms ComboBox with
 * them, parses names with a fallback value, and looks values up by display name. Colours is the
 * sample enum these calls work on.
 */
using System.Windows.Forms;
using RENMETIX.Common;
using Xunit;

namespace RENMETIX.Tests
{
	public enum Colours
	{
		DarkRed = 1,
		LightBlue = 2,
		/// <summary>
		/// The digit in Green3 does not start a new word, so its display name stays Green3.
		/// </summary>
		Green3 = 3
	}

	public class EnumTests
	{
		[Fact]
		public void FriendlyNamesBindToAComboBoxAndFindTheirIndex()
		{
			Assert.Equal("Dark Red", C3Enum.GetFriendlyName("DarkRed"));
			Assert.Equal("Light_Blue", C3Enum.GetFriendlyName("LightBlue", "_"));
			Assert.Equal("Light Blue", C3Enum.GetFriendlyName(typeof(Colours), Colours.LightBlue));

			ComboBox combo = new ComboBox();
			// A ComboBox without a form has no BindingContext, and its Items would not fill from
			// the data source without one.
			combo.BindingContext = new BindingContext();
			C3Enum.DataBind(combo, typeof(Colours));
			Assert.Equal(3, combo.Items.Count);
			Assert.Equal("Dark Red", ((C3EnumObject)combo.Items[0]).Text);
			Assert.Equal(1, C3Enum.GetIndexByValue(combo, (int)Colours.LightBlue));
			Assert.Equal(-1, C3Enum.GetIndexByValue(combo, 9));
		}

		[Fact]
		public void ParsesSafelyAndFindsValuesByFriendlyName()
		{
			Assert.Equal(Colours.LightBlue, C3Enum.ParseSafely(typeof(Colours), "lightblue", "DarkRed", true));
			// With ignoreCase false, "lightblue" does not parse, so the fallback DarkRed is
			// returned; if the fallback does not parse either, the result is null.
			Assert.Equal(Colours.DarkRed, C3Enum.ParseSafely(typeof(Colours), "lightblue", "DarkRed", false));
			Assert.Equal(Colours.DarkRed, C3Enum.ParseSafely(typeof(Colours), null, "DarkRed", true));
			Assert.Null(C3Enum.ParseSafely(typeof(Colours), "Pink", "Purple", true));

			Assert.Equal(2, C3Enum.GetValueByFriendlyName(typeof(Colours), "Light Blue", -1));
			// This lookup is case-sensitive: lower-case "light blue" finds nothing and returns the
			// given default, -1.
			Assert.Equal(-1, C3Enum.GetValueByFriendlyName(typeof(Colours), "light blue", -1));

			C3EnumObjectCollection names = C3Enum.GetDataSource(typeof(Colours));
			Assert.Equal("Green3", names[2].Text);
			// The collection's Contains and Remove match display text without regard to case.
			Assert.True(names.Contains("darkred"));
			names.Remove("DARKRED");
			Assert.Equal(2, names.Count);
		}
	}
}
