/*
 * Adds the target Id to the out-of-order reason create fields.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.OutOfOrderReason
{
    public class OutOfOrderReasonUpdateRequestApiModel: OutOfOrderReasonCreateRequestApiModel
    {
        public long Id { get; set; }
    }
}
