/*
 * Holds the single name sent to create an identity type, null until assigned.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino.IdentityType;

public class IdentityTypeCreateRequestApiModel
{
    public string Name { get; set; } = null!;
}
