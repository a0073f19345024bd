/*
 * Adds the target Id to the fields inherited from ChargeClassCreateRequestApiModel.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.ChargeClass
{
    public class ChargeClassUpdateRequestApiModel : ChargeClassCreateRequestApiModel
    {

        public long Id { get; set; }

    }
}
