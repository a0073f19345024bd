/*
 * Two fixed values, Include and Exclude, whose names come from nameof and so match the field
 * names.
 */
namespace Crystal.Account.Enum;

public class IncludeExcludeEnum : BaseEnum
{
    private IncludeExcludeEnum(int id, string name) : base(id, name)
    {
    }

    public static IncludeExcludeEnum Include = new(1, nameof(Include));
    public static IncludeExcludeEnum Exclude = new(2, nameof(Exclude));
}
