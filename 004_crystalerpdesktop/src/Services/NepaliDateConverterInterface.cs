using System;

namespace Crystal.DateConverter.Services
{
    public interface NepaliDateConverterInterface
    {
        DateTime ToAD(string gDate);
        string ToBS(DateTime gDate);
        int getLastDayOfMonthNep(int year, int month);
        int getFiscalYear(DateTime givenDate);
        string getCurrentNepaliDate();
        string GetNepaliMonth(int month);
        int getNepaliMonth(DateTime dateTime);
        string[] getNepaliDateBound(DateTime dateTime);
        DateTime[] getEnglishDateBound(DateTime dateTime);
        string getStartDateOfFiscalYear(int fiscal_year);
        string getLastDateOfFiscalYear(int fiscal_year);
        string getNepaliMonthName(DateTime date);
        string getNepaliYearName(DateTime date);
        int getNepaliDay(DateTime date);
        DateTime[] getNepaliMonthStartAndEndDateInEnglishFormatFromDate(DateTime dt);
    }
}
