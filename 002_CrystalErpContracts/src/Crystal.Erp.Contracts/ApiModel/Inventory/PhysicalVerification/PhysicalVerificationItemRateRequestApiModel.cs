/*
 * Asks for the rate of one stock SKU in one unit at one store.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.PhysicalVerification;

public class PhysicalVerificationItemRateRequestApiModel
{
    public long StoreId { get; set; }
    public long StockSkuId { get; set; }
    public long UnitId { get; set; }
}
