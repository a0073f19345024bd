/*
 * Checks conversion between Bikram Sambat (BS) and Gregorian (AD) dates using fixed pairs, month
 * lengths, month bounds and fiscal years. It tests both the static converter and the
 * calendar-based converter, which answer bound and fiscal-year questions. BS dates are written as
 * yyyy/MM/dd strings.
 */
using Crystal.Account.AccountFeature;
using Crystal.DateConverter.Exceptions;
using Crystal.DateConverter.Services;
using Xunit;
using Converter = Crystal.DateConverter.Services.DateConverter;

namespace Crystal.Tests;

public class DateConverterTests
{
    private readonly CalendarBasedDateConverter _calendar = new();

    [Theory]
    [InlineData("2081/01/01", 2024, 4, 13)]
    [InlineData("2080/04/01", 2023, 7, 17)]
    [InlineData("2000/01/01", 1943, 4, 14)]
    public void Converts_known_dates_both_ways(string bs, int year, int month, int day)
    {
        var ad = new DateTime(year, month, day);
        // The 15-hour offset shows that the time of day is ignored when converting to BS.
        Assert.Equal(bs, Converter.ConvertToBs(ad.AddHours(15)));
        Assert.Equal(bs, Converter.ConvertToBs(DateOnly.FromDateTime(ad)));
        Assert.Equal(ad, Converter.ConvertToAd(bs));
        Assert.Equal(DateOnly.FromDateTime(ad), Converter.ConvertToDateOnly(bs));
    }

    [Fact]
    public void Account_opening_date_reads_and_shows_dash_separated_dates()
    {
        // The opening date is read from dash-separated input and shown in the same form.
        var dto = new AccountCreateDto { NepaliOpeningDate = "2081-04-15" };
        Assert.Equal(new DateTime(2024, 7, 30), dto.OpeningDate);
        Assert.Equal("2081-04-15", dto.NepaliOpeningDate);
    }

    [Fact]
    public void Months_end_after_their_own_length()
    {
        Assert.Equal(31, _calendar.GetLastDayOfMonthNep(2081, 1));
        // BS month 1 of 2081 has 31 days, so 13 May 2024 is its last day and the next day starts
        // month 2.
        Assert.Equal("2081/01/31", _calendar.ToBS(new DateTime(2024, 5, 13)));
        Assert.Equal("2081/02/01", _calendar.ToBS(new DateTime(2024, 5, 14)));
        Assert.Equal("2082/01/01", _calendar.ToBS(new DateTime(2025, 4, 14)));
        Assert.Equal(new DateTime(2025, 4, 13), _calendar.ToAD("2081/12/31"));
    }

    [Fact]
    public void Month_and_fiscal_year_bounds()
    {
        var day = new DateTime(2023, 7, 20);
        // 20 July 2023 falls in BS month 4 of 2080. That month runs from day 1 to day 32, which is
        // 17 July to 17 August 2023.
        Assert.Equal(new[] { "2080/04/01", "2080/04/32" }, _calendar.GetNepaliDateBound(day));
        Assert.Equal(new[] { new DateTime(2023, 7, 17), new DateTime(2023, 8, 17) }, _calendar.GetEnglishDateBound(day));
        Assert.Equal("Shrawan", _calendar.GetNepaliMonthName(day));
        // The fiscal year begins on BS month 4, day 1: 16 July 2023 still belongs to 2079, and 17
        // July 2023 belongs to 2080.
        Assert.Equal(2079, _calendar.GetFiscalYear(new DateTime(2023, 7, 16)));
        Assert.Equal(2080, _calendar.GetFiscalYear(new DateTime(2023, 7, 17)));
        Assert.Equal("2080/04/01", _calendar.GetStartDateOfFiscalYear(2080));
        Assert.Equal("2081/03/31", _calendar.GetLastDateOfFiscalYear(2080));
        // The last day of fiscal year 2080 is the day before 2081/04/01.
        Assert.Equal(_calendar.ToAD("2081/04/01").AddDays(-1), _calendar.ToAD(_calendar.GetLastDateOfFiscalYear(2080)));
    }

    [Fact]
    public void A_month_outside_1_to_12_is_refused()
    {
        Assert.Throws<InvalidMonthException>(() => Converter.ConvertToAd("2081/13/01"));
        Assert.Throws<InvalidMonthException>(() => _calendar.GetNepaliMonth(0));
    }

    [Fact]
    public void Splits_a_date_into_year_month_day()
    {
        // The parts come back as (year, month, day) in that order.
        Assert.Equal(Tuple.Create(2081, 4, 15), new GetSplittedNepaliDateParts().getNepaliDatePartsFrom("2081/04/15"));
    }
}
