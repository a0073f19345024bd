/*
 * Returns one album's id, title, optional cover image and creation date with its image list, which
 * holds null until assigned.
 */
using Crystal.Erp.Contracts.ApiModel.Cms.AlbumImage;

namespace Crystal.Erp.Contracts.ApiModel.Cms.Album;

public class CmsAlbumDetailResponseApiModel
{
    public long Id { get; set; }

    public string Title { get; set; } = null!;
    public string? CoverImage { get; set; }
    public DateTime CreatedDate { get; set; }

    public List<CmsAlbumImageResponseApiModel> Images { get; set; } = null!;
}
