/*
 * Update body for a feature whose title and description are nullable, so either may be omitted.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.Feature;

public class CmsFeatureUpdateRequestApiModel
{
    public long Id { get; set; }

    public string? Title { get; set; }

    public string? Description { get; set; }
}
