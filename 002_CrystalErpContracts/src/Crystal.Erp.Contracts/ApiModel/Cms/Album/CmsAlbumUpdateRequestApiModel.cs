/*
 * Update body for an album: its id and a new title.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.Album;

public class CmsAlbumUpdateRequestApiModel
{
    public long Id { get; set; }
    public string Title { get; set; } = null!;
}
