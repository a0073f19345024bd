/*
 * Holds the transaction id returned for a due payment.
 */
namespace crystal.erp.desktop.Models.Api
{
    public struct DuePaymentResponse
    {
        public long TransactionId { get; set; }
    }
}
