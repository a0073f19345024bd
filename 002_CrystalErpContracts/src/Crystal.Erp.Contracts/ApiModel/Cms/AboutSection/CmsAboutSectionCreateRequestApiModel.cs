/*
 * Creates one section under the about entry given by AboutId, with its title and description.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.AboutSection;

public class CmsAboutSectionCreateRequestApiModel
{
    public long AboutId { get; set; }

    public string Title { get; set; } = null!;

    public string Description { get; set; } = null!;
}
