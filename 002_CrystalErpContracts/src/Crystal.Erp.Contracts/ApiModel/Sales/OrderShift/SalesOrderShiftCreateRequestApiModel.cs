/*
 * Opens an order shift with a starting amount; the branch id travels as text here.
 */
namespace Crystal.Erp.Contracts.ApiModel.Sales.OrderShift;

public class SalesOrderShiftCreateRequestApiModel
{
    public decimal ShiftStartingAmount { get; set; }

    public string BranchId { get; set; }
}
