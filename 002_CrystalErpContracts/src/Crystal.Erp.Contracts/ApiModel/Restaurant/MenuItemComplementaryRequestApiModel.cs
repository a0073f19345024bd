/*
 * Carries a menu item id and a decimal rate in one request.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant;

public class MenuItemComplementaryRequestApiModel
{
    public long MenuItemId { get; set; }
    public decimal Rate { get; set; }
}
