/*
 * Collects a sales return entry: the account the return comes from, dates, narration, creator and
 * its particulars. Amount is kept as the running total of the particulars' paid amounts.
 */
using System;
using System.Collections.Generic;
using Crystal.DateConverter.Services;

namespace Crystal.Account.Dto.SalesReturn;

public class SalesReturnDto
{
    public SalesReturnDto(long salesReturnFrom, string transactionDate, string narration, long createdBy)
    {
        this.SalesReturnFrom = salesReturnFrom;
        this.NepTransactionDate = transactionDate;
        TransactionDate = Crystal.DateConverter.Services.DateConverter.ConvertToAd(transactionDate);
        // EntryDate already holds the current time from its initializer, which runs before the
        // constructor body.
        NepEntryDate = Crystal.DateConverter.Services.DateConverter.ConvertToBs(this.EntryDate);
        this.Narration = narration;
        this.CreatedBy = createdBy;
    }

    public long SalesReturnFrom { get; protected set; }
    public decimal Amount { get; protected set; }
    public DateTime TransactionDate { get; protected set; }
    public string NepTransactionDate { get; protected set; }
    public long CreatedBy { get; protected set; }
    public string Narration { get; protected set; }
    public string NepEntryDate { get; protected set; }
    public DateTime EntryDate { get; protected set; } = DateTime.Now;

    public IList<SalesReturnParticularDto> SalesReturnParticularDtos { get; protected set; } =
        new List<SalesReturnParticularDto>();

    public void AddSalesReturnParticularDto(SalesReturnParticularDto salesReturnParticularDto)
    {
        SalesReturnParticularDtos.Add(salesReturnParticularDto);
        // The total is kept only by this method. Items added straight to SalesReturnParticularDtos
        // are not counted; e.g. 300 added here and 50 added directly leave Amount at 300.
        this.Amount += salesReturnParticularDto.PaidAmount;
    }
}
