/*
 * Declares a contract of conversion and lookup members that take or return DateTime values,
 * strings, integers and arrays; it holds no state and sets no call order, so all behaviour comes
 * from the implementing class.
 */
using System;

namespace Crystal.DateConverter.Services
{
    public interface DateConverterInterface
    {
        DateTime ToAD(string gDate);
        string ToBS(DateTime gDate);
        int GetLastDayOfMonthNep(int year, int month);
        int GetFiscalYear(DateTime givenDate);
        string GetCurrentNepaliDate();
        string GetNepaliMonth(int month);
        int GetNepaliMonth(DateTime dateTime);
        /// <summary>
        /// The signature sets no array length, so callers depend on the implementation for how many
        /// elements are returned.
        /// </summary>
        string[] GetNepaliDateBound(DateTime dateTime);
        DateTime[] GetEnglishDateBound(DateTime dateTime);
        string GetStartDateOfFiscalYear(int fiscal_year);
        string GetLastDateOfFiscalYear(int fiscal_year);
        string GetNepaliMonthName(DateTime date);
        string GetNepaliYearName(DateTime date);
        int GetNepaliDay(DateTime date);
        DateTime[] GetNepaliMonthStartAndEndDateInEnglishFormatFromDate(DateTime dt);
    }
}
