/*
 * Describes a new rejection-out entry against a vendor from a store. Its item lines give a
 * variant, a unit and a decimal quantity.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.RejectionOut
{
    public class RejectionOutCreateApiModel
    {
        public long StoreId { get; set; }
        public long BranchId { get; set; }
        public long VendorId { get; set; }
        public string? TransactionDate { get; set; }
        public string? Remarks { get; set; }
        /// <summary>
        /// Items is a public field, not a property. It is initialized to an empty list so lines can
        /// be added straight away.
        /// </summary>
        public List<RejectionOutItemCreateApiModel> Items = new List<RejectionOutItemCreateApiModel>();
    }

    public class RejectionOutItemCreateApiModel
    {
        public long VariantId { get; set; }
        public long UnitId { get; set; }
        public decimal Quantity { get; set; }
    }
}
