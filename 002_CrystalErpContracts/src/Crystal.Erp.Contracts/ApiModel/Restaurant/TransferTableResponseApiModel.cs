/*
 * Result of moving a table's order. It gives the source and destination orders together with their
 * table ids and branch, plus a flag marking a full transfer.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant;

public class TransferTableResponseApiModel
{
    public TableOrderResponseApiModel SourceOrder { get; set; }
    public long SourceTableId { get; set; }
    public long BranchId { get; set; }

    public TableOrderResponseApiModel DestinationOrder { get; set; }
    public long DestinationTableId { get; set; }
    public bool IsFullTransfer { get; set; }
}
