/*
 * Carries an edit to an existing receipt note: header ids, an optional date string, totals and a
 * list of voucher lines.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.ReceiptNote
{
    public class ReceiptNoteUpdateApiModel
    {
        public long Id { get; set; }
        public long BranchId { get; set; }
        /// <summary>
        /// UserId may be null. VendorId, StoreId and CustomerId are non-nullable and read 0 when
        /// not supplied.
        /// </summary>
        public long? UserId { get; set; }
        public long VendorId { get; set; }
        public long StoreId { get; set; }
        public string? TransactionDate { get; set; }
        public decimal GrandTotal { get; set; }
        public decimal TaxAmount { get; set; }
        public string Remark { get; set; }
        public long CustomerId { get; set; }
        /// <summary>
        /// VoucherItems starts empty, so code can append lines without a null check.
        /// </summary>
        public List<VoucherItemUpdateApiModel> VoucherItems { get; set; } = new List<VoucherItemUpdateApiModel>();
    }
}
