/*
 * Request body for creating a charge class: code and description.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.ChargeClass
{
    public class ChargeClassCreateRequestApiModel
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
