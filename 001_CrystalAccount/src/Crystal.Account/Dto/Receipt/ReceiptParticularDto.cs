/*
 * One line of a receipt: source account, amount and optional cheque number and date.
 */
using System;

namespace Crystal.Account.Dto.Receipt;

public class ReceiptParticularDto
{
    public ReceiptParticularDto(long receiptFrom, decimal amount, string chequeNo, string chequeDate)
    {
        ReceiptFrom = receiptFrom;
        PaidAmount = amount;
        ChequeNo = chequeNo;
        ChequeDate = chequeDate;
        // Conversion happens only here; setting ChequeDate later through its public setter leaves
        // EngChequeDate as it was.
        if (!string.IsNullOrEmpty(ChequeDate))
        {
            EngChequeDate = Crystal.DateConverter.Services.DateConverter.ConvertToAd(chequeDate);
        }
    }

    public long ReceiptFrom { get; set; }
    public decimal PaidAmount { get; set; }
    public string ChequeNo { get; set; }
    public string ChequeDate { get; set; }
    public DateTime? EngChequeDate { get; set; }
}
