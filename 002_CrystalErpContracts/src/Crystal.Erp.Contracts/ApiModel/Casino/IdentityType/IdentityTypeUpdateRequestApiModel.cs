/*
 * Update body for an identity type: the id of the entry and its new name.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino.IdentityType;

public class IdentityTypeUpdateRequestApiModel
{
    public long Id { get; set; }
    public string Name { get; set; } = null!;
}
