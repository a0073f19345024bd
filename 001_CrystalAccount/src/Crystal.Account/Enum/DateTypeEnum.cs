/*
 * Fixed set of two date-system values, AD and BS, with a lookup from text.
 */
using System;

namespace Crystal.Account.Enum;

public class DateTypeEnum : BaseEnum
{
    private DateTypeEnum(int id, string name) : base(id, name)
    {
    }

    private const string TypeAd = "AD";
    private const string TypeBs = "BS";

    public static readonly DateTypeEnum Ad = new DateTypeEnum(1, TypeAd);
    public static readonly DateTypeEnum Bs = new DateTypeEnum(2, TypeBs);

    public static DateTypeEnum FromName(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
        {
            throw new ArgumentException("Date type cannot be null or empty", nameof(name));
        }

        // Trimming and upper-casing make the lookup case-insensitive, so " bs " returns Bs and any
        // other text throws.
        var normalizedType = name.Trim().ToUpperInvariant();

        return normalizedType switch
        {
            TypeAd => Ad,
            TypeBs => Bs,
            _ => throw new ArgumentException("Invalid date type", nameof(name))
        };
    }
}
