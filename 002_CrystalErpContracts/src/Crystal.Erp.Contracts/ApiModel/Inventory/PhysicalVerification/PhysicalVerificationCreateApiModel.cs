/*
 * Describes a new physical verification as header fields plus item lines. Each line gives a
 * variant, a unit and a quantity.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.PhysicalVerification
{
    public class PhysicalVerificationCreateApiModel
    {
        public string TransactionDate { get; set; }
        public long BranchId { get; set; }
        public long StoreId { get; set; }
        public string Type { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Items starts as an empty list, so a new instance can be iterated or appended to without
        /// a null check.
        /// </summary>
        public List<PhysicalVerificationItemCreateApiModel> Items { get; set; } = new List<PhysicalVerificationItemCreateApiModel>();
    }

    public class PhysicalVerificationItemCreateApiModel
    {
        public long VariantId { get; set; }
        public long UnitId { get; set; }
        /// <summary>
        /// Quantity is a long here, so only whole amounts can be expressed when creating.
        /// </summary>
        public long Quantity { get; set; }
    }

}
