#pragma warning disable 1591

namespace RENMETIX.Common
{
	using System;
	using RENMETIX.Diagnostics;
	using RENMETIX.Diagnostics.SmartInspect;

	/// <summary>
    /// <para>Provides conversions that are unique to the RENMETIX environment.</para>
    /// </summary>
    /// <example> This example converts some values
    /// <code>
    /// <![CDATA[
    /// 
    /// using System;
    /// 
    /// namespace RENMETIX.Samples
    /// {
    ///     /// <summary>
    ///     /// Class Samples
    ///     /// </summary>
    ///     public class Samples
    ///     {
    ///         static void Main(string[] args)
    ///         {
    ///              DateTime DateVariable = C3Convert.DateFromJulian("1996199"); 
    ///              Console.WriteLine(DateVariable);
    ///              // Results: 7/17/1996 12:00 AM
    ///
    ///              DateVariable = C3Convert.DateFromJulian("96234 050334");
    ///              Console.WriteLine(DateVariable);
    ///              // Results: 8/21/1996 5:03:34 AM
    ///
    ///              DateVariable = C3Convert.DateFromJulian("199");
    ///              Console.WriteLine(DateVariable);
    ///              // Results: day 199 of the current year, or of the previous year
    ///              // if that day is more than 15 days after the current day of the year.
    ///         }
    ///     }
    /// }           
    /// 
    /// ]]>
    /// </code>
    /// </example>
	public class C3Convert
	{
		/// <summary>
		/// Values longer than this keep only their rightmost digits, both when packing and when
		/// unpacking.
		/// </summary>
		public const int PACKEDDECIMAL_MAXDIGITS = 18;		//Maximum Number of digits on a packed decimal
		/// <summary>
		/// Written with MM and dd, so day and month are always two digits, e.g. 1996/07/17.
		/// </summary>
		public const string YYYY_MM_DD = "yyyy/MM/dd";       //Standard Date Format

