/*
 * Holds every URL path of the hotel module: business day, dashboard, guests, companies, messaging
 * setups, housekeeping, room service, rooms and their catalogues, charges, rates and guest types.
 * Most resources follow one pattern: a base path for list and create, a placeholder constant, and
 * single, activate and deactivate paths that embed that placeholder. Callers fill the placeholder
 * by string replacement. The few helper methods instead build the path from a room id directly.
 */
namespace Crystal.Erp.Contracts.EndPoints;

public static class HotelEndPoint
{
    /// <summary>
    /// Ends in a slash, so every suffix below is joined without one; "room" gives
    /// "/Hotel/api/room".
    /// </summary>
    public const string ModuleSegment = "/Hotel/api/";
    public const string BusinessDayBaseEndPoint = ModuleSegment + "business-day";
    public const string CheckOutTodayEndPoint = ModuleSegment + "checkout-today";
    public const string HotelOrderShiftBaseEndPoint = ModuleSegment + "order-shift";

    /// <summary>
    /// Unlike the ModuleSegment paths, these strings have no leading slash. Under standard
    /// relative-URI resolution they resolve against the base address's path rather than replacing
    /// it.
    /// </summary>
    public const string HotelAgentEndPoint = "Hotel/api/agent";
    public const string HotelBillMessageEndPoint = "Hotel/api/billmessage"; 

    /// <summary>
    /// Both dashboard paths share the "dashboard" prefix; the summary data sits one segment below
    /// it.
    /// </summary>
    public const string HotelDashboard = ModuleSegment + "dashboard";
    public const string SummaryData = ModuleSegment + "dashboard/summary-data";

    public const string HotelAmenityEndPoint = "Hotel/api/amenity";
    public const string HotelPaymentMethodBaseEndPoint = ModuleSegment + "payment-method";
    /// <summary>
    /// Each …IdName constant is the token that callers replace in the matching single, activate or
    /// deactivate paths. The activate and deactivate paths here write the "{id}" text inline, so it
    /// must stay equal to this constant's value.
    /// </summary>
    public const string HotelPaymentMethodIdName = "{id}";
    public const string HotelPaymentMethodActivateEndPoint = ModuleSegment + "payment-method/{id}/activate";
    public const string HotelPaymentMethodDeactivateEndPoint = ModuleSegment + "payment-method/{id}/deactivate";
    public const string InHouseGuestBaseEndPoint = ModuleSegment + "in-house-guest";
    public const string CompanyGroupBaseEndPoint = ModuleSegment + "company-group";
    public const string OutOfOrderRoomBaseEndPoint = ModuleSegment + "out-of-order-room";
    public const string GuestGroupBaseEndPoint = ModuleSegment + "guest-group";

    public const string EmailTemplateBaseEndPoint = ModuleSegment + "email-template-setup";
    public const string EmailTemplateIdName = "{id}";
    /// <summary>
    /// Neither path holds an id token, so replacing EmailTemplateIdName in them leaves them
    /// unchanged; any id has to travel outside the path.
    /// </summary>
    public const string EmailTemplateActivateEndPoint = ModuleSegment + "email-template-setup/activate";
    public const string EmailTemplateDeactivateEndPoint = ModuleSegment + "email-template-setup/deactivate";

    public const string GuestBaseEndPoint = ModuleSegment + "hotel-guest";
    public const string GuestIdName = "{id}"; 
    /// <summary>
    /// Replacing GuestIdName with 12 gives "/Hotel/api/hotel-guest/12", and the activate path gives
    /// "/Hotel/api/hotel-guest/12/activate".
    /// </summary>
    public const string GuestSingleEndPoint = ModuleSegment + "hotel-guest/" + GuestIdName;
    public const string GuestActivateEndPoint = ModuleSegment + "hotel-guest/" + GuestIdName + "/activate";
    public const string GuestDeactivateEndPoint = ModuleSegment + "hotel-guest/" + GuestIdName + "/deactivate";

    public const string HotelSendSmsToCustomerBaseEndPoint = ModuleSegment + "send-sms-to-customer-setting";
    public const string HotelSendSmsToCustomerIdName = "{id}";
    /// <summary>
    /// The "{id}" here is written inline, so it matches HotelSendSmsToCustomerIdName only while
    /// that constant stays "{id}".
    /// </summary>
    public const string HotelSendSmsToCustomerActivateEndPoint = ModuleSegment + "send-sms-to-customer-setting/{id}/activate";
    public const string HotelSendSmsToCustomerDeactivateEndPoint = ModuleSegment + "send-sms-to-customer-setting/{id}/deactivate";

