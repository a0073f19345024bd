/*
 * Flat response row for a list of non-chargeable checkout approval requests, holding int
 * identifiers plus names of the related branch, table, type and acting user. Each date is a
 * DateTime with its time held separately as a string.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.NonChargeable
{
    public class NoneChargeableCheckoutRequestListResponseApiModel
    {
        public int NonChargeableCheckoutApprovalRequestId { get; set; }
        public int OrderId { get; set; }
        public int CreatedByUser { get; set; }
        public int RequestByUser { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CreatedTime { get; set; }
        public int ActionByUser { get; set; }
        public DateTime ActionDate { get; set; }
        public string ActionTime { get; set; }
        public string NonChargeableCheckoutStatus { get; set; }
        public string Branch { get; set; }
        public string NonChargeableTypeName { get; set; }
        public string TableName { get; set; }
        public string ActionPerformedByUserName { get; set; }
    }
}