		/// <summary>
		/// Converts a julian date in the string format to a DateTime value.
		/// <para>Throws C3Exception on error.</para>
		/// </summary>
        /// <param name="julianDate">Julian date in yyyyddd, yyddd, ddd, yyddd hhmmss, 
		/// yyyyddd hhmm, yyyyddd hhmmss or yyddd hhmm format</param>
		/// <returns>Decoded date value. DateTime.MinValue if julianDate is empty.</returns>
		/// <remarks>
		/// <para>All dates are updated to reflect 4 digit year formats.</para>
		/// <para>Any period ('.') is removed from the input string.</para>
		/// <para>Any slash ('/') is removed from the input string.</para>
		/// <para>Any colon (':') is removed from the input string.</para>
		/// <para>Two digit years are assumed to be within the range stated below.</para>
		/// <para>If YY is greater than 50 then 19YY</para>
		/// <para>If YY is 50 or less then 20YY</para>
        /// <para>For "ddd" format, the current year is used unless the day of the year is more than
        /// 15 days after the current day of the year; then the previous year is used.</para>
		/// </remarks>
        /// <example> This example converts some JULIAN values
        /// <code>
        /// <![CDATA[
        /// 
        /// using System;
        /// 
        /// namespace RENMETIX.Samples
        /// {
        ///     /// <summary>
        ///     /// Class Samples
        ///     /// </summary>
        ///     public class Samples
        ///     {
        ///         static void Main(string[] args)
        ///         {
        ///              DateTime DateVariable = C3Convert.DateFromJulian("1996199"); 
        ///              Console.WriteLine(DateVariable);
        ///              // Results: 7/17/1996 12:00 AM
        ///
        ///              DateVariable = C3Convert.DateFromJulian("96234 050334");
        ///              Console.WriteLine(DateVariable);
        ///              // Results: 8/21/1996 5:03:34 AM
        ///
        ///              DateVariable = C3Convert.DateFromJulian("199");
        ///              Console.WriteLine(DateVariable);
        ///              // Results: day 199 of the current year, or of the previous year
        ///              // if that day is more than 15 days after the current day of the year.
        ///         }
        ///     }
        /// }           
        /// 
        /// ]]>
        /// </code>
        /// </example>
		public static System.DateTime DateFromJulian(string julianDate) 
		{
			int yr;
			string  tempDate = string.Empty;
			DateTime returnDate;
			int tmpday;
			TimeSpan diff;
			C3Exception eh;

			try
			{
			    // Null is treated like an empty string, so both return DateTime.MinValue instead
			    // of throwing.
			    if (julianDate == null) julianDate = string.Empty;

				if (julianDate.Length == 0) 
					return DateTime.MinValue;

				// Separators are removed before the length checks, so "1996/199" becomes "1996199"
				// and is read as yyyyddd.
				tempDate = julianDate;
				tempDate = tempDate.Replace("/", string.Empty);
				tempDate = tempDate.Replace(".", string.Empty);
				tempDate = tempDate.Replace(":", string.Empty);

				// Runs of spaces are collapsed to one, so "96234  050334" still has length 12 with
				// the space at index 5; the format is chosen only by length and space position.
				do
				{
					tempDate = tempDate.Replace("  ", " ");
				} while (tempDate.IndexOf("  ") > -1);

				// yyyyddd. "1/1/" plus a four digit year reads the same whether the current
				// culture puts month or day first, so the parse does not depend on locale.
				if (tempDate.Length == 7) 
				{
					returnDate = Convert.ToDateTime("1/1/" + tempDate.Substring(0, 4));
					// Day numbers are 1-based, hence the minus one: day 199 of 1996 is January 1
					// plus 198 days, which is July 17. A day past the end of the year rolls into
					// the next year rather than failing.
					returnDate = returnDate.AddDays(Convert.ToInt32(tempDate.Substring(4, 3)) - 1);
					return returnDate;
				}

				// yyddd; the century comes from DateFromYY, so 96 means 1996 and 50 means 2050.
				if (tempDate.Length == 5) 
				{
					returnDate = DateFromYY(tempDate.Substring(0, 2));
					returnDate = returnDate.AddDays(Convert.ToInt32(tempDate.Substring(2, 3)) - 1);
					return returnDate;
				}
                
                //3 digit ddd format

				if (tempDate.Length == 3) 
				{
					// ddd alone has no year, so the current year is assumed unless the day lies
					// too far ahead.
					yr = DateTime.Now.Year;				
					tmpday = Convert.ToInt32(tempDate);

					// diff.Days is the zero-based day of the current year; on January 10 it is 9.
					diff = DateTime.Now.Subtract(Convert.ToDateTime("1/1/" + DateTime.Now.Year));

					// With diff.Days at 9, any day above 24 is taken from the previous year, so
					// "199" read on January 10 gives July of last year.
					if (tmpday > diff.Days + 15)  
					{
						yr = DateTime.Now.Year - 1; 
					}

					returnDate = Convert.ToDateTime("1/1/" + yr.ToString("0000"));
					returnDate = returnDate.AddDays(Convert.ToInt32(tempDate) - 1);
					return returnDate;
				}
				
				// Length 12 with the space at index 5 is yyddd hhmmss; the next check takes the
				// space at index 7 as yyyyddd hhmm.
				if (tempDate.Length == 12 && tempDate.Substring(5, 1) == " ") 
				{
					returnDate = DateFromYY(tempDate.Substring(0, 2));
					returnDate = returnDate.AddDays(Convert.ToInt32(tempDate.Substring(2, 3)) - 1);
					returnDate = returnDate.AddHours(Convert.ToInt64(tempDate.Substring(6, 2)));
					returnDate = returnDate.AddMinutes(Convert.ToInt64(tempDate.Substring(8, 2)));
					returnDate = returnDate.AddSeconds(Convert.ToInt64(tempDate.Substring(10, 2)));
					return returnDate;
				}

				// yyyyddd hhmm: hours start after the space at index 7.
				if (tempDate.Length == 12 && tempDate.Substring(7, 1) == " ") 
				{
					returnDate = Convert.ToDateTime("1/1/" + tempDate.Substring(0, 4));
					returnDate = returnDate.AddDays(Convert.ToInt32(tempDate.Substring(4, 3)) - 1);
					returnDate = returnDate.AddHours(Convert.ToInt64(tempDate.Substring(8, 2)));
					returnDate = returnDate.AddMinutes(Convert.ToInt64(tempDate.Substring(10, 2)));
					return returnDate;
				}
				
				// Length 14 is yyyyddd hhmmss; the character at index 7 is skipped without being
				// checked.
				if (tempDate.Length == 14)  
				{
					returnDate = Convert.ToDateTime("1/1/" + tempDate.Substring(0, 4));
					returnDate = returnDate.AddDays(Convert.ToInt32(tempDate.Substring(4, 3)) - 1);
					returnDate = returnDate.AddHours(Convert.ToInt64(tempDate.Substring(8, 2)));
					returnDate = returnDate.AddMinutes(Convert.ToInt64(tempDate.Substring(10, 2)));
					returnDate = returnDate.AddSeconds(Convert.ToInt64(tempDate.Substring(12, 2)));
					return returnDate;
				}

				// Length 10 is yyddd hhmm; index 5 is skipped without being checked.
				if (tempDate.Length == 10) 
				{
					returnDate = DateFromYY(tempDate.Substring(0, 2));
					returnDate = returnDate.AddDays(Convert.ToInt32(tempDate.Substring(2, 3)) - 1);
					returnDate = returnDate.AddHours(Convert.ToInt64(tempDate.Substring(6, 2)));
					returnDate = returnDate.AddMinutes(Convert.ToInt64(tempDate.Substring(8, 2)));					
					return returnDate;
				}

				// Any other length after cleanup is rejected with the input as first given, not
				// the cleaned text.
				eh = new C3Exception(Msgs.ERROR_INVALID_INPUT_DATE,
					julianDate);
				throw eh;
			}
			catch (C3Exception)
			{
				// The invalid-date exception is rethrown as it is, so it is not wrapped a second
				// time as a generic method error.
				throw;
			}
			catch (Exception ex)
			{
				// Parse and range errors from Convert or AddDays arrive here and are logged and
				// rethrown as C3Exception; callers only ever see C3Exception.
				eh = new C3Exception(ErrorCodes.API_ERROR_METHOD,
					C3Trace.CurrentMethodNameClass,
					ex.Message);

				C3Trace.Trace.LogException(eh);
				throw eh;
			}
		}

