/*
 * The required modifier makes object initializers set DateType, or compilation fails.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.GlobalDateSetting;

public class GlobalDateCreateRequestApiModel
{
    public required string DateType { get; set; }
}
