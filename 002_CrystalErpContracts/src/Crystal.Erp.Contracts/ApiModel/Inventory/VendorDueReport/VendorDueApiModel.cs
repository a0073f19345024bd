/*
 * Filter for the vendor due report.
 */
namespace Crystal.Erp.Contracts.ApiModel.Inventory.VendorDueReport;

public class VendorDueApiModel
{
    /// <summary>
    /// ZeroDueVendor is meant to hold one of the nested constants, but this type does not restrict
    /// it to them.
    /// </summary>
    public string ZeroDueVendor { get; set; }

    public static class ZeroDueVendorOptions
    {
        public const string Hide = "HIDE";
        public const string Show = "SHOW";
    }
}
