/*
 * Collects a sales entry: the customer-side account, dates, narration, creator and its
 * particulars. Amount is kept as the running total of the particulars' paid amounts.
 */
using System;
using System.Collections.Generic;
using Crystal.DateConverter.Services;

namespace Crystal.Account.Dto.Sales;

public class SalesDto
{
    public SalesDto(long salesTo, string transactionDate, string narration, long createdBy)
    {
        SalesTo = salesTo;
        NepTransactionDate = transactionDate;
        TransactionDate = Crystal.DateConverter.Services.DateConverter.ConvertToAd(transactionDate);
        // The EntryDate initializer runs first, so this converts the time the DTO was built.
        NepEntryDate = Crystal.DateConverter.Services.DateConverter.ConvertToBs(this.EntryDate);
        Narration = narration;
        CreatedBy = createdBy;
    }

    public long SalesTo { get; protected set; }
    public decimal Amount { get; protected set; }
    public DateTime TransactionDate { get; protected set; }
    public string NepTransactionDate { get; protected set; }
    public string Narration { get; protected set; }
    public long CreatedBy { get; protected set; }
    public string NepEntryDate { get; protected set; }
    public DateTime EntryDate { get; protected set; } = DateTime.Now;
    public IList<SalesParticularDto> SalesParticularDtos { get; protected set; } = new List<SalesParticularDto>();

    public void AddSalesParticularDto(SalesParticularDto salesParticularDto)
    {
        SalesParticularDtos.Add(salesParticularDto);
        // Amount tracks the particulars' sum only for items added here; lines of 650 and 350 give
        // 1000.
        Amount += salesParticularDto.PaidAmount;
    }
}
