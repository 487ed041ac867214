using System;
using System.Globalization;
using System.Text.RegularExpressions;
using TVAMS.Context;

namespace TVAMS.UTIL
{
    /// <summary>
    /// Date helpers: fixed dates the database accepts, month/quarter bounds, Vietnamese day names and
    /// the month headers / column letters of the Excel imports.
    /// </summary>
    public static class DateTimeUtil
    {
        #region Fields
        /// <summary>
        /// Day that time-of-day values are put on (SQL Server's base date); also "not broadcast yet".
        /// </summary>
        public static readonly DateTime FixedDate = new DateTime(1900, 1, 1);

        /// <summary>
        /// Smallest date used as a bound (the database accepts it).
        /// </summary>
        public static readonly DateTime MinDate = new DateTime(1900, 1, 1);

        /// <summary>
        /// Open end of a validity period.
        /// </summary>
        public static readonly DateTime MaxDate = new DateTime(9999, 12, 31);

        private static readonly string[] _vnDays = { "Chủ nhật", "Thứ hai", "Thứ ba", "Thứ tư", "Thứ năm", "Thứ sáu", "Thứ bảy" };
        private static readonly string[] _enMonths = { "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC" };
        #endregion

        #region Methods
        /// <summary>
        /// Text of a date to put between quotes in SQL: yyyy-MM-dd HH:mm:ss, whatever the culture.
        /// </summary>
        public static string StandardizeDateTime(DateTime date)
        {
            return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// First day of the month of date (no time).
        /// </summary>
        public static DateTime GetFirstDateOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        /// <summary>
        /// Last day of the month of date (no time).
        /// </summary>
        public static DateTime GetLastDateOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }

        /// <summary>
        /// First day of quarter (1-4) of year.
        /// </summary>
        public static DateTime GetStartDateQuy(int quarter, int year)
        {
            return new DateTime(year, (quarter - 1) * 3 + 1, 1);
        }

        /// <summary>
        /// Last day of quarter (1-4) of year.
        /// </summary>
        public static DateTime GetEndDateQuy(int quarter, int year)
        {
            return GetStartDateQuy(quarter, year).AddMonths(3).AddDays(-1);
        }

        /// <summary>
        /// start &lt;= value &lt;= end when inclusive, start &lt; value &lt; end otherwise.
        /// </summary>
        public static bool InRange(DateTime start, DateTime end, DateTime value, bool inclusive)
        {
            return inclusive ? start <= value && value <= end : start < value && value < end;
        }

        /// <summary>
        /// Month (1-12) named by a month header of a workbook: "Jan", "January", "Tháng 3", "T03", "3/2015"…;
        /// 0 when the text names no month (also for an empty header).
        /// </summary>
        public static int StrMonthToInt(string monthHeader)
        {
            if (string.IsNullOrEmpty(monthHeader))
                return 0;
            string text = monthHeader.Trim().ToUpperInvariant();
            for (int i = 0; i < _enMonths.Length; i++)
            {
                if (text.StartsWith(_enMonths[i]))
                    return i + 1;
            }
            Match m = Regex.Match(text, @"\d+");
            int month;
            if (m.Success && int.TryParse(m.Value, out month) && month >= 1 && month <= 12)
                return month;
            return 0;
        }

        /// <summary>
        /// Days in the month named by monthHeader in year; 0 when the header names no month.
        /// </summary>
        public static int GetDaysInMonth(int year, string monthHeader)
        {
            int month = StrMonthToInt(monthHeader);
            return month == 0 ? 0 : DateTime.DaysInMonth(year, month);
        }

        /// <summary>
        /// First day (00:00) of the month named by monthHeader in year.
        /// </summary>
        public static DateTime GetMonthOfThisYear(string monthHeader, int year)
        {
            return new DateTime(year, StrMonthToInt(monthHeader), 1);
        }

        /// <summary>
        /// Excel column letters n columns to the right: ("L", 1) = "M", ("Z", 1) = "AA".
        /// </summary>
        public static string MoveNextColumn(string column, int n)
        {
            int number = 0;
            foreach (char c in column.Trim().ToUpperInvariant())
                number = number * 26 + (c - 'A' + 1);
            number += n;
            string result = "";
            while (number > 0)
            {
                number--;
                result = (char)('A' + number % 26) + result;
                number /= 26;
            }
            return result;
        }

        /// <summary>
        /// Vietnamese name of the weekday ("Thứ hai" … "Chủ nhật").
        /// </summary>
        public static string GetVNDay(DateTime date)
        {
            return _vnDays[(int)date.DayOfWeek];
        }

        /// <summary>
        /// Today (program time) in words: "Thứ hai, ngày 05 tháng 01 năm 2015".
        /// </summary>
        public static string GetCurrentVNDate()
        {
            DateTime today = TVAMSContext.GetToday();
            return string.Format("{0}, ngày {1:dd} tháng {1:MM} năm {1:yyyy}", GetVNDay(today), today);
        }

        /// <summary>
        /// Saturday or Sunday.
        /// </summary>
        public static bool IsWeekendDay(DateTime date)
        {
            return date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday;
        }
        #endregion
    }
}
