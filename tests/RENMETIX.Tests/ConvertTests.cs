/*
 * Checks the C3Convert helpers for Julian dates, two-digit years, hexadecimal text, packed
 * decimals, character codes and number/date tests. Each test pairs normal inputs with edge cases:
 * null, empty, malformed or too-long input, and a culture that uses a comma as its decimal
 * separator. Text output is compared exactly, and failures are checked by exception type and
 * message.
 */
using System;
using RENMETIX.Common;
using Xunit;

namespace RENMETIX.Tests
{
	public class ConvertTests
	{
		[Fact]
		public void ConvertsJulianDatesHexPackedDecimalsAndText()
		{
			// The Julian form is a four-digit year followed by a three-digit day of the year; here
			// the day is 199 of 1996.
			Assert.Equal(new DateTime(1996, 7, 17), C3Convert.DateFromJulian("1996199"));
			Assert.Equal("1996199", C3Convert.JulianFromDateTime(new DateTime(1996, 7, 17)));
			// Each byte becomes two uppercase hex digits, e.g. 1 gives "01" and 10 gives "0A".
			Assert.Equal("012E417B2243434E57000A", C3Convert.Hex(new byte[] { 1, 46, 65, 123, 34, 67, 67, 78, 87, 0, 10 }));
			// The packed form is the digits without the decimal point plus a sign letter, D for
			// negative and C for positive. Reading it back needs the scale: 4 places restores
			// 10.1234.
			Assert.Equal("-101234D", C3Convert.ToPackedDecimal(-10.1234m));
			Assert.Equal(-10.1234m, C3Convert.FromPackedDecimal("-101234D", 4));
			Assert.Equal("A", C3Convert.Chr(65));
			Assert.Equal(128, C3Convert.Asc(C3Convert.Chr(128)));
			Assert.Equal("Hello Big World", C3Convert.ToTitleCase("hello big world"));
		}

		[Fact]
		public void JulianFormsWithTimesTwoDigitYearsAndFormatting()
		{
			// A two-digit year 96 reads as 1996. The time may follow as hhmmss, hhmm or hh:mm, and
			// the year and day may be split by a slash.
			Assert.Equal(new DateTime(1996, 8, 21, 5, 3, 34), C3Convert.DateFromJulian("96234 050334"));
			Assert.Equal(new DateTime(2024, 2, 1, 13, 45, 0), C3Convert.DateFromJulian("2024032 13:45"));
			Assert.Equal(new DateTime(2024, 2, 1, 13, 45, 10), C3Convert.DateFromJulian("2024/032 134510"));
			Assert.Equal(new DateTime(2010, 1, 2, 8, 30, 0), C3Convert.DateFromJulian("10002 0830"));
			Assert.Equal(DateTime.MinValue, C3Convert.DateFromJulian(null));
			// Three digits alone are a day of the current year, so "001" is its first day.
			Assert.Equal(DateTime.Today.AddDays(-DateTime.Today.DayOfYear + 1), C3Convert.DateFromJulian("001"));
			// Two-digit years split at 50/51: 51 maps to 1951 and 50 to 2050.
			Assert.Equal(new DateTime(1951, 1, 1), C3Convert.DateFromYY("51"));
			Assert.Equal(new DateTime(2050, 1, 1), C3Convert.DateFromYY("50"));
			Assert.Equal("1996/07/17", C3Convert.DateFormatJulianYYYYMMDD("1996199"));
			// Input that is not a valid Julian date comes back unchanged instead of throwing.
			Assert.Equal("199x", C3Convert.DateFormatJulianYYYYMMDD("199x"));
		}

		[Fact]
		public void InvalidJulianDatesAndYearsFailWithTheirMessages()
		{
			Assert.Equal("The input date 1234 is not a valid Julian date.", Assert.Throws<C3Exception>(() => C3Convert.DateFromJulian("1234")).Message);
			Assert.StartsWith("Method ", Assert.Throws<C3Exception>(() => C3Convert.DateFromJulian("19x6199")).Message);
			Assert.Throws<C3Exception>(() => C3Convert.DateFromYY("1"));
		}

		[Fact]
		public void HexTakesSignedNumbersAndNumericTextOnly()
		{
			Assert.Equal("FF", C3Convert.Hex((object)"255"));
			// Negative integers show their 32-bit two's complement, and 12.7 is rounded to 13
			// before conversion, giving D.
			Assert.Equal("FFFFFFFF", C3Convert.Hex(-1));
			Assert.Equal("0", C3Convert.Hex(0L));
			Assert.Equal("D", C3Convert.Hex(12.7));
			string refused = "The input value is not of a type that can be converted to hexadecimal.";
			Assert.Equal(refused, Assert.Throws<C3Exception>(() => C3Convert.Hex((object)"abc")).Message);
			// Only numeric text and signed numbers are taken; an unsigned int, non-numeric text
			// and null all get the same message.
			Assert.Equal(refused, Assert.Throws<C3Exception>(() => C3Convert.Hex(5u)).Message);
			Assert.Equal(refused, Assert.Throws<C3Exception>(() => C3Convert.Hex((object)null)).Message);
		}

		[Fact]
		public void PackedDecimalsKeepEighteenDigitsAndPadToPrecision()
		{
			Assert.Equal("12345C", C3Convert.ToPackedDecimal(123.45m));
			Assert.Equal(123456.54m, C3Convert.FromPackedDecimal("12345654", 2));
			// Without a sign letter the value is positive, and a lowercase c is accepted: 5 at
			// scale 3 is 0.005.
			Assert.Equal(0.005m, C3Convert.FromPackedDecimal("5c", 3));
			Assert.Equal(-1.5m, C3Convert.FromPackedDecimal("15D", 1));
			Assert.Equal(0m, C3Convert.FromPackedDecimal(string.Empty, 2));
			// Only 18 digits are kept, so the leading 1 of this 19-digit value is dropped.
			Assert.Equal("234567890123456789C", C3Convert.ToPackedDecimal(1234567890123456789m));
			Assert.Throws<C3Exception>(() => C3Convert.FromPackedDecimal("12", -1));

			// A culture whose decimal separator is a comma packs and reads the same digits.
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// The culture is swapped for one with a comma separator and restored in the finally,
			// so later tests run in the old culture.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				Assert.Equal("12345C", C3Convert.ToPackedDecimal(123.45m));
				Assert.Equal(123456.54m, C3Convert.FromPackedDecimal("12345654", 2));
			}
			finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
		}

		[Fact]
		public void NumbersDatesAndCharactersAreChecked()
		{
			Assert.True(C3Convert.IsNumeric("1,234.5"));
			Assert.False(C3Convert.IsNumeric("12a"));
			Assert.False(C3Convert.IsNumeric(null));
			Assert.True(C3Convert.IsDate("2024-02-01"));
			Assert.False(C3Convert.IsDate("not a date"));
			// Chr accepts codes up to 255 and Asc needs at least one character; both throw
			// ArgumentOutOfRangeException otherwise.
			Assert.Throws<ArgumentOutOfRangeException>(() => C3Convert.Chr(256));
			Assert.Throws<ArgumentOutOfRangeException>(() => C3Convert.Asc(string.Empty));
			Assert.Null(C3Convert.ToTitleCase(null));
		}
	}
}