		/// <summary>
		/// Converts a julian date in the string format to a string formatted as "yyyy/MM/dd".
        /// <para>Returns <paramref name="DateIn"/> unchanged if it is not a valid julian date.</para>
		/// </summary>
		/// <param name="DateIn">Julian date in yyyyddd, yyddd, ddd, yyddd hhmmss, 
		/// yyyyddd hhmm, yyyyddd hhmmss or yyddd hhmm format</param>
		/// <returns>Result Date in yyyy/MM/dd. String.Empty if input date <paramref name="DateIn"/> is empty.</returns>
		/// <remarks>
		/// <para>All dates are updated to reflect 4 digit year formats.</para>
		/// <para>Any period ('.') is removed from the input string.</para>
		/// <para>Any slash ('/') is removed from the input string.</para>
		/// <para>Any colon (':') is removed from the input string.</para>
		/// <para>Two digit years are assumed to be within the range stated below.</para>
		/// <para>If YY is greater than 50 then 19YY</para>
		/// <para>If YY is 50 or less then 20YY</para>
        /// <para>For "ddd" format, the current year is used unless the day of the year is more than
        /// 15 days after the current day of the year; then the previous year is used.</para>
		/// </remarks>
        /// <example> This example converts some JULIAN values
        /// <code>
        /// <![CDATA[
        /// 
        /// using System;
        /// 
        /// namespace RENMETIX.Samples
        /// {
        ///     /// <summary>
        ///     /// Class Samples
        ///     /// </summary>
        ///     public class Samples
        ///     {
        ///         static void Main(string[] args)
        ///         {
        ///              string DateVariable = C3Convert.DateFormatJulianYYYYMMDD("1996199"); 
        ///              Console.WriteLine(DateVariable);
        ///              // Results: 1996/07/17
        ///
        ///              DateVariable = C3Convert.DateFormatJulianYYYYMMDD("96234 050334");
        ///              Console.WriteLine(DateVariable);
        ///              // Results: 1996/08/21
        ///
        ///              DateVariable = C3Convert.DateFormatJulianYYYYMMDD("199");
        ///              Console.WriteLine(DateVariable);
        ///              // Results: day 199 of the current year, or of the previous year
        ///              // if that day is more than 15 days after the current day of the year.
        ///         }
        ///     }
        /// }           
        /// 
        /// ]]>
        /// </code>
        /// </example>
		public static string DateFormatJulianYYYYMMDD(string DateIn)
		{
			System.DateTime date;
			C3Exception eh;

			try 
			{
				// Every failure inside DateFromJulian surfaces as C3Exception, so the catch below
				// returns DateIn unchanged for any input that cannot be parsed.
				date = DateFromJulian(DateIn);

				// MinValue means the input was empty or null, and maps to an empty string.
				if (date == System.DateTime.MinValue) return string.Empty;

				return date.ToString(YYYY_MM_DD);

			}
			catch (C3Exception ex)
			{
				C3Trace.Trace.LogException(ex);
				// The error is logged, not thrown; callers must compare the result with the input
				// to detect failure.
				return DateIn;
			}
			catch (Exception ex)
			{
				eh = new C3Exception(ErrorCodes.API_ERROR_METHOD,
					C3Trace.CurrentMethodNameClass,
					ex.Message);
				C3Trace.Trace.LogException(eh);
				throw eh;
			}
		}

