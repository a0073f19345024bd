/*
 * Transaction status enumeration with two values, Active (1) and Cancelled (2). Equality and
 * ordering come from BaseEnum and use the id.
 */
using Crystal.Account.Enum;

namespace Crystal.Account.TransactionFeature;

public class TransactionStatus : BaseEnum
{
    private const string TypeActive = "Active";
    private const string TypeCanceled = "Cancelled";

    public static readonly TransactionStatus Active = new(1, TypeActive);
    public static readonly TransactionStatus Cancelled = new(2, TypeCanceled);

    private TransactionStatus(int id, string name)
        : base(id, name) { }
}
