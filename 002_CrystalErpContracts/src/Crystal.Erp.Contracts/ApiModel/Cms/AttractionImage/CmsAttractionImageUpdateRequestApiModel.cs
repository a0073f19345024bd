/*
 * Update body for an attraction image: its id, the parent attraction id, a required title and an
 * optional link.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.AttractionImage;

public class CmsAttractionImageUpdateRequestApiModel
{
    public long Id { get; set; }

    public long AttractionId { get; set; }

    public string Title { get; set; } = null!;

    public string? Link { get; set; }
}
