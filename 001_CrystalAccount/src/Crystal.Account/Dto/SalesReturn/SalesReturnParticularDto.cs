/*
 * One line of a sales return: the account it goes to, amount and optional cheque number and date.
 */
using System;

namespace Crystal.Account.Dto.SalesReturn;

public class SalesReturnParticularDto
{
    public SalesReturnParticularDto(long salesReturnTo, decimal amount, string chequeNo, string chequeDate)
    {
        this.SalesReturnTo = salesReturnTo;
        this.PaidAmount = amount;
        this.ChequeNo = chequeNo;
        this.ChequeDate = chequeDate;
        // A null or empty cheque date means no conversion, and EngChequeDate keeps its null
        // default for lines without a cheque.
        if (!string.IsNullOrEmpty(ChequeDate))
        {
            EngChequeDate = Crystal.DateConverter.Services.DateConverter.ConvertToAd(chequeDate);
        }
    }

    public long SalesReturnTo { get; protected set; }
    public decimal PaidAmount { get; protected set; }
    public string ChequeNo { get; protected set; }
    public string ChequeDate { get; protected set; }
    public DateTime? EngChequeDate { get; protected set; }
}
