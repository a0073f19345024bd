/*
 * Holds only the title sent to create an album.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.Album;

public class CmsAlbumCreateRequestApiModel
{
    public string Title { get; set; } = null!;
}
