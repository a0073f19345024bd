/*
 * Names the order and, by string guid, the order item for a Kot print request.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Kot
{
    public class KotPrintRequestApiModel
    {
        public string OrderItemGuid { get; set; }
        public long OrderId { get; set; }
    }
}
