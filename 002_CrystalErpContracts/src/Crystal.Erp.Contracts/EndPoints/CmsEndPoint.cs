/*
 * Route strings for the content management module, grouped by resource. Each group has a base path
 * and, for most, a placeholder name and activate and deactivate routes. ModuleSegment ends with
 * "/", so base paths append bare names such as "testimonial" with no leading slash, and adding one
 * would produce a double slash. Doubled braces in the interpolated constants emit literal
 * placeholders, so TestimonialActivate is "/Cms/api/testimonial/{testimonialId}/activate".
 */
namespace Crystal.Erp.Contracts.EndPoints
{
    public static class CmsEndPoint
    {
        public const string ModuleSegment = "/Cms/api/";


        // home-page-slider
        public const string HomePageSliderBaseEndPoint = ModuleSegment + "home-page-slider";
        /// <summary>
        /// Holds the same text as the {homePageSliderId} segment spelled out in the two routes
        /// below. Changing only this constant leaves those routes as they are.
        /// </summary>
        public const string HomePageSliderId = "{homePageSliderId}";
        public const string HomePageSliderActivate = $"{HomePageSliderBaseEndPoint}/{{homePageSliderId}}/activate";

        public const string HomePageSliderDeactivate = $"{HomePageSliderBaseEndPoint}/{{homePageSliderId}}/deactivate";

        // testimonial
        public const string TestimonialBaseEndPoint = ModuleSegment + "testimonial";
        public const string TestimonialId = "{testimonialId}";
        public const string TestimonialActivate = $"{TestimonialBaseEndPoint}/{{testimonialId}}/activate";

        public const string TestimonialDeactivate = $"{TestimonialBaseEndPoint}/{{testimonialId}}/deactivate";

        // feature
        public const string FeatureBaseEndPoint = ModuleSegment + "feature";
        public const string FeatureId = "{featureId}";
        public const string FeatureActivate = $"{FeatureBaseEndPoint}/{{featureId}}/activate";

        public const string FeatureDeactivate = $"{FeatureBaseEndPoint}/{{featureId}}/deactivate";

        // attraction
        public const string AttractionBaseEndPoint = ModuleSegment + "attraction";
        public const string AttractionId = "{attractionId}";

        // attraction-image
        public const string AttractionImageBaseEndPoint = ModuleSegment + "attraction-image";
        public const string AttractionImageId = "{attractionImageId}";
        public const string AttractionImageActivate = $"{AttractionImageBaseEndPoint}/{{attractionImageId}}/activate";
        public const string AttractionImageDeactivate = $"{AttractionImageBaseEndPoint}/{{attractionImageId}}/deactivate";

        /// <summary>
        /// Nests two placeholders:
        /// "/Cms/api/attraction-image/{attractionId}/attraction-image/{attractionImageId}". The
        /// first name matches the text in AttractionId, so a caller fills both ids.
        /// </summary>
        public const string GetAttractionImage = $"{AttractionImageBaseEndPoint}/{{attractionId}}/attraction-image/{{attractionImageId}}";


        // album
        public const string AlbumBaseEndPoint = ModuleSegment + "album";
        public const string AlbumId = "{albumId}";
        public const string AlbumActivate = $"{AlbumBaseEndPoint}/{{albumId}}/activate";

        public const string AlbumDeactivate = $"{AlbumBaseEndPoint}/{{albumId}}/deactivate";

        // album-image
        public const string AlbumImageBaseEndPoint = ModuleSegment + "album-image";
        public const string AlbumImageId = "{albumImageId}";
        public const string AlbumImageActivate = $"{AlbumImageBaseEndPoint}/{{albumImageId}}/activate";
        public const string AlbumImageDeactivate = $"{AlbumImageBaseEndPoint}/{{albumImageId}}/deactivate";

        /// <summary>
        /// Same two-placeholder shape as GetAttractionImage, giving
        /// "/Cms/api/album-image/{albumId}/album-image/{albumImageId}".
        /// </summary>
        public const string GetAlbumImage = $"{AlbumImageBaseEndPoint}/{{albumId}}/album-image/{{albumImageId}}";

        // website-settings
        public const string WebsiteSettingsBaseEndPoint = ModuleSegment + "website-settings";

        // about
        public const string AboutBaseEndPoint = ModuleSegment + "about";
        public const string AboutId = "{aboutId}";

        // about- section
        public const string AboutSectionBaseEndPoint = ModuleSegment + "about-section";
        /// <summary>
        /// The constant is named AboutSectionId, but its placeholder text is "{sectionId}". The
        /// activate and deactivate routes below use that text, so route values must carry that
        /// name.
        /// </summary>
        public const string AboutSectionId = "{sectionId}";
        public const string AboutSectionActivate = $"{AboutSectionBaseEndPoint}/{{sectionId}}/activate";
        public const string AboutSectionDeactivate = $"{AboutSectionBaseEndPoint}/{{sectionId}}/deactivate";
        /// <summary>
        /// Keys the route on {aboutId}, the text held by AboutId, rather than on a section id.
        /// </summary>
        public const string GetAboutSectionsByAboutId = $"{AboutSectionBaseEndPoint}/{{aboutId}}/sections";

        // business-hour
        public const string BusinessHourBaseEndPoint = ModuleSegment + "business-hour";
        public const string BusinessHourId = "{businessHourId}";
        public const string BusinessHourActivate = $"{BusinessHourBaseEndPoint}/{{businessHourId}}/activate";
        public const string BusinessHourDeactivate = $"{BusinessHourBaseEndPoint}/{{businessHourId}}/deactivate";

        // company-contact-detail
        public const string CompanyContactDetailBaseEndPoint = ModuleSegment + "company-contact-detail";

    }
}
