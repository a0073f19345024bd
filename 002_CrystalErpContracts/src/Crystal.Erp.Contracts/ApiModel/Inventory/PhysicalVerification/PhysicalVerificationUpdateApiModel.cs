/*
 * Carries an edit of an existing physical verification identified by Id. It has the same header
 * fields as creation and a list of item lines.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.PhysicalVerification
{
    public class PhysicalVerificationUpdateApiModel
    {
        public long Id { get; set; }
        public string TransactionDate { get; set; }
        public long BranchId { get; set; }
        public long StoreId { get; set; }
        public string Type { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Items starts as an empty list rather than null.
        /// </summary>
        public List<PhysicalVerificationItemUpdateApiModel> Items { get; set; } = new List<PhysicalVerificationItemUpdateApiModel>();
    }
    public class PhysicalVerificationItemUpdateApiModel
    {
        /// <summary>
        /// Id is nullable, so a line can be sent without an existing id. Each line also carries a
        /// Status string, and its Quantity is a decimal rather than a long.
        /// </summary>
        public long? Id { get; set; }
        public long VariantId { get; set; }
        public long UnitId { get; set; }
        public decimal Quantity { get; set; }
        public string Status { get; set; }
    }
}
