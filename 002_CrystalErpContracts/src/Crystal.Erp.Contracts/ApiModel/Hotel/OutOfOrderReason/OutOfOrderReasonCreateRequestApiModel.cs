/*
 * Code and description for a new out-of-order reason.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.OutOfOrderReason
{
    public class OutOfOrderReasonCreateRequestApiModel
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
