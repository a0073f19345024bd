/*
 * List row for an album with the same fields as the detail view but without the image list.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.Album;

public class CmsAlbumListResponseApiModel
{
    public long Id { get; set; }

    public string Title { get; set; } = null!;
    public string? CoverImage { get; set; }
    public DateTime CreatedDate { get; set; }
}
