/*
 * Response body for a stock requisition: its key and status string.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.StockRequisitionDto;

public class StockRequisitionResponseApiModel
{
    public long Id { get; set; }
    public string? Status { get; set; }
}
