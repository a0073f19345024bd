/*
 * One album image with an optional caption, the image, an optional thumbnail and the AlbumId of
 * the album it belongs to.
 */
namespace Crystal.Erp.Contracts.ApiModel.Website
{
    public class AlbumImageApiModel
    {
        public long Id { get; set; }
        public string? Caption { get; set; }
        public string Image { get; set; }
        public string? ImageThumbnail { get; set; }
        public long AlbumId { get; set; }
    }
}
