/*
 * Title and Description are nullable here, unlike the create body, so an update may leave either
 * out.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.Attraction;

public class CmsAttractionUpdateRequestApiModel
{
    public long Id { get; set; }

    public string? Title { get; set; }

    public string? Description { get; set; }
}
