/*
 * Carries Android and iOS app link strings for an update.
 */
namespace Crystal.Erp.Contracts.ApiModel.SystemCore.CompanInformation;

public class AppLinkUpdateRequestApiModel
{
    public string AndroidAppLink { get; set; }
    public string IosAppLink { get; set; }
}
