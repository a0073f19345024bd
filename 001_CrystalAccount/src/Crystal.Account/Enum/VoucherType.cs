/*
 * Fixed set of seven voucher kinds with ids 1 to 7, each named by an upper-case string, with the
 * return kinds using an underscore, as in PURCHASE_RETURN.
 */
namespace Crystal.Account.Enum;

public class VoucherType : BaseEnum
{
    private VoucherType(int id, string name) : base(id, name)
    {
    }

    private const string TypePurchase = "PURCHASE";
    private const string TypeSales = "SALES";
    private const string TypePurchaseReturn = "PURCHASE_RETURN";
    private const string TypeSalesReturn = "SALES_RETURN";
    private const string TypePayment = "PAYMENT";
    private const string TypeReceipt = "RECEIPT";
    private const string TypeJournalEntry = "JOURNAL";

    public static readonly VoucherType Purchase = new VoucherType(1, TypePurchase);
    public static readonly VoucherType Sales = new VoucherType(2, TypeSales);
    public static readonly VoucherType PurchaseReturn = new VoucherType(3, TypePurchaseReturn);
    public static readonly VoucherType SalesReturn = new VoucherType(4, TypeSalesReturn);
    public static readonly VoucherType Payment = new VoucherType(5, TypePayment);
    public static readonly VoucherType Receipt = new VoucherType(6, TypeReceipt);
    /// <summary>
    /// The journal kind is named "JOURNAL", not after its constant's longer name, so text
    /// comparisons must use that shorter name.
    /// </summary>
    public static readonly VoucherType Journal = new VoucherType(7, TypeJournalEntry);
}
