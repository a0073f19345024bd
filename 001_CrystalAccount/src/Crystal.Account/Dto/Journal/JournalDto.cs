/*
 * Carries the data for creating a journal voucher: a header with type, dates, narration and
 * creator, plus a list of ledger lines added one at a time. The transaction date arrives as a
 * string, which is kept as given and also converted with DateConverter.ConvertToAd. The entry date
 * is the current time, which is also stored after DateConverter.ConvertToBs.
 */
using System;
using System.Collections.Generic;
using Crystal.Account.Enum;
using Crystal.DateConverter.Services;

namespace Crystal.Account.Dto.Journal;

public class JournalCreateDto
{
    public JournalCreateDto(VoucherType type, string transactionDate, string narration, long createdBy,
        string referenceNo = null)
    {
        Type = type;
        NepTransactionDate = transactionDate;
        CreatedBy = createdBy;
        TransactionDate = Crystal.DateConverter.Services.DateConverter.ConvertToAd(transactionDate);
        Narration = narration;
        // Overwrites the initializer's DateTime.Now so that NepEntryDate below comes from the
        // exact same instant.
        this.EntryDate = DateTime.Now;
        NepEntryDate = Crystal.DateConverter.Services.DateConverter.ConvertToBs(this.EntryDate);
        this.ReferenceNo = referenceNo;
    }

    public VoucherType Type { get; protected set; }
    public decimal Amount { get; protected set; }
    public DateTime TransactionDate { get; protected set; }
    public string NepTransactionDate { get; protected set; }
    public string Narration { get; protected set; }
    public long CreatedBy { get; protected set; }
    public string NepEntryDate { get; protected set; }
    public DateTime EntryDate { get; protected set; } = DateTime.Now;
    public string ReferenceNo { get; protected set; }
    public const string TypeDebit = "Dr";
    public const string TypeCredit = "Cr";

    public IList<JournalParticularDto> JournalParticularDtos { get; protected set; } =
        new List<JournalParticularDto>();

    /// <summary>
    /// Amount totals only the debit side: adding Dr 500/Cr 0 and then Dr 0/Cr 500 leaves Amount at
    /// 500.
    /// </summary>
    public void AddJournalItem(JournalParticularDto journalParticularDto)
    {
        JournalParticularDtos.Add(journalParticularDto);
        Amount += journalParticularDto.DrAmount;
    }
}

public class JournalParticularDto
{
    /// <summary>
    /// Takes the credit amount before the debit amount, so callers must pass them in that order.
    /// </summary>
    public JournalParticularDto(long ledgerId, decimal crAmt, decimal drAmt, string chequeNo = null,
        string chequeDate = null)
    {
        LedgerId = ledgerId;
        CrAmount = crAmt;
        DrAmount = drAmt;
        ChequeDate = chequeDate;
        ChequeNo = chequeNo;
    }

    public long LedgerId { get; protected set; }
    public decimal CrAmount { get; protected set; }
    public decimal DrAmount { get; protected set; }
    public string ChequeNo { get; protected set; }
    public string ChequeDate { get; protected set; }
}
