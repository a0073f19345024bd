/*
 * Two fixed row states, Active with id 1 and InActive with id 2, whose names keep mixed case.
 */
namespace Crystal.Account.Enum;

public class RowStatus : BaseEnum
{
    private RowStatus(int id, string name) : base(id, name)
    {
    }

    private const string TypeActive = "Active";
    private const string TypeInActive = "InActive";

    public static readonly RowStatus Active = new RowStatus(1, TypeActive);
    public static readonly RowStatus InActive = new RowStatus(2, TypeInActive);
}