		/// <summary>
		/// Converts a YY year to the YYYY value
		/// </summary>
		/// <param name="inyear"></param>
		/// <returns></returns>
		/// <remarks>
		/// <para>Years from 51-99 are coverted to a 19YY year value</para>
		/// <para>Years from 00-50 are converted to a 20YY year value </para>
		/// </remarks>
		public static System.DateTime DateFromYY(string inyear)
		{
			int year;
            C3Exception eh;
		    
            try
			{
				// Only the first two characters are used, so "96234" gives 96. A shorter string
				// throws and is wrapped below.
				year = Convert.ToInt32(inyear.Substring(0, 2));

				// The order of these two checks matters: after 1900 is added the value is above
				// 50, so the second check cannot add 2000 again. 51 gives 1951 and 50 gives 2050.
				if (year > 50) year += 1900;
				
				if (year <= 50) year += 2000;

				return Convert.ToDateTime("1/1/" + year.ToString("0000"));
							
			}
			catch (Exception ex)
			{
				eh = new C3Exception(ErrorCodes.API_ERROR_METHOD,
					C3Trace.CurrentMethodNameClass,
					ex.Message);
				C3Trace.Trace.LogException(eh);
				throw eh;
			}

		}

		/// <summary>
		/// <para>Converts a <paramref name="bytes"/> to the Hexadecimal string equivalent.</para>
		/// </summary>
		/// <param name="bytes">Bytes to convert to Hexidecimal</param>
		/// <returns>Hexadecimal string value of the byte array</returns>
		/// <example> This example converts some values to hex
		/// <code>
		/// <![CDATA[
		/// 
		/// using System;
		/// 
		/// namespace RENMETIX.Samples
		/// {
		///     /// <summary>
		///     /// Class Samples
		///     /// </summary>
		///     public class Samples
		///     {
		///         static void Main(string[] args)
		///         {
        ///             byte[] buffer = new byte[] {1,46,65,123,34,67,67,78,87,0,10};
        ///
        ///             string DateVariable = C3Convert.Hex(buffer);
        ///             Console.WriteLine(DateVariable);
        ///             // Results: 012E417B2243434E57000A 
        ///         }
		///     }
		/// }			
		/// 
		/// ]]>
		/// </code>
		/// </example>
		public static string Hex(byte[] bytes)
		{
			string chh = string.Empty;
			string hex = string.Empty;
			// A null array throws NullReferenceException here, and an empty array returns an empty
			// string.
			foreach (byte bte in bytes)
			{
				// Hex(object) gives one digit for values below 16; padding with "00" and keeping
				// the last two makes every byte two characters, e.g. 10 becomes "A", then "00A",
				// then "0A".
				hex = "00" + Hex(bte);
				chh = chh + hex.Substring(hex.Length - 2, 2);
			}
			return chh;
		}

