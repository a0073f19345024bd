/*
 * Two fixed values for open or closed state: Open has id 1 and name "OPEN", Closed has id 2 and
 * name "CLOSED".
 */
namespace Crystal.Account.Enum;

public class OpenStatus : BaseEnum
{
    private OpenStatus(int id, string name) : base(id, name)
    {
    }

    private const string OpenStatusTrue = "OPEN";
    private const string OpenStatusFalse = "CLOSED";

    public static OpenStatus Open = new OpenStatus(1, OpenStatusTrue);
    public static OpenStatus Closed = new OpenStatus(2, OpenStatusFalse);
}