    public const string SmsTemplateBaseEndPoint = ModuleSegment + "sms-template-setup";
    public const string SmsTemplateIdName = "{id}";
    /// <summary>
    /// As with the email templates, these paths hold no id token, so a Replace of SmsTemplateIdName
    /// has nothing to fill.
    /// </summary>
    public const string SmsTemplateActivateEndPoint = ModuleSegment + "sms-template-setup/activate";
    public const string SmsTemplateDeactivateEndPoint = ModuleSegment + "sms-template-setup/deactivate";

    public const string HotelSendEmailToCustomerBaseEndPoint = ModuleSegment + "send-email-to-customer-setting";
    public const string HotelSendEmailToCustomerIdName = "{id}";
    /// <summary>
    /// Same pattern as the SMS setting: the id token sits between the resource name and the action.
    /// </summary>
    public const string HotelSendEmailToCustomerActivateEndPoint = ModuleSegment + "send-email-to-customer-setting/{id}/activate";
    public const string HotelSendEmailToCustomerDeactivateEndPoint = ModuleSegment + "send-email-to-customer-setting/{id}/deactivate";

    public const string HotelCompanyBaseEndPoint = ModuleSegment + "company";
    public const string HotelCompanyIdName = "{id}";
    /// <summary>
    /// These are built from HotelCompanyIdName instead of a literal, so changing that constant
    /// changes the token in all three paths at once.
    /// </summary>
    public const string HotelCompanySingleEndPoint = ModuleSegment + "company/" + HotelCompanyIdName;
    public const string HotelCompanyActivateEndPoint = ModuleSegment + "company/" + HotelCompanyIdName + "/activate";
    public const string HotelCompanyDeactivateEndPoint = ModuleSegment + "company/" + HotelCompanyIdName + "/deactivate";

    public const string OutOfOrderReasonBaseEndPoint = ModuleSegment + "out-of-order-reason";
    public const string OutOfOrderReasonIdName = "{id}";
    /// <summary>
    /// The deactivate constant keeps its name as spelled, and its path ends in "/deactivate" like
    /// the others.
    /// </summary>
    public const string OutOfOrderReasonActivateEndPoint = ModuleSegment + "out-of-order-reason/" + OutOfOrderReasonIdName + "/activate";
    public const string OutOfOrderReasonDectivateEndPoint = ModuleSegment + "out-of-order-reason/" + OutOfOrderReasonIdName + "/deactivate";

    /// <summary>
    /// Housekeeping status changes for a room use this base through the RoomMarkAs… helpers below,
    /// not a token path.
    /// </summary>
    public const string HouseKeepingBaseEndPoint = ModuleSegment + "house-keeping";
    public const string HouseKeepingAreaBaseEndPoint = ModuleSegment + "house-keeping-area";
    public const string HouseKeepingAreaIdName = "{id}";
    /// <summary>
    /// Replacing HouseKeepingAreaIdName with 4 gives "/Hotel/api/house-keeping-area/4/activate".
    /// </summary>
    public const string HouseKeepingAreaActivateEndPoint = ModuleSegment + "house-keeping-area/{id}/activate";
    public const string HouseKeepingAreaDeactivateEndPoint = ModuleSegment + "house-keeping-area/{id}/deactivate";

    public const string HouseKeepingAttendantBaseEndPoint = ModuleSegment + "house-keeping-attendant";
    public const string HouseKeepingAttendantIdName = "{id}";
    public const string HouseKeepingAttendantActivateEndPoint = ModuleSegment + "house-keeping-attendant/{id}/activate";
    public const string HouseKeepingAttendantDeactivateEndPoint = ModuleSegment + "house-keeping-attendant/{id}/deactivate";

    public const string RoomServiceCategoryBaseEndPoint = ModuleSegment + "room-service-category";
    public const string RoomServiceCategoryIdName = "{id}";
    public const string RoomServiceCategorySingleEndPoint = ModuleSegment + "room-service-category/" + RoomServiceCategoryIdName;
    public const string RoomServiceCategoryActivateEndPoint = ModuleSegment + "room-service-category/" + RoomServiceCategoryIdName + "/activate";
    public const string RoomServiceCategoryDeactivateEndPoint = ModuleSegment + "room-service-category/" + RoomServiceCategoryIdName + "/deactivate";
    public const string RoomsByHouseKeepingAreaBaseEndPoint = ModuleSegment + "rooms-by-house-keeping-area";
    public const string RoomsByHouseKeepingAreaIdName = "{id}";
    /// <summary>
    /// The id token sits in the middle of the path, so the action suffix "/assign-room" stays after
    /// the replaced id.
    /// </summary>
    public const string RoomsByHouseKeepingAreaAssignRoomEndPoint = ModuleSegment + "rooms-by-house-keeping-area/{id}/assign-room";
    /// <summary>
    /// These join the room id directly under "house-keeping/"; roomId 15 gives
    /// "/Hotel/api/house-keeping/15/mark-as-clean", and the dirty variant ends in "/mark-as-dirty".
    /// </summary>
    public static string RoomMarkAsCleanEndPoint(long roomId) => ModuleSegment + "house-keeping/" + roomId.ToString() + "/mark-as-clean";
    public static string RoomMarkAsDirtyEndPoint(long roomId) => ModuleSegment + "house-keeping/" + roomId.ToString() + "/mark-as-dirty";
    /// <summary>
    /// This is built under the rooms-by-house-keeping-area path, keyed by the room id; roomId 15
    /// gives "/Hotel/api/rooms-by-house-keeping-area/15/house-keeping-area-assign-to-room".
    /// </summary>
    public static string HouseKeepingAreaAssignedToRoomEndPoint(long roomId) => ModuleSegment + "rooms-by-house-keeping-area/" + roomId.ToString() + "/house-keeping-area-assign-to-room";

