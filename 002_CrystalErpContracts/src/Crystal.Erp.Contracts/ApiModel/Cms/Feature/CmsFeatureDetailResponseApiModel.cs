/*
 * Returns a feature's id, title and image path; the response carries no description.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.Feature;

public class CmsFeatureDetailResponseApiModel
{
    public long Id { get; set; }

    public string Title { get; set; } = null!;

    public string Image { get; set; } = null!;
}
