/*
 * Returns one album image with its album id, image path, optional thumbnail and caption; Caption
 * is non-nullable here though optional when creating.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.AlbumImage;

public class CmsAlbumImageResponseApiModel
{
    public long Id { get; set; }

    public long AlbumId { get; set; }

    public string Image { get; set; } = null!;

    public string? ImageThumbnail { get; set; }

    public string Caption { get; set; } = null!;
}
