/*
 * Holds the title and description sent to create a feature.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.Feature;

public class CmsFeatureCreateRequestApiModel
{
    public string Title { get; set; } = null!;

    public string Description { get; set; } = null!;
}