		/// <summary>
		/// <para>Converts a decimal <paramref name="value"/> to the Hexadecimal string equivalent.</para>
		/// </summary>
		/// <param name="value">decimal or string value to convert to Hexidecimal</param>
		/// <returns>Hexadecimal string value of the decimal number</returns>
		/// <remarks>
		/// throws C3Exception on error
		/// </remarks>
		/// <example> This example converts some values to hex
		/// <code>
		/// <![CDATA[
		/// 
		/// using System;
		/// 
		/// namespace RENMETIX.Samples
		/// {
		///     /// <summary>
		///     /// Class Samples
		///     /// </summary>
		///     public class Samples
		///     {
		///         static void Main(string[] args)
		///         {
        ///             string DateVariable = C3Convert.Hex("255");
        ///             Console.WriteLine(DateVariable);
        ///             // Results: FF
        /// 
        ///             DateVariable = C3Convert.Hex(10);
        ///             Console.WriteLine(DateVariable);
        ///             // Results: A
        /// 
        ///             DateVariable = C3Convert.Hex(255);
        ///             Console.WriteLine(DateVariable);
        ///             // Results: FF
        ///         }
		///     }
		/// }			
		/// 
		/// ]]>
		/// </code>
		/// </example>
		public static string Hex(Object value)
		{
			long longValue;
			IConvertible ic = null;

			// Null and non-numeric values are rejected before the type switch; IsNumeric would
			// also accept unsupported types such as UInt32, so the switch rejects those
			// separately.
			if (value == null) 
				throw new C3Exception(Msgs.ERROR_INVALID_HEX_INPUT_TYPE);

			if (!IsNumeric(value)) 
				throw new C3Exception(Msgs.ERROR_INVALID_HEX_INPUT_TYPE);

			try
			{
				// A value that does not implement IConvertible leaves ic null and falls through to
				// the final throw.
				ic = (IConvertible) value;
			}
			catch (Exception)
			{
			}

            if (ic != null)
            {
                switch (ic.GetTypeCode())
                {
                    case TypeCode.Empty:
                    case TypeCode.Object:
                    case TypeCode.Char:
                    case TypeCode.Boolean:
                    case TypeCode.SByte:
                    case TypeCode.UInt16:
                    case TypeCode.UInt32:
                    case TypeCode.UInt64:
                    case TypeCode.DateTime:
                    case TypeCode.DBNull:
                        throw new C3Exception(Msgs.ERROR_INVALID_HEX_INPUT_TYPE);
                    // The small signed types return at once; a negative Int32 prints as its
                    // eight-digit two's complement, e.g. -1 becomes FFFFFFFF.
                    case TypeCode.Byte:
                        return ic.ToByte(null).ToString("X");
                    case TypeCode.Int16:
                        return ic.ToInt16(null).ToString("X");
                    case TypeCode.Int32:
                        return ic.ToInt32(null).ToString("X");
                    case TypeCode.Decimal:
                    case TypeCode.Double:
                    case TypeCode.Single:
                    case TypeCode.Int64:
                        // Decimal, Double and Single go through IConvertible.ToInt64, so only an
                        // integer reaches the hex text and the fractional part is not shown.
                        longValue = ic.ToInt64(null);
                        break;
                    case TypeCode.String:
                        // Numeric strings are parsed as Int64, so "255" gives FF; text that is no
                        // Int64, such as "1.5", is refused.
                        try { longValue = Convert.ToInt64(value); }
                        catch (Exception) { throw new C3Exception(Msgs.ERROR_INVALID_HEX_INPUT_TYPE); }
                        break;
                    default:
                        throw new C3Exception(Msgs.ERROR_INVALID_HEX_INPUT_TYPE);
                }

                // Negative Int64 values print as sixteen hex digits.
                if (longValue == 0) return "0";

                return longValue.ToString("X");
            }
			throw new C3Exception(Msgs.ERROR_INVALID_HEX_INPUT_TYPE);
		}

		/// <summary>
		/// <para>Determines if the input <paramref name="Expression"/> string contains numeric values</para>
		/// </summary>
		/// <param name="Expression">Expression to test if it contains a numeric value or not</param>
		/// <returns>True or False based on if the <paramref name="Expression"/> contains a numeric</returns>
		/// <example> This example evaluates some string values to determine if they are numeric
		/// <code>
		/// <![CDATA[
		/// 
		/// using System;
		/// 
		/// namespace RENMETIX.Samples
		/// {
		///     /// <summary>
		///     /// Class Samples
		///     /// </summary>
		///     public class Samples
		///     {
		///         static void Main(string[] args)
		///         {
		///            
		///            Console.WriteLine(C3Convert.IsNumeric("abc"));
		///            // Results: False
		///            
		///            Console.WriteLine(C3Convert.IsNumeric("10"));
		///            // Results: True
		///            
		///            Console.WriteLine(C3Convert.IsNumeric(20));
		///            // Results: True
		///         }
		///     }
		/// }			
		/// 
		/// ]]>
		/// </code>
		/// </example>
		public static bool IsNumeric(object Expression)
		{
			bool isNum;
			double retNum;

			// The value is converted to text and parsed with invariant culture and
			// NumberStyles.Any, so thousands separators, currency symbols and signs are accepted.
			// Null becomes an empty string and returns false.
			isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, 
				System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);
			return isNum;
		}

		/// <summary>
		/// <para>Determines if the input <paramref name="Expression"/> string contains a DateTime</para>
		/// </summary>
		/// <param name="Expression">Expression to test if it contains a date or not</param>
		/// <returns>True or False based on if the <paramref name="Expression"/> contains a DateTime</returns>
		/// <example> This example evaluates some string values to determine if they are a DateTime
		/// <code>
		/// <![CDATA[
		/// 
		/// using System;
		/// 
		/// namespace RENMETIX.Samples
		/// {
		///     /// <summary>
		///     /// Class Samples
		///     /// </summary>
		///     public class Samples
		///     {
		///         static void Main(string[] args)
		///         {
		///            
		///            Console.WriteLine(C3Convert.IsDate(DateTime.Now));
		///            // Results: True
		///            
		///            Console.WriteLine(C3Convert.IsDate("abc"));
		///            // Results: False
		///            
		///            Console.WriteLine(C3Convert.IsDate(20));
		///            // Results: False
		///         }
		///     }
		/// }			
		/// 
		/// ]]>
		/// </code>
		/// </example>
		public static bool IsDate(object Expression)
		{
			bool isDate;
            DateTime retDate;
			// The parse uses the current culture, so whether a given string counts as a date
			// depends on the machine's regional settings.
			isDate = System.DateTime.TryParse(Convert.ToString(Expression), out retDate);
			return isDate;
		}

