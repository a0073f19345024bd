/*
 * Collects a payment voucher: the paying account, dates, narration, creator and its particulars.
 * Amount is kept as the running total of the particulars' paid amounts.
 */
using System;
using System.Collections.Generic;
using Crystal.DateConverter.Services;

namespace Crystal.Account.Dto.Payment;

public class PaymentDto
{
    public PaymentDto(long paymentFrom, string transactionDate, string narration, long createdBy)
    {
        PaymentFrom = paymentFrom;
        NepTransactionDate = transactionDate;
        TransactionDate = Crystal.DateConverter.Services.DateConverter.ConvertToAd(transactionDate);
        // EntryDate's initializer runs before the constructor body, so it already holds the
        // current time when it is converted here.
        NepEntryDate = Crystal.DateConverter.Services.DateConverter.ConvertToBs(this.EntryDate);
        Narration = narration;
        CreatedBy = createdBy;
    }

    public long CreatedBy { get; protected set; }
    public long PaymentFrom { get; protected set; }
    public decimal Amount { get; protected set; }
    public DateTime TransactionDate { get; protected set; }
    public string NepTransactionDate { get; protected set; }
    public string Narration { get; protected set; }
    public string NepEntryDate { get; protected set; }
    public DateTime EntryDate { get; protected set; } = DateTime.Now;
    public IList<PaymentParticularDto> PaymentParticularDtos { get; protected set; } = new List<PaymentParticularDto>();

    public void AddPaymentParticularDto(PaymentParticularDto paymentParticularDto)
    {
        PaymentParticularDtos.Add(paymentParticularDto);
        // Amount matches the particulars' sum only when items come through this method; adding 500
        // then 250 gives 750.
        Amount += paymentParticularDto.PaidAmount;
    }
}
