/*
 * Pairs a store's numeric id with its name, with no logic.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory;

public class StoreResponseApiModel
{
    public long Id { get; set; }
    public string Name { get; set; }
}
