/*
 * Create body for an album image: the target album id and an optional caption.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.AlbumImage;

public class CmsAlbumImageCreateRequestApiModel
{
    public string? Caption { get; set; }

    public long AlbumId { get; set; }
}
