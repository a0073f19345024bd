/*
 * Converts between DateTime values and Bikram Sambat dates, which are held as "yyyy/MM/dd"
 * strings, by counting days from a fixed anchor day through a per-year table of month lengths.
 * ToAD adds up the lengths of every whole year and month before the target date and adds the total
 * to the anchor. ToBS goes the other way, subtracting month lengths from the day count until the
 * remainder fits inside one month. Many other members call ToBS, parse the resulting string back
 * into numbers through the shared splitter, and then read off a part, format month bounds or work
 * out the fiscal year. Any date before the anchor, or any year beyond the last table row, throws
 * an exception.
 */
using System;

using Crystal.DateConverter.Exceptions;
using Crystal.DateConverter.Services;

namespace Crystal.DateConverter.Services
{
    public class CalendarBasedDateConverter : DateConverterInterface
    {
        // Bikram Sambat calendar: BS 2000/01/01 is AD 1943-04-14; one row a year from BS 2000, the days of Baisakh to Chaitra.
        private const int FirstYear = 2000;
        /// <summary>
        /// The fiscal year begins on day 1 of this month. Months 1 to 3 therefore belong to the
        /// previous fiscal year.
        /// </summary>
        private const int FiscalYearStartMonth = 4;
        /// <summary>
        /// This is the Gregorian day that matches day 1 of month 1 in the first table row. It is
        /// offset 0 for both ToAD and ToBS.
        /// </summary>
        private static readonly DateTime FirstDay = new DateTime(1943, 4, 14);
        /// <summary>
        /// Indexed by month minus 1, so month 1 maps to index 0.
        /// </summary>
        private static readonly string[] MonthNames = { "Baisakh", "Jestha", "Asar", "Shrawan", "Bhadra", "Ashwin", "Kartik", "Mangsir", "Poush", "Magh", "Falgun", "Chaitra" };
        /// <summary>
        /// Row index is year minus FirstYear and column index is month minus 1. A year below
        /// FirstYear or past the last row makes any lookup throw IndexOutOfRangeException.
        /// </summary>
        private static readonly int[,] MonthDays =
        {
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 }, // 2000
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 },
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 },
            { 31, 31, 31, 32, 31, 31, 29, 30, 30, 29, 29, 31 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2010
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 },
            { 31, 31, 31, 32, 31, 31, 29, 30, 30, 29, 30, 30 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 },
            { 31, 31, 31, 32, 31, 31, 29, 30, 30, 29, 30, 30 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 },
            { 31, 31, 31, 32, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2020
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 },
            { 31, 31, 31, 32, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 },
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 31, 32, 30, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }, // 2030
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 },
            { 30, 32, 31, 32, 31, 31, 29, 30, 30, 29, 29, 31 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 },
            { 31, 31, 31, 32, 31, 31, 29, 30, 30, 29, 30, 30 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 }, // 2040
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 },
            { 31, 31, 31, 32, 31, 31, 29, 30, 30, 29, 30, 30 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 },
            { 31, 31, 31, 32, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 }, // 2050
            { 31, 31, 31, 32, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 31, 32, 30, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 },
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 }, // 2060
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 },
            { 30, 32, 31, 32, 31, 31, 29, 30, 29, 30, 29, 31 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 },
            { 31, 31, 31, 32, 31, 31, 29, 30, 30, 29, 29, 31 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 },
            { 31, 31, 31, 32, 31, 31, 29, 30, 30, 29, 30, 30 }, // 2070
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 },
            { 31, 31, 31, 32, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 },
            { 31, 31, 31, 32, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 30 }, // 2080
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 30, 29, 31 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 29, 30, 30 },
            { 31, 31, 32, 31, 31, 30, 30, 30, 29, 30, 30, 30 },
            { 31, 32, 31, 32, 30, 31, 30, 30, 29, 30, 30, 30 },
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 30, 30 },
            { 31, 31, 32, 31, 31, 31, 30, 30, 29, 30, 30, 30 },
            { 30, 31, 32, 32, 30, 31, 30, 30, 29, 30, 30, 30 },
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 30, 30 },
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 30, 30 }, // 2090
            { 31, 31, 32, 31, 31, 31, 30, 30, 29, 30, 30, 30 },
            { 30, 31, 32, 32, 31, 30, 30, 30, 29, 30, 30, 30 },
            { 30, 32, 31, 32, 31, 30, 30, 30, 29, 30, 30, 30 },
            { 31, 31, 32, 31, 31, 30, 30, 30, 29, 30, 30, 30 },
            { 31, 31, 32, 31, 31, 31, 30, 29, 30, 30, 30, 30 },
            { 30, 31, 32, 32, 31, 30, 30, 29, 30, 29, 30, 30 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 30, 30, 30 },
            { 31, 31, 32, 31, 31, 31, 29, 30, 29, 30, 29, 31 },
            { 31, 32, 31, 32, 31, 30, 30, 30, 29, 29, 30, 31 }
        };

        /// <summary>
        /// Parses "year/month/day" strings into integers. ToAD and Parts both use it, so it must
        /// accept the output of Format.
        /// </summary>
        private readonly iGetSplittedNepaliDateParts splitter = new GetSplittedNepaliDateParts();

        public DateTime ToAD(string gDate)
        {
            // Turning '-' into '/' lets callers use either separator, because the splitter splits
            // only on '/'.
            var (year, month, day) = splitter.getNepaliDatePartsFrom(gDate.Replace("-", "/"));
            // Day 1 of a month adds no extra days, so the day is made zero-based. The day is not
            // checked against the month length, so day 40 of a 30-day month simply runs on into
            // the next month.
            int days = day - 1;
            // The result is discarded. The call throws for a month outside 1 to 12, or for a year
            // outside the table, before any summing starts.
            GetLastDayOfMonthNep(year, month);
            for (int y = FirstYear; y < year; y++)
                for (int m = 1; m <= 12; m++)
                    days += GetLastDayOfMonthNep(y, m);
            // Example: year 2000, month 2, day 16 gives 15 plus the 30 days of month 1, which is
            // 45 days after FirstDay.
            for (int m = 1; m < month; m++)
                days += GetLastDayOfMonthNep(year, m);
            return FirstDay.AddDays(days);
        }

        public string ToBS(DateTime gDate)
        {
            // Taking .Date drops the time of day, so any time on the same day gives the same
            // count.
            int days = (gDate.Date - FirstDay).Days;
            if (days < 0)
                throw new ArgumentOutOfRangeException(nameof(gDate));
            int year = FirstYear, month = 1;
            // The loop stops once the remaining days fit inside the current month, leaving a
            // zero-based day offset. Example: 45 is at least 30, the length of month 1 in 2000, so
            // 15 remains in month 2. Since 15 is below 32, the loop stops and the result is day
            // 16.
            while (days >= GetLastDayOfMonthNep(year, month))
            {
                days -= GetLastDayOfMonthNep(year, month);
                if (++month > 12)
                {
                    month = 1;
                    year++;
                }
            }
            return Format(year, month, days + 1);
        }

        /// <summary>
        /// Only the month is range-checked here. A year outside the table reaches the array index
        /// and throws IndexOutOfRangeException.
        /// </summary>
        public int GetLastDayOfMonthNep(int year, int month)
        {
            if (month < 1 || month > 12)
                throw new InvalidMonthException();
            return MonthDays[year - FirstYear, month - 1];
        }

        public int GetFiscalYear(DateTime givenDate)
        {
            // Example: year 2080, month 3 gives fiscal year 2079, while month 4 of the same year
            // gives 2080.
            var (year, month, _) = Parts(givenDate);
            return month < FiscalYearStartMonth ? year - 1 : year;
        }

        /// <summary>
        /// Uses local time, and ToBS drops the time of day.
        /// </summary>
        public string GetCurrentNepaliDate() => ToBS(DateTime.Now);

        public string GetNepaliMonth(int month)
        {
            if (month < 1 || month > 12)
                throw new InvalidMonthException();
            return MonthNames[month - 1];
        }

        /// <summary>
        /// Returns the month number, unlike the string overload above, which returns the month
        /// name.
        /// </summary>
        public int GetNepaliMonth(DateTime dateTime) => Parts(dateTime).Item2;

        // First and last day of the BS month that holds the date.
        public string[] GetNepaliDateBound(DateTime dateTime)
        {
            var (year, month, _) = Parts(dateTime);
            // Both strings are zero-padded by Format. The end day is that month's length from the
            // table.
            return new[] { Format(year, month, 1), Format(year, month, GetLastDayOfMonthNep(year, month)) };
        }

        /// <summary>
        /// Turns both BS bound strings back into DateTime values through ToAD. The result is the
        /// first and last Gregorian day of the BS month.
        /// </summary>
        public DateTime[] GetEnglishDateBound(DateTime dateTime) => GetNepaliDateBound(dateTime).Select(ToAD).ToArray();

        public string GetStartDateOfFiscalYear(int fiscal_year) => Format(fiscal_year, FiscalYearStartMonth, 1);

        /// <summary>
        /// The fiscal year ends on the last day of the month before the start month, in the next BS
        /// year. Fiscal year 2080 therefore ends on the last day of month 3 of 2081.
        /// </summary>
        public string GetLastDateOfFiscalYear(int fiscal_year)
        {
            int month = FiscalYearStartMonth - 1;
            return Format(fiscal_year + 1, month, GetLastDayOfMonthNep(fiscal_year + 1, month));
        }

        public string GetNepaliMonthName(DateTime date) => GetNepaliMonth(GetNepaliMonth(date));

        /// <summary>
        /// Uses plain integer formatting, so no zero-padding is added.
        /// </summary>
        public string GetNepaliYearName(DateTime date) => Parts(date).Item1.ToString();

        public int GetNepaliDay(DateTime date) => Parts(date).Item3;

        /// <summary>
        /// Gives the same result as GetEnglishDateBound.
        /// </summary>
        public DateTime[] GetNepaliMonthStartAndEndDateInEnglishFormatFromDate(DateTime dt) => GetEnglishDateBound(dt);

        /// <summary>
        /// Makes a round trip through the formatted string. Every caller therefore inherits ToBS's
        /// exceptions for dates before FirstDay or past the table.
        /// </summary>
        private Tuple<int, int, int> Parts(DateTime date) => splitter.getNepaliDatePartsFrom(ToBS(date));

        /// <summary>
        /// Example: 2000, 2, 16 becomes "2000/02/16". The year-first, '/'-separated layout must
        /// stay in step with the splitter.
        /// </summary>
        private static string Format(int year, int month, int day) => $"{year:D4}/{month:D2}/{day:D2}";
    }

    /// <summary>
    /// Turns a '/'-separated "year/month/day" string into integers, without checking calendar
    /// ranges.
    /// </summary>
    public class GetSplittedNepaliDateParts : iGetSplittedNepaliDateParts
    {
        public Tuple<int, int, int> getNepaliDatePartsFrom(string nepali_date)
        {

            // StringSplitOptions.None keeps empty parts, so "2080//5" makes Int32.Parse throw
            // FormatException. Fewer than three parts throws IndexOutOfRangeException, and any
            // parts after the third are ignored.
            var date_parts  = nepali_date.Split(new string[]{"/"}, StringSplitOptions.None);

            int year            = Int32.Parse(date_parts[0]);
            int month           = Int32.Parse(date_parts[1]);
            int day             = Int32.Parse(date_parts[2]);
            return new Tuple<int, int, int>(year, month, day);

        }
    }
}
