/*
 * An album entry with an Id, Title, optional CoverImage and a CreatedDate held as a DateTime.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Website
{
    public class AlbumApiModel
    {
        public long Id { get; set; }
        public string Title { get; set; }
        public string? CoverImage { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
