/*
 * Returns a sales area's numeric id and name as a pair.
 */
namespace Crystal.Erp.Contracts.ApiModel.Sales.SalesArea
{
    public class SalesAreaResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
