/*
 * Holds the title, short description and long description sent to create an about entry.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.About;

public class CmsAboutCreateRequestApiModel
{
    public string Title { get; set; } = null!;

    public string ShortDescription { get; set; } = null!;

    public string LongDescription { get; set; } = null!;
}
