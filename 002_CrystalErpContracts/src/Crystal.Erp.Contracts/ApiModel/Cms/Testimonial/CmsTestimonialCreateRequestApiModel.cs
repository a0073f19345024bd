/*
 * Holds a testimonial's name and content with a numeric Position, stored as a long, used to create
 * it.
 */
namespace Crystal.Erp.Contracts.ApiModel.Cms.Testimonial;

public class CmsTestimonialCreateRequestApiModel
{
    public string Name { get; set; } = null!;

    public string Content { get; set; } = null!;

    public long Position { get; set; }
}
