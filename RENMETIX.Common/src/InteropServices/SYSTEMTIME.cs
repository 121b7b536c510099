/*
 * Converts between a DateTime and a struct of eight 16-bit fields in Win32 SYSTEMTIME order.
 * FromDateTime copies each part across, and ToDateTime rebuilds the date, mapping an all-zero
 * value to DateTime.MinValue.
 */
using System;

namespace RENMETIX.Common.InteropServices
{
	/// <summary>
	/// This structure is the win32 structure definition for the SYSTEMTIME.
	/// </summary>
    public struct SYSTEMTIME
    {
        public Int16 Year;
        public Int16 Month;
        public Int16 DayOfWeek;
        public Int16 Day;
        public Int16 Hour;
        public Int16 Minute;
        public Int16 Second;
        public Int16 Millisecond;
        public static SYSTEMTIME FromDateTime(DateTime dt)
        {
            SYSTEMTIME st = new SYSTEMTIME();
            st.Year = (Int16)dt.Year;
            st.Month = (Int16)dt.Month;
            // The DayOfWeek enum casts to Sunday = 0 through Saturday = 6.
            st.DayOfWeek = (Int16)dt.DayOfWeek;
            st.Day = (Int16)dt.Day;
            st.Hour = (Int16)dt.Hour;
            st.Minute = (Int16)dt.Minute;
            st.Second = (Int16)dt.Second;
            st.Millisecond = (Int16)dt.Millisecond;
            return st;
        }
        public DateTime ToDateTime()
        {
            if (Year == 0 && Month == 0 && Day == 0 && Hour == 0 && Minute == 0 && Second == 0)
            {
                return DateTime.MinValue;
            }
            // DayOfWeek is not read here, because the date decides it. The constructor throws on
            // out-of-range fields, such as Month = 13.
            return new DateTime(Year, Month, Day, Hour, Minute, Second, Millisecond);
        }
    }
}