    public const string HouseKeepingTaskTypeBaseEndPoint = ModuleSegment + "house-keeping-task-type";
    public const string HouseKeepingTaskTypeIdName = "{id}";
    /// <summary>
    /// The single path is the base plus "/{id}", so replacing the token with 9 gives
    /// "/Hotel/api/house-keeping-task-type/9".
    /// </summary>
    public const string HouseKeepingTaskTypeSingleEndPoint = ModuleSegment + "house-keeping-task-type/{id}";
    public const string HouseKeepingTaskTypeActivateEndPoint = ModuleSegment + "house-keeping-task-type/{id}/activate";
    public const string HouseKeepingTaskTypeDeactivateEndPoint = ModuleSegment + "house-keeping-task-type/{id}/deactivate";

    public const string RoomServiceBaseEndPoint = ModuleSegment + "room-service";
    public const string RoomServiceIdName = "{id}";
    public const string RoomServiceSingleEndPoint = ModuleSegment + "room-service/{id}";
    public const string RoomServiceActivateEndPoint = ModuleSegment + "room-service/{id}/activate";
    public const string RoomServiceDeactivateEndPoint = ModuleSegment + "room-service/{id}/deactivate";
    /// <summary>
    /// Besides activate and deactivate, a room service entry has complete and cancel actions, with
    /// the same "{id}" token before the action.
    /// </summary>
    public const string RoomServiceMarkAsCompleteEndPoint = ModuleSegment + "room-service/{id}/complete";
    public const string RoomServiceCancelEndPoint = ModuleSegment + "room-service/{id}/cancel";

    public const string RoomFloorBaseEndPoint = ModuleSegment + "room-floor";
    public const string RoomFloorIdName = "{id}";
    public const string RoomFloorSingleEndPoint = ModuleSegment + "room-floor/{id}";
    public const string RoomFloorActivateEndPoint = ModuleSegment + "room-floor/{id}/activate";
    public const string RoomFloorDeactivateEndPoint = ModuleSegment + "room-floor/{id}/deactivate";

    public const string RoomBaseEndPoint = ModuleSegment + "room";
    /// <summary>
    /// The room's own single, activate and deactivate paths appear after the room-amenity group but
    /// use this same "{id}" token.
    /// </summary>
    public const string RoomIdName = "{id}";

    /// <summary>
    /// Amenity paths are split around the literal "{id}"; the joined result is
    /// "/Hotel/api/room-amenity/{id}/activate".
    /// </summary>
    public const string RoomAmenityActivateEndPoint = ModuleSegment + "room-amenity/" + "{id}" + "/activate";
    public const string RoomAmenityDeactivateEndPoint = ModuleSegment + "room-amenity/" + "{id}" + "/deactivate";
    public const string RoomAmenityBaseEndPoint = ModuleSegment + "room-amenity";
    public const string RoomAmenityIdName = "{id}";

    public const string RoomSingleEndPoint = ModuleSegment + "room/{id}";
    public const string RoomActivateEndPoint = ModuleSegment + "room/{id}/activate";
    public const string RoomDeactivateEndPoint = ModuleSegment + "room/{id}/deactivate";

    public const string RoomItemBaseEndPoint = ModuleSegment + "room-item";
    public const string RoomItemIdName = "{id}";

    public const string RoomItemSingleEndPoint = ModuleSegment + "room-item/{id}";
    public const string RoomItemActivateEndPoint = ModuleSegment + "room-item/{id}/activate";
    public const string RoomItemDeactivateEndPoint = ModuleSegment + "room-item/{id}/deactivate";

    /// <summary>
    /// Room item and room item master are separate resources with their own bases, though each
    /// follows the same base, single, activate and deactivate layout.
    /// </summary>
    public const string RoomItemMasterBaseEndPoint = ModuleSegment + "room-item-master";
    public const string RoomItemMasterIdName = "{id}";

