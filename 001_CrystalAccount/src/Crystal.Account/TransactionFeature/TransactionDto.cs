/*
 * Collects a transaction request: header values plus separate debit and credit lists of
 * account-and-amount items. Totals are summed from the lists on each read. The two validity checks
 * test that both sides have items and that the totals match. Voucher and creation type are set and
 * tested through Mark and Is methods like those on Transaction.
 */
using Crystal.Account.Enum;
using VoucherType = Crystal.Account.Enum.VoucherType;

namespace Crystal.Account.TransactionFeature;

public class TransactionDto
{
    private readonly List<TransactionItemDto> _creditItems = new();
    private readonly List<TransactionItemDto> _debitItems = new();
    public DateOnly TransactionDate { get; set; }
    public string TransactionDateNep { get; set; }
    public string ReferenceNo { get; set; }
    public decimal TransactionAmount { get; set; }
    public string Narration { get; set; }
    public Enum.VoucherType VoucherType { get; set; }


    public long CreatedById { get; set; }
    public VoucherCreationType CreationType { get; set; }

    /// <summary>
    /// Recomputed on every read, and an empty side sums to 0; for example, debits of 100 and 50
    /// give 150.
    /// </summary>
    public decimal DrAmount => _debitItems.Sum(x => x.Amount);
    public decimal CrAmount => _creditItems.Sum(x => x.Amount);

    /// <summary>
    /// False when either side has no items; for example, two debits and no credits give false.
    /// </summary>
    public bool IsTransactionLedgerCountValid()
    {
        var debitLedgersCount = _debitItems.Count;
        var creditLedgersCount = _creditItems.Count;

        if (debitLedgersCount == 0 || creditLedgersCount == 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Compares sums only, so two empty sides give 0 equals 0 and pass; call
    /// IsTransactionLedgerCountValid as well to reject that case.
    /// </summary>
    public bool IsAmountValid()
    {
        return DrAmount == CrAmount;
    }

    /// <summary>
    /// Appends the item as given; the same AccountId may be added more than once.
    /// </summary>
    public void AddDebitItem(TransactionItemDto transactionItemDto)
    {
        _debitItems.Add(transactionItemDto);
    }

    public void AddCreditItem(TransactionItemDto transactionItemDto)
    {
        _creditItems.Add(transactionItemDto);
    }

    /// <summary>
    /// Returns the backing list itself, so any change a caller makes to it alters CrAmount and the
    /// validity checks.
    /// </summary>
    public List<TransactionItemDto> GetCreditItems()
    {
        return _creditItems;
    }

    public List<TransactionItemDto> GetDebitItems()
    {
        return _debitItems;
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

    /// <summary>
    /// Unlike the Mark methods, these three have no prefix, but they likewise only set VoucherType.
    /// </summary>
    public void Payment()
    {
        VoucherType = VoucherType.Payment;
    }

    public void Receipt()
    {
        VoucherType = VoucherType.Receipt;
    }

    public void JournalEntry()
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
}