		/// <summary>
		/// <para>Converts an ascii <paramref name="value"/> to character</para>
		/// </summary>
		/// <param name="value">Value to convert to ascii text</param>
		/// <returns>string equivalent of the ascii <paramref name="value"/></returns>
		/// <example> This example converts a value to a character
		/// <code>
		/// <![CDATA[
		/// 
		/// using System;
		/// 
		/// namespace RENMETIX.Samples
		/// {
		///     /// <summary>
		///     /// Class Samples
		///     /// </summary>
		///     public class Samples
		///     {
		///         static void Main(string[] args)
		///         {
        ///              string chr = C3Convert.Chr(10);
        ///              Console.WriteLine(chr);
        ///              // Results: line feed
		///         }
		///     }
		/// }			
		/// 
		/// ]]>
		/// </code>
		/// </example>
		public static string Chr(int value)
		{
			//  Throws an exception if the character value is not between 0 and 255 inclusive.
			if (value < 0 || value > 255)
			{
				throw new ArgumentOutOfRangeException("value", value, "Must be between 1 and 255.");
			}

			byte[] buffer;

			// The single byte is decoded with code page 1252, so values 128 to 255 map to
			// Windows-1252 characters, not to the same Unicode code points.
			buffer = new byte[] { (byte) value };

			return System.Text.Encoding.GetEncoding(1252).GetString(buffer);

		}

		/// <summary>
		/// <para>Converts an ascii character to integer value</para>
		/// </summary>
		/// <param name="value">Value to convert to ascii</param>
		/// <returns>Returns the integer equivalent of the first character of <paramref name="value"/></returns>
		/// <example> This example converts some ascii strings to integer values
		/// <code>
		/// <![CDATA[
		/// 
		/// using System;
		/// 
		/// namespace RENMETIX.Samples
		/// {
		///     /// <summary>
		///     /// Class Samples
		///     /// </summary>
		///     public class Samples
		///     {
		///         static void Main(string[] args)
		///         {
		///              byte[] buffer = new byte[] {1, 41, 110};
		///              foreach (byte bte in buffer)
		///              {
		///                  Console.WriteLine(C3Convert.Asc(C3Convert.Chr(bte)));
		///                  // Results: 1,41,110
		///              }
		///         }
		///     }
		/// }			
		/// 
		/// ]]>
		/// </code>
		/// </example>
		public static int Asc(string value)
		{
			// Only the first character is used; the rest of the string is ignored.
			if (value == null || value.Length == 0) 
			{
				throw new ArgumentOutOfRangeException("value", value, "Must be a single character.");
			}

			// Make a byte array.
			char[] carray;
			byte[] barray;
			carray = new char[] { Convert.ToChar(value.Substring(0, 1)) };

            // Encode the array.
            barray = System.Text.Encoding.GetEncoding(1252).GetBytes(carray);

			// The character is encoded with code page 1252, mirroring Chr, so Asc(Chr(n)) returns
			// n for the bytes that code page maps.
			return barray[0];
		}

