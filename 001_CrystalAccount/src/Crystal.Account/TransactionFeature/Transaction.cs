/*
 * Holds one accounting voucher: its amount, narration, dates, voucher type, creation type, fiscal
 * year, creator and the debit and credit lines that belong to it. The public constructor fills
 * most values, stamps the posting date and time from the local clock, and rejects transaction
 * dates after today. Afterwards, the Mark methods switch voucher or creation type and the Is
 * methods test them. Items, fiscal year, reference number and cancellation are set through
 * separate setters that do no cross-checks.
 */
using Crystal.Account.Enum;
using Crystal.Account.FiscalYearFeature;
using Crystal.Account.UserFeature;
using RowStatus = Crystal.Account.Enum.RowStatus;

namespace Crystal.Account.TransactionFeature;

public class Transaction
{
    public const string TransactionKey = "TRANSACTION_ID";
    public const string TransactionGroup = "TRANSACTION_GROUP";

    /// <summary>
    /// Runs none of the public constructor's checks and is reachable only from derived types or
    /// through reflection; CreatedBy, FiscalYear, Narration and the converted date strings stay
    /// null until assigned.
    /// </summary>
    protected Transaction()
    {
    }

    public Transaction(
        decimal transactionAmount,
        string narration,
        long transactionId,
        DateOnly transactionDate,
        AccountFiscalYear fiscalyear,
        long voucherNo,
        AccountUser createdBy,
        VoucherCreationType creationType,
        VoucherType voucherType)
    {
        TransactionId = transactionId;
        VoucherType = voucherType;
        TransactionAmount = transactionAmount;
        Narration = narration;
        CreationType = creationType;
        TransactionDate = transactionDate;
        // The converted string is computed before the future-date check, so a failure in
        // ConvertToBs surfaces ahead of FutureTransactionException.
        NepTransactionDate = Crystal.DateConverter.Services.DateConverter.ConvertToBs(TransactionDate);
        VoucherNo = voucherNo;
        FiscalYear = fiscalyear;

        // Only dates strictly after today's local date throw: if the local date is day D, D passes
        // and D plus one day throws. The fields above are already assigned when it throws, but the
        // object is never returned.
        if (TransactionDate > DateOnly.FromDateTime(DateTime.Now))
        {
            throw new FutureTransactionException(TransactionDate);
        }

        // Posting date and time come from the local clock at construction and do not depend on
        // TransactionDate, which may be earlier.
        PostingDate = DateOnly.FromDateTime(DateTime.Now);
        PostingTime = DateTime.Now.TimeOfDay;
        NepPostingDate = Crystal.DateConverter.Services.DateConverter.ConvertToBs(PostingDate);
        CreatedBy = createdBy;
    }

    public long TransactionId { get; protected set; }
    public long VoucherNo { get; protected set; }
    public string? ReferenceNumber { get; protected set; }

    /// <summary>
    /// Neither constructor assigns this; only the CreatedBy reference is set, so the id stays 0
    /// after the public constructor.
    /// </summary>
    public long CreatedByUserId { get; protected set; }
    public AccountUser CreatedBy { get; protected set; }
    public long? CancelledByUserId { get; protected set; }
    public AccountUser? CancelledBy { get; protected set; }

    public DateOnly TransactionDate { get; protected set; }
    public string NepTransactionDate { get; protected set; }
    public DateOnly PostingDate { get; protected set; }
    public TimeSpan PostingTime { get; protected set; }
    public string NepPostingDate { get; protected set; }
    /// <summary>
    /// The constructor sets FiscalYear but not this id, so it stays 0 after the public constructor.
    /// </summary>
    public int FiscalYearId { get; protected set; }

    /// <summary>
    /// Publicly settable, unlike most properties here, so amount and narration can change after
    /// construction with no re-check against the items.
    /// </summary>
    public decimal TransactionAmount { get; set; }
    public string Narration { get; set; }

    public VoucherType VoucherType { get; protected set; }
    public VoucherCreationType CreationType { get; protected set; }

    public AccountFiscalYear FiscalYear { get; protected set; }
    public ICollection<TransactionItem> TransactionItems { get; protected set; } = new List<TransactionItem>();

    public TransactionStatus TransactionStatus { get; protected set; } = TransactionStatus.Active;
    public RowStatus RowStatus { get; protected set; } = RowStatus.Active;

    public void SetReferenceNumber(string referenceNumber)
    {
        ReferenceNumber = referenceNumber;
    }

    public void MarkAsPurchase()
    {
        VoucherType = VoucherType.Purchase;
    }


    public void MarkAsSales()
    {
        VoucherType = VoucherType.Sales;
    }

    public void MarkAsPurchaseReturn()
    {
        VoucherType = VoucherType.PurchaseReturn;
    }

    public void MarkAsSalesReturn()
    {
        VoucherType = VoucherType.SalesReturn;
    }

    public void MarkAsPayment()
    {
        VoucherType = VoucherType.Payment;
    }

    public void MarkAsReceipt()
    {
        VoucherType = VoucherType.Receipt;
    }

    public void MarkAsGenericJournalEntry()
    {
        VoucherType = VoucherType.Journal;
    }

    public void MarkAsAutomatic()
    {
        CreationType = VoucherCreationType.Automatic;
    }

    public void MarkAsManual()
    {
        CreationType = VoucherCreationType.Manual;
    }

    public bool IsManual()
    {
        return CreationType == VoucherCreationType.Manual;
    }

    public bool IsAutomatic()
    {
        return CreationType == VoucherCreationType.Automatic;
    }

    public bool IsPurchase()
    {
        return VoucherType == VoucherType.Purchase;
    }

    public bool IsSales()
    {
        return VoucherType == VoucherType.Sales;
    }

    public bool IsPurchaseReturn()
    {
        return VoucherType == VoucherType.PurchaseReturn;
    }

    public bool IsSalesReturn()
    {
        return VoucherType == VoucherType.SalesReturn;
    }

    public bool IsPayment()
    {
        return VoucherType == VoucherType.Payment;
    }

    public bool IsReceipt()
    {
        return VoucherType == VoucherType.Receipt;
    }

    public bool IsJournalEntry()
    {
        return VoucherType == VoucherType.Journal;
    }

    /// <summary>
    /// Appends without checking amounts, accounts or duplicates, and does not set the item's
    /// Transaction; TransactionItem's constructor does that.
    /// </summary>
    public void AddTransactionItem(TransactionItem transactionItem)
    {
        TransactionItems.Add(transactionItem);
    }

    public void SetFiscalYear(AccountFiscalYear fy)
    {
        FiscalYear = fy;
    }

    /// <summary>
    /// Changes only TransactionStatus; RowStatus is left as is, and the cancelling user is set
    /// separately through SetCancelledBy.
    /// </summary>
    public void MarkStatusCancelled()
    {
        TransactionStatus = TransactionStatus.Cancelled;
    }

    /// <summary>
    /// Sets the reference only; CancelledByUserId is not touched.
    /// </summary>
    public void SetCancelledBy(AccountUser user)
    {
        CancelledBy = user;
    }
}
