/*
 * Two fixed values, Yes with id 1 and No with id 2, named by the upper-case text "YES" and "NO".
 */
namespace Crystal.Account.Enum;

public class IsCurrent : BaseEnum
{
    private IsCurrent(int id, string name) : base(id, name)
    {
    }

    private const string IsCurrentYes = "YES";
    private const string IsCurrentNo = "NO";

    public static IsCurrent Yes = new IsCurrent(1, IsCurrentYes);
    public static IsCurrent No = new IsCurrent(2, IsCurrentNo);
}