		/// <summary>
		/// <para>
		/// Converts a decimal number to store a decimal number value in packed decimal
		///		format within a character string.
		/// </para>
		/// <para>As much data as possible should be stored in the output string by the decimal's least significant
		/// digits.</para>
		/// <para>The smallest value a decimal can store is -79228162514264337593543950335.</para>
		/// <para>The largest value a decimal can store is 79228162514264337593543950335.</para>
		/// <para>
		///	A packed decimal can only contain up to 18 digits by this software only (the legacy host may contain more digits).
		/// </para>
		/// <para>The original data is right justified in the character packed decimal output value.</para>
		/// <para>"C" is appened to the end of the output string if the input number was zero or a positive value.</para>
		/// <para>"D" is appened to the end of the output string if the input number was negative.</para>
		/// </summary>
		/// <param name="decimalValue">decimal value to convert</param>
		/// <returns>decimal value stored in a string within packed decimal format</returns>
		/// <example> This example converts some decimal values to packed decimal
		/// <code>
		/// <![CDATA[
		/// 
		/// using System;
		/// 
		/// namespace RENMETIX.Samples
		/// {
		///     /// <summary>
		///     /// Class Samples
		///     /// </summary>
		///     public class Samples
		///     {
		///         static void Main(string[] args)
		///         {
		///              Console.WriteLine(C3Convert.ToPackedDecimal((decimal) 123456.54));
		///              // Results: 12345654C
		///              
		///              Console.WriteLine(C3Convert.ToPackedDecimal((decimal) 0.123456));
		///              // Results: 0123456C
		///              
		///              Console.WriteLine(C3Convert.ToPackedDecimal((decimal) -10.1234));
		///              // Results: -101234D
		///         }
		///     }
		/// }			
		/// 
		/// ]]>
		/// </code>
		/// </example>
		public static string ToPackedDecimal(decimal decimalValue)
		{
			bool isNeg;
			string outPackedDecimal;
			C3Exception eh;

			try
			{
                // The sign is taken from the value before formatting, because the leading '-' in
                // the text may be cut off by the truncation below.
                isNeg = decimalValue < 0;
				// The text comes from decimal.ToString with the invariant culture; only '.' is
				// removed, and a '-' stays in the digits, e.g. -10.1234 becomes "-101234D".
				// Trailing zeros that the decimal keeps are kept as digits.
				outPackedDecimal = decimalValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
				outPackedDecimal = outPackedDecimal.Replace(".",string.Empty);

				// Only the rightmost 18 characters are kept: the least significant digits are
				// preserved and the high digits, and possibly the '-', are dropped.
				if (outPackedDecimal.Length > PACKEDDECIMAL_MAXDIGITS)
					outPackedDecimal = outPackedDecimal.Substring(outPackedDecimal.Length - PACKEDDECIMAL_MAXDIGITS, 
						PACKEDDECIMAL_MAXDIGITS);

				outPackedDecimal += isNeg ? "D" : "C";

				return outPackedDecimal;
			}
			catch (C3Exception)
			{
				throw;
			}
			catch (Exception ex)
			{
				eh = new C3Exception(ErrorCodes.API_ERROR_METHOD,
					C3Trace.CurrentMethodNameClass,
					ex.Message);
				C3Trace.Trace.LogException(eh);
				throw eh;
			}

		}

		/// <summary>
		/// Converts a packed decimal value to a decimal number value.
		/// </summary>
        /// <param name="packedDecimalValue">packed decimal value to convert</param>
		/// <param name="precision">number of digits after the decimal point</param>
		/// <returns>packed decimal value stored as a decimal value</returns>
		/// <example> This example converts some packed decimal values to decimal
		/// <code>
		/// <![CDATA[
		/// 
		/// using System;
		/// 
		/// namespace RENMETIX.Samples
		/// {
		///     /// <summary>
		///     /// Class Samples
		///     /// </summary>
		///     public class Samples
		///     {
		///         static void Main(string[] args)
		///         {
        ///              Console.WriteLine(C3Convert.FromPackedDecimal("12345654C", 2));
        ///              // Results: 123456.54
        /// 
        ///              Console.WriteLine(C3Convert.FromPackedDecimal("101234D", 4));
        ///              // Results: -10.1234
        ///         }
		///     }
		/// }			
		/// 
		/// ]]>
		/// </code>
		/// </example>
		public static decimal FromPackedDecimal(string packedDecimalValue, int precision)
		{
			bool neg;
			decimal retDecimalValue;
			C3Exception eh;

			try
			{
				// Precision is capped at 18, matching the digit limit below. A negative precision
				// makes Insert throw, and that is wrapped as C3Exception.
				if (precision > PACKEDDECIMAL_MAXDIGITS) 
					precision = PACKEDDECIMAL_MAXDIGITS;

				// Null or empty input returns 0 without error; whitespace-only input does not take
				// this path and fails the final parse.
				if (packedDecimalValue == null) 
					return 0;

				if (packedDecimalValue.Length == 0)
					return 0;

				packedDecimalValue = packedDecimalValue.Trim().ToUpper();

				// The trailing sign letter is matched without regard to case because of ToUpper;
				// input with no sign letter is treated as positive.
				if (packedDecimalValue.EndsWith("D"))
				{
					packedDecimalValue = packedDecimalValue.Substring(0, packedDecimalValue.Length - 1);
					neg = true;
				}
				else
					if (packedDecimalValue.EndsWith("C"))
				{
					packedDecimalValue = packedDecimalValue.Substring(0, packedDecimalValue.Length - 1);
					neg = false;
				}
				else
					neg = false;

				if (packedDecimalValue.Length > PACKEDDECIMAL_MAXDIGITS)
					packedDecimalValue = packedDecimalValue.Substring(packedDecimalValue.Length - PACKEDDECIMAL_MAXDIGITS, 
						PACKEDDECIMAL_MAXDIGITS);

				// If there are fewer digits than the precision, zeros are added on the left, so
				// "5" with precision 3 becomes "005" and then ".005".
				if (precision > packedDecimalValue.Length)
					packedDecimalValue = packedDecimalValue.PadLeft(precision, '0');

				// For example, "12345654" with precision 2 becomes "123456.54".
				packedDecimalValue = packedDecimalValue.Insert(packedDecimalValue.Length - precision, ".");

				// Text that already starts with '-', as produced by ToPackedDecimal, is not given
				// a second '-'.
				if (neg && !packedDecimalValue.StartsWith("-"))
					packedDecimalValue = packedDecimalValue.Insert(0, "-");

				// Read with the invariant culture, so the inserted '.' is the decimal point
				// whatever the current culture.
				retDecimalValue = Convert.ToDecimal(packedDecimalValue, System.Globalization.CultureInfo.InvariantCulture);

				return retDecimalValue;
			}
			catch (C3Exception)
			{
				throw;
			}
			catch (Exception ex)
			{
				eh = new C3Exception(ErrorCodes.API_ERROR_METHOD,
					C3Trace.CurrentMethodNameClass,
					ex.Message);
				C3Trace.Trace.LogException(eh);
				throw eh;
			}
		}

