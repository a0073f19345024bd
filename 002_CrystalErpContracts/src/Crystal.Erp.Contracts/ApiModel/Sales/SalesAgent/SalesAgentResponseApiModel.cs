/*
 * Returns a sales agent's numeric id and name as a pair.
 */
namespace Crystal.Erp.Contracts.ApiModel.Sales.SalesAgent
{
    public class SalesAgentResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
