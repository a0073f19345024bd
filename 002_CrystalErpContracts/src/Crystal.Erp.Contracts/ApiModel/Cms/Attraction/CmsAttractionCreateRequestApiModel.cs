/*
 * Holds the title and description sent to create an attraction.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.Attraction;

public class CmsAttractionCreateRequestApiModel
{
    public string Title { get; set; } = null!;

    public string Description { get; set; } = null!;
}
