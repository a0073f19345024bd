/*
 * Request body that cancels one requisition by key, with optional remarks.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.StockRequisitionDto;

public class StockRequisitionCancelRequestApiModel
{
    public long RequisitionId { get; set; }
    public string? Remarks { get; set; }
}
