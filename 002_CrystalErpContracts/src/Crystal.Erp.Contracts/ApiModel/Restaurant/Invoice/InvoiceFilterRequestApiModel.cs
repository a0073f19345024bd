/*
 * Holds invoice query filters: nullable branch and customer ids, with the dates and status kept as
 * plain strings rather than parsed dates.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;

public class InvoiceFilterRequestApiModel
{
    public long? BranchId { get; set; }
    public long? CustomerId { get; set; }
    public string FromDate { get; set; }
    public string Status { get; set; }
    public string ToDate { get; set; }
}
