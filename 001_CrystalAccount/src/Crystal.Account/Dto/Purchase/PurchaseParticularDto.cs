/*
 * One line of a purchase: target account, amount and optional cheque number and date.
 */
using System;

namespace Crystal.Account.Dto.Purchase;

public class PurchaseParticularDto
{
    public PurchaseParticularDto(long purchaseTo, decimal amount, string chequeNo, string chequeDate)
    {
        PurchaseTo = purchaseTo;
        PaidAmount = amount;
        ChequeNo = chequeNo;
        ChequeDate = chequeDate;
        // Conversion runs only for a non-empty cheque date; otherwise EngChequeDate remains null
        // and no converter call is made.
        if (!string.IsNullOrEmpty(ChequeDate))
        {
            EngChequeDate = Crystal.DateConverter.Services.DateConverter.ConvertToAd(chequeDate);
        }
    }

    public long PurchaseTo { get; protected set; }
    public decimal PaidAmount { get; protected set; }
    public string ChequeNo { get; protected set; }
    public string ChequeDate { get; protected set; }
    public DateTime? EngChequeDate { get; protected set; }
}
