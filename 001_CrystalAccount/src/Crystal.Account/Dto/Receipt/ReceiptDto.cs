/*
 * Collects a receipt voucher: the receiving account, dates, narration, creator and its
 * particulars. Amount is kept as the running total of the particulars' paid amounts.
 */
using System;
using System.Collections.Generic;
using Crystal.DateConverter.Services;

namespace Crystal.Account.Dto.Receipt;

public class ReceiptDto
{
    public ReceiptDto(long receiptTo, string transactionDate, string narration, long createdBy)
    {
        ReceiptTo = receiptTo;
        NepTransactionDate = transactionDate;
        TransactionDate = Crystal.DateConverter.Services.DateConverter.ConvertToAd(transactionDate);
        // EntryDate is set by its initializer before this body runs, so this converts the creation
        // time.
        NepEntryDate = Crystal.DateConverter.Services.DateConverter.ConvertToBs(this.EntryDate);
        Narration = narration;
        CreatedBy = createdBy;
    }

    public long ReceiptTo { get; set; }
    public long CreatedBy { get; set; }
    /// <summary>
    /// Publicly settable here, so assigning it directly replaces the total built by
    /// AddReceiptParticularDto.
    /// </summary>
    public decimal Amount { get; set; }
    public DateTime TransactionDate { get; set; }
    public string NepTransactionDate { get; set; }
    public string Narration { get; protected set; }
    public string NepEntryDate { get; set; }
    public DateTime EntryDate { get; set; } = DateTime.Now;
    public IList<ReceiptParticularDto> ReceiptParticularDtos { get; protected set; } = new List<ReceiptParticularDto>();

    public void AddReceiptParticularDto(ReceiptParticularDto receiptParticularDto)
    {
        ReceiptParticularDtos.Add(receiptParticularDto);
        // Adding 800 then 200 gives Amount 1000.
        Amount += receiptParticularDto.PaidAmount;
    }
}
