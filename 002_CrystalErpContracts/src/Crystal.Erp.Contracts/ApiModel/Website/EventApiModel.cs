/*
 * An event record with name, venue, date and optional details such as banner, organizer and social
 * links. Phone, email and website each have a matching show-in-public bool.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Website
{
    public class EventApiModel
    {
        public long Id { get; set; }
        public string EventName { get; set; }
        public string EventVenue { get; set; }
        public DateTime EventDate { get; set; }
        public string? Description { get; set; }
        public string? BannerImage { get; set; }
        public string? OrganizationName { get; set; }
        public string? EventPageLink { get; set; }      
        public string PhoneNumber { get; set; }     
        /// <summary>
        /// Pairs with PhoneNumber, and ShowEmailInPublic and ShowWebsiteInPublic pair with Email
        /// and Website in the same way.
        /// </summary>
        public bool ShowPhoneNumberInPublic { get; set; }
        public string? Email { get; set; }     
        public bool ShowEmailInPublic { get; set; }
        public string? Website { get; set; }      
        public bool ShowWebsiteInPublic { get; set; }
        /// <summary>
        /// Plain bools are false unless set, so an event is not public or shown on the home page by
        /// default.
        /// </summary>
        public bool IsPublicEvent { get; set; }
        public string? Requirements { get; set; }
        public string? PointOfAttraction { get; set; }
        public bool IsVisibleInHomePage { get; set; }
        public string? FacebookLink { get; set; }
        public string? TwitterLink { get; set; }
    }
}
