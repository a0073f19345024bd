/*
 * Collects a purchase return entry: the account it goes to, dates, narration, creator and its
 * particulars. Amount is kept as the running total of the particulars' paid amounts.
 */
using System;
using System.Collections.Generic;
using Crystal.DateConverter.Services;

namespace Crystal.Account.Dto.PurchaseReturn;

public class PurchaseReturnDto
{
    public PurchaseReturnDto(long purchaseReturnTo, string transactionDate, string narration, long createdBy)
    {
        this.PurchaseReturnTo = purchaseReturnTo;
        this.NepTransactionDate = transactionDate;
        TransactionDate = Crystal.DateConverter.Services.DateConverter.ConvertToAd(transactionDate);
        // Property initializers run before this body, so EntryDate is already the current time
        // when converted into NepEntryDate.
        NepEntryDate = Crystal.DateConverter.Services.DateConverter.ConvertToBs(this.EntryDate);
        this.Narration = narration;
        CreatedBy = createdBy;
    }

    public long PurchaseReturnTo { get; protected set; }
    public long CreatedBy { get; protected set; }
    public decimal Amount { get; protected set; }
    public DateTime TransactionDate { get; protected set; }
    public string NepTransactionDate { get; protected set; }
    public string Narration { get; protected set; }
    public string NepEntryDate { get; protected set; }
    public DateTime EntryDate { get; protected set; } = DateTime.Now;

    public IList<PurchaseReturnParticularDto> PurchaseReturnParticularDtos { get; protected set; } =
        new List<PurchaseReturnParticularDto>();

    public void AddPurchaseReturnParticularDto(PurchaseReturnParticularDto purchaseReturnParticularDto)
    {
        PurchaseReturnParticularDtos.Add(purchaseReturnParticularDto);
        // The total grows only through this method. Appending straight to
        // PurchaseReturnParticularDtos leaves Amount unchanged; e.g. 400 added here plus 100 added
        // directly leaves Amount at 400.
        Amount += purchaseReturnParticularDto.PaidAmount;
    }
}
