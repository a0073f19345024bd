/*
 * One line of a sale: the account it comes from, amount and optional cheque number and date.
 */
using System;

namespace Crystal.Account.Dto.Sales;

public class SalesParticularDto
{
    public SalesParticularDto(long salesFrom, decimal amount, string chequeNo, string chequeDate)
    {
        SalesFrom = salesFrom;
        PaidAmount = amount;
        ChequeNo = chequeNo;
        ChequeDate = chequeDate;
        // Without a cheque date, meaning null or empty, no conversion runs and EngChequeDate stays
        // null.
        if (!string.IsNullOrEmpty(ChequeDate))
        {
            EngChequeDate = Crystal.DateConverter.Services.DateConverter.ConvertToAd(chequeDate);
        }
    }

    public long SalesFrom { get; protected set; }
    public decimal PaidAmount { get; protected set; }
    public string ChequeNo { get; protected set; }
    public string ChequeDate { get; protected set; }
    public DateTime? EngChequeDate { get; protected set; }
}
