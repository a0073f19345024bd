/*
 * One line of a purchase return: the account it comes from, amount and optional cheque number and
 * date.
 */
using System;

namespace Crystal.Account.Dto.PurchaseReturn;

public class PurchaseReturnParticularDto
{
    public PurchaseReturnParticularDto(long purchaseReturnFrom, decimal amount, string chequeNo, string chequeDate)
    {
        PurchaseReturnFrom = purchaseReturnFrom;
        PaidAmount = amount;
        ChequeNo = chequeNo;
        ChequeDate = chequeDate;
        // A null or empty cheque date skips conversion, leaving EngChequeDate null for lines
        // settled without a cheque.
        if (!string.IsNullOrEmpty(ChequeDate))
        {
            EngChequeDate = Crystal.DateConverter.Services.DateConverter.ConvertToAd(chequeDate);
        }
    }

    public long PurchaseReturnFrom { get; protected set; }
    public decimal PaidAmount { get; protected set; }
    public string ChequeNo { get; protected set; }
    public string ChequeDate { get; protected set; }
    public DateTime? EngChequeDate { get; protected set; }
}
