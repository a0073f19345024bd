/*
 * Holds a fiscal year label made of a four-digit start year, a dot and the last two digits of the
 * next year, such as 2080.81. The public constructor and the implicit conversion from string
 * reject blank, malformed or mismatched input. GetNextFiscalYear builds the following label
 * through that same constructor.
 */
using System;
using System.Text.RegularExpressions;

namespace Crystal.Account.BaseType;

public class FiscalYearName : IComparable
{
    /// <summary>
    /// Leaves value null, and only derived types can call it.
    /// </summary>
    protected FiscalYearName()
    {
    }

    public FiscalYearName(string fiscalYearName)
    {
        if (string.IsNullOrEmpty(fiscalYearName) || string.IsNullOrWhiteSpace(fiscalYearName))
        {
            throw new ArgumentNullException(nameof(fiscalYearName), "The value cannot be empty or null.");
        }

        if (!IsValidFormat(fiscalYearName))
        {
            throw new ArgumentException("Invalid fiscal year name format.", nameof(fiscalYearName));
        }

        // Fixed offsets work because the regex pinned the layout: start year at 0-3, dot at 4,
        // short year at 5-6.
        var beginYear = int.Parse(fiscalYearName.Substring(0, 4));
        var endYear = int.Parse(fiscalYearName.Substring(5, 2));
        // Modulo 100 handles the century turn: 2099.00 passes because (2099 + 1) % 100 is 0.
        var expectedEndYear = ((beginYear + 1) % 100);

        if (endYear != expectedEndYear)
        {
            throw new ArgumentException("Invalid fiscal year pattern.", nameof(fiscalYearName));
        }

        value = fiscalYearName.Trim();
    }

    public string value { get; }

    public int CompareTo(object obj)
    {
        // Ordinal order matches year order because every label has the same fixed width.
        return string.CompareOrdinal(value, (obj as FiscalYearName)?.value);
    }

    public override string ToString()
    {
        return value;
    }

    public static implicit operator string(FiscalYearName fiscalYearName)
    {
        return fiscalYearName.value;
    }

    public static implicit operator FiscalYearName(string value)
    {
        return new FiscalYearName(value);
    }

    public FiscalYearName GetNextFiscalYear()
    {
        var beginYear = int.Parse(value.Substring(0, 4));
        var endYear = int.Parse(value.Substring(5, 2));

        var nextBeginYear = beginYear + 1;
        // 2099.00 becomes 2100.01, and D2 keeps the leading zero of the short year.
        var nextEndYear = (endYear + 1) % 100;

        return new FiscalYearName($"{nextBeginYear}.{nextEndYear:D2}");
    }

    private static bool IsValidFormat(string fiscalYearName)
    {
        // Regex pattern to check the format is "YYYY.YY"
        return Regex.IsMatch(fiscalYearName, @"^\d{4}\.\d{2}$");
    }
}
