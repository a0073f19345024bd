/*
 * Update body for an about section: its own Id, the parent AboutId, and a title and description.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.AboutSection;

public class CmsAboutSectionUpdateRequestApiModel
{
    public long Id { get; set; }

    public long AboutId { get; set; }

    public string Title { get; set; } = null!;

    public string Description { get; set; } = null!;
}
