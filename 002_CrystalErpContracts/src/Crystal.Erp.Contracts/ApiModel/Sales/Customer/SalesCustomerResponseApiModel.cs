/*
 * Returns a customer's numeric id and name as a pair.
 */
namespace Crystal.Erp.Contracts.ApiModel.Sales.Customer
{
    public class SalesCustomerResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
