/*
 * One transaction report row for a bill, with fiscal year, customer, dates, amounts, print and
 * sync state, and the payment method and transaction id.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.SystemCore.TransactionReport
{
    public class TransactionReportResponseApiModel
    {
        public string FiscalYear { get; set; }
        public long BillNo { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPan { get; set; }
        public DateOnly BillDate { get; set; }
        /// <summary>
        /// A second bill date kept as text, next to the DateOnly BillDate.
        /// </summary>
        public string BillDateNep { get; set; }
        public decimal Amount { get; set; }
        public decimal Discount { get; set; }
        public decimal TaxableAmount { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal TotalAmount { get; set; }
        /// <summary>
        /// This flag, like IsBillPrinted, IsBillActive and IsRealTime, is a string and not a bool,
        /// so its values are whatever text the producer writes.
        /// </summary>
        public string SyncWithIrd { get; set; }
        public string IsBillPrinted { get; set; }
        public string IsBillActive { get; set; }
        /// <summary>
        /// A long rather than a DateTime, so the code that fills it sets its meaning.
        /// </summary>
        public long PrintedTime { get; set; }
        public string EnteredBy { get; set; }
        public string PrintedBy { get; set; }
        public string IsRealTime { get; set; }
        public string PaymentMethod { get; set; }
        /// <summary>
        /// Nullable, so a bill can carry no refund figure.
        /// </summary>
        public decimal? VatRefundAmount { get; set; }
        public string TransactionId { get; set; }
    }
}
