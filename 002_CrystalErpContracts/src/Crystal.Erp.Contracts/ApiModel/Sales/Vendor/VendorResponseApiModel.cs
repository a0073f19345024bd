/*
 * Returns a vendor's numeric id and name as a pair.
 */
namespace Crystal.Erp.Contracts.ApiModel.Sales.Vendor
{
    public class VendorResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
