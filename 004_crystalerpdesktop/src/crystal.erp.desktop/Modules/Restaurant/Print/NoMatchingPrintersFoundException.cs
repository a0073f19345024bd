/*
 * Exception raised when no printer setting matches a restaurant section and area; it keeps both
 * ids and appends them to its Message.
 */
namespace crystal.erp.desktop.Modules.Restaurant.Print;

public class NoMatchingPrintersFoundException(
    long restaurantSectionId,
    long restaurantAreaId,
    string message = "No matching printer is found.") 
    : Exception(message)
{
    public long RestaurantSectionId { get; } = restaurantSectionId;

    public long RestaurantAreaId { get; } = restaurantAreaId;

    public override string Message => $"{base.Message}, Section Id : {RestaurantSectionId}, AreaId : {RestaurantAreaId}";
}
