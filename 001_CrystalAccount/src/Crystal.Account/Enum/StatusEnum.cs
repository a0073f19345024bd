/*
 * Two fixed status values, Active and InActive, with a case-insensitive lookup from their names.
 */
using System;

namespace Crystal.Account.Enum;

public class StatusEnum : BaseEnum
{
    private StatusEnum(int id, string name) : base(id, name)
    {
    }

    private const string TypeActive = "Active";
    private const string TypeInActive = "InActive";

    public static readonly StatusEnum Active = new StatusEnum(1, TypeActive);
    public static readonly StatusEnum InActive = new StatusEnum(2, TypeInActive);

    public static StatusEnum FromName(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
        {
            throw new ArgumentException("Status name cannot be null or empty", nameof(name));
        }

        var normalizedType = name.Trim().ToUpperInvariant();

        // The guards compare against upper-cased constants because the stored names are mixed
        // case, so a plain constant pattern would never match the upper-cased input; "inactive"
        // becomes "INACTIVE" and returns InActive.
        return normalizedType switch
        {
            _ when normalizedType == TypeActive.ToUpperInvariant() => Active,
            _ when normalizedType == TypeInActive.ToUpperInvariant() => InActive,
            _ => throw new ArgumentException("Invalid status name", nameof(name))
        };
    }
}