		/// <summary>
		/// <para>Converts the <paramref name="value"/> DateTime value to standard julian date format.</para>
        /// <para>Throws C3Exception on error.</para>
        /// </summary>
        /// <param name="value">DateTime value to convert to a julian date</param>
		/// <returns>string julian date equivalent of the DateTime value</returns>
        /// <example> This example converts some DateTime values to julian format
        /// <code>
        /// <![CDATA[
        /// 
        /// using System;
        /// 
        /// namespace RENMETIX.Samples
        /// {
        ///     /// <summary>
        ///     /// Class Samples
        ///     /// </summary>
        ///     public class Samples
        ///     {
        ///         static void Main(string[] args)
        ///         {
        ///              string DateVariable = C3Convert.JulianFromDateTime(new DateTime(1996, 7, 17)); 
        ///              Console.WriteLine(DateVariable);
        ///              // Results: 1996199
        /// 
        ///              DateVariable = C3Convert.JulianFromDateTime(new DateTime(1996, 8, 21));
        ///              Console.WriteLine(DateVariable);
        ///              // Results: 1996234
        /// 
        ///              DateVariable = C3Convert.JulianFromDateTime(new DateTime(2007, 10, 31));
        ///              Console.WriteLine(DateVariable);
        ///              // Results: 2007304
        ///         }
        ///     }
        /// }           
        /// 
        /// ]]>
        /// </code>
        /// </example>
		public static string JulianFromDateTime(System.DateTime value)
		{
			string julianDateTime;
			C3Exception eh;
			try
			{
				// The year is padded to four digits and the day of year to three, so July 17, 1996
				// gives "1996" and "199", joined as "1996199". The result always has seven
				// characters and round-trips through DateFromJulian.
				julianDateTime = value.Year.ToString("0000") + value.DayOfYear.ToString("000");
				return julianDateTime;
			}
			catch (C3Exception)
			{
				throw;
			}
			catch (Exception ex)
			{
				eh = new C3Exception(ErrorCodes.API_ERROR_METHOD,
					C3Trace.CurrentMethodNameClass,
					ex.Message);
				C3Trace.Trace.LogException(eh);
				throw eh;
			}
		}

        /// <summary>
        /// <para>Converts the input string value to title (case) format.</para>
        /// </summary>
        /// <param name="value">string value to convert</param>
        /// <returns>converted string value</returns>
        public static string ToTitleCase(string value)
        {
            string retvalue = string.Empty;

            try
            {
                // Title casing follows the current thread culture. Null input throws inside
                // ToTitleCase and is returned unchanged by the catch.
                System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Globalization.TextInfo ti = ci.TextInfo;
                retvalue = ti.ToTitleCase(value);
            }
            catch
            {
                retvalue = value;
            }

            return retvalue;
        }
		#region Local Errors

		/// <summary>
		/// The numeric values, not the names, are used as resource keys, because GetResourceName
		/// formats an enum with "D".
		/// </summary>
		internal enum Msgs
		{
			ERROR_INVALID_INPUT_DATE = 7201,
			ERROR_INVALID_HEX_INPUT_TYPE = 7202
		}


		#endregion
	}
}
#pragma warning restore 1591
