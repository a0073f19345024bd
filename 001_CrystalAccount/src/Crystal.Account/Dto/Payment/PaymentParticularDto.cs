/*
 * One line of a payment: target account, amount paid and optional cheque number and date.
 */
using System;

namespace Crystal.Account.Dto.Payment;

public class PaymentParticularDto
{
    public PaymentParticularDto(long paymentTo, decimal amount, string chequeNo, string chequeDate)
    {
        PaymentTo = paymentTo;
        PaidAmount = amount;
        ChequeNo = chequeNo;
        ChequeDate = chequeDate;
        // With a null or empty ChequeDate no conversion is attempted and EngChequeDate stays null,
        // so lines without a cheque need no date.
        if (!string.IsNullOrEmpty(ChequeDate))
        {
            EngChequeDate = Crystal.DateConverter.Services.DateConverter.ConvertToAd(chequeDate);
        }
    }

    public long PaymentTo { get; protected set; }
    public decimal PaidAmount { get; protected set; }
    public string ChequeNo { get; protected set; }
    public string ChequeDate { get; protected set; }
    public DateTime? EngChequeDate { get; protected set; }
}
