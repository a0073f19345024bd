/*
 * Collects a purchase entry: the supplier-side account, dates, narration, creator and its
 * particulars. Amount is kept as the running total of the particulars' paid amounts.
 */
using System;
using System.Collections.Generic;
using Crystal.DateConverter.Services;

namespace Crystal.Account.Dto.Purchase;

public class PurchaseDto
{
    public PurchaseDto(long purchaseFrom, string transactionDate, string narration, long createdBy)
    {
        PurchaseFrom = purchaseFrom;
        NepTransactionDate = transactionDate;
        TransactionDate = Crystal.DateConverter.Services.DateConverter.ConvertToAd(transactionDate);
        // EntryDate's initializer has already run by this point, so the conversion uses the moment
        // the DTO was created.
        NepEntryDate = Crystal.DateConverter.Services.DateConverter.ConvertToBs(this.EntryDate);
        Narration = narration;
        CreatedBy = createdBy;
    }

    public long PurchaseFrom { get; protected set; }
    public long CreatedBy { get; protected set; }
    public decimal Amount { get; protected set; }
    public DateTime TransactionDate { get; protected set; }
    public string NepTransactionDate { get; protected set; }
    public string Narration { get; protected set; }
    public string NepEntryDate { get; protected set; }
    public DateTime EntryDate { get; protected set; } = DateTime.Now;
    public IList<PurchaseParticularDto> PurchaseParticularDtos { get; protected set; } = new List<PurchaseParticularDto>();

    public void AddPurchaseParticularDto(PurchaseParticularDto purchaseParticularDto)
    {
        PurchaseParticularDtos.Add(purchaseParticularDto);
        // Amount equals the particulars' sum only if every item is added here; items of 1200 and
        // 300 leave Amount at 1500.
        Amount += purchaseParticularDto.PaidAmount;
    }
}
