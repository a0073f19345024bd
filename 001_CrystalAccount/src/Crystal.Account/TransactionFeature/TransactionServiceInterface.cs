/*
 * Contract for posting accounting transactions. It covers a generic transaction and journal,
 * purchase, purchase return, sales, sales return, payment and receipt entries, each built from its
 * own DTO and returning a long. It also cancels a transaction and records the id of the user who
 * cancelled it.
 */
using Crystal.Account.Dto.Payment;
using Crystal.Account.Dto.Purchase;
using Crystal.Account.Dto.PurchaseReturn;
using Crystal.Account.Dto.Sales;
using Crystal.Account.Dto.SalesReturn;
using Crystal.Account.Dto.Receipt;
using Crystal.Account.Dto.Journal;

namespace Crystal.Account.TransactionFeature;

public interface TransactionServiceInterface
{
	Task<long> CreateTransaction(TransactionDto transactionDto);
	Task CancelTransaction(long transactionId, long cancelledByUserId);
	Task<long> CreateJournal(JournalCreateDto journalDto);
	Task<long> CreatePurchase(PurchaseDto purchaseDto);
	Task<long> CreatePurchaseReturn(PurchaseReturnDto purchaseReturnDto);
	Task<long> CreateSales(SalesDto salesDto);
	Task<long> CreateSalesReturn(SalesReturnDto salesReturnDto);
	Task<long> CreatePayment(PaymentDto paymentDto);
	Task<long> CreateReceipt(ReceiptDto receiptDto);
}
