/*
 * Update body for an album image: its id, album id and an optional caption.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.AlbumImage;

public class CmsAlbumImageUpdateRequestApiModel
{
    public long Id { get; set; }

    public string? Caption { get; set; }
    public long AlbumId { get; set; }
}
