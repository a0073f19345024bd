/*
 * Two fixed values, Yes with id 1 and No with id 2, named via nameof.
 */
namespace Crystal.Account.Enum;

public class YesNoEnum : BaseEnum
{
    private YesNoEnum(int id, string name) : base(id, name)
    {
    }

    public static YesNoEnum Yes = new YesNoEnum(1, nameof(Yes));
    public static YesNoEnum No = new YesNoEnum(2, nameof(No));
}