    public const string RoomItemMasterSingleEndPoint = ModuleSegment + "room-item-master/{id}";
    public const string RoomItemMasterActivateEndPoint = ModuleSegment + "room-item-master/{id}/activate";
    public const string RoomItemMasterDeactivateEndPoint = ModuleSegment + "room-item-master/{id}/deactivate";

    public const string RoomClassBaseEndPoint = ModuleSegment + "room-class";
    public const string RoomClassIdName = "{id}";

    public const string RoomClassSingleEndPoint = ModuleSegment + "room-class/{id}";
    public const string RoomClassActivateEndPoint = ModuleSegment + "room-class/{id}/activate";
    public const string RoomClassDeactivateEndPoint = ModuleSegment + "room-class/{id}/deactivate";

    public const string RoomTypeBaseEndPoint = ModuleSegment + "room-type";
    public const string RoomTypeIdName = "{id}";

    public const string RoomTypeSingleEndPoint = ModuleSegment + "room-type/{id}";
    public const string RoomTypeActivateEndPoint = ModuleSegment + "room-type/{id}/activate";
    public const string RoomTypeDeactivateEndPoint = ModuleSegment + "room-type/{id}/deactivate";

    public const string ChargeMasterBaseEndPoint = ModuleSegment + "charge-master";
    /// <summary>
    /// The charge master token is "{chargeId}", not "{id}", so callers must replace
    /// ChargeMasterIdName; 3 gives "/Hotel/api/charge-master/3/activate".
    /// </summary>
    public const string ChargeMasterIdName = "{chargeId}";
    public const string ChargeMasterActivateEndPoint = ModuleSegment + "charge-master/{chargeId}/activate";
    public const string ChargeMasterDeactivateEndPoint = ModuleSegment + "charge-master/{chargeId}/deactivate";

    public const string ChargeClassBaseEndPoint = ModuleSegment + "charge-class";
    public const string ChargeClassIdName = "{id}";
    public const string ChargeClassSingleEndPoint = ModuleSegment + "charge-class/{id}";
    public const string ChargeClassActivateEndPoint = ModuleSegment + "charge-class/{id}/activate";
    public const string ChargeClassDeactivateEndPoint = ModuleSegment + "charge-class/{id}/deactivate";

    public const string ChargeTypeBaseEndPoint = ModuleSegment + "charge-type";
    public const string ChargeTypeIdName = "{id}";
    public const string ChargeTypeSingleEndPoint = ModuleSegment + "charge-type/{id}";
    public const string ChargeTypeActivateEndPoint = ModuleSegment + "charge-type/{id}/activate";
    public const string ChargeTypeDeactivateEndPoint = ModuleSegment + "charge-type/{id}/deactivate";

    /// <summary>
    /// The rate class, rate category and rate group paths are built the same way, each under its
    /// own segment and with an "{id}" token.
    /// </summary>
    public const string RateClassBaseEndPoint = ModuleSegment + "rate-class";
    public const string RateClassIdName = "{id}";
    public const string RateClassSingleEndPoint = ModuleSegment + "rate-class/{id}";
    public const string RateClassActivateEndPoint = ModuleSegment + "rate-class/{id}/activate";
    public const string RateClassDeactivateEndPoint = ModuleSegment + "rate-class/{id}/deactivate";

    public const string RateCategoryBaseEndPoint = ModuleSegment + "rate-category";
    public const string RateCategoryIdName = "{id}";
    public const string RateCategorySingleEndPoint = ModuleSegment + "rate-category/{id}";
    public const string RateCategoryActivateEndPoint = ModuleSegment + "rate-category/{id}/activate";
    public const string RateCategoryDeactivateEndPoint = ModuleSegment + "rate-category/{id}/deactivate";

    public const string RateGroupBaseEndPoint = ModuleSegment + "rate-group";
    public const string RateGroupIdName = "{id}";
    public const string RateGroupSingleEndPoint = ModuleSegment + "rate-group/{id}";
    public const string RateGroupActivateEndPoint = ModuleSegment + "rate-group/{id}/activate";
    public const string RateGroupDeactivateEndPoint = ModuleSegment + "rate-group/{id}/deactivate";

    /// <summary>
    /// Replacing GuestTypeIdName with 2 gives "/Hotel/api/guest-type/2/deactivate" in the
    /// deactivate path.
    /// </summary>
    public const string GuestTypeBaseEndPoint = ModuleSegment + "guest-type";
    public const string GuestTypeIdName = "{id}";
    public const string GuestTypeSingleEndPoint = ModuleSegment + "guest-type/{id}";
    public const string GuestTypeActivateEndPoint = ModuleSegment + "guest-type/{id}/activate";
    public const string GuestTypeDeactivateEndPoint = ModuleSegment + "guest-type/{id}/deactivate";
}
