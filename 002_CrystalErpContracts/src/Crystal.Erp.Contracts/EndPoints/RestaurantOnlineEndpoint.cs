/*
 * Builds relative paths for the online restaurant cart API, all under one module prefix. Fixed
 * paths are constants, and per-item paths are methods that take a cart item id.
 */
namespace Crystal.Erp.Contracts.EndPoints
{
    public static class RestaurantOnlineEndpoint
    {
        public const string ModuleSegment = "/RestaurantOnline/api/";

        // Cart endpoints
        public const string CartBaseEndPoint = $"{ModuleSegment}carts/";

        /// <summary>
        /// The clear path, the get-items path and the base path are the same string; the update
        /// path and the remove path below are also the same.
        /// </summary>
        public const string ClearCartEndPoint = $"{ModuleSegment}carts/";
        public const string GetCartItemsByUser = $"{ModuleSegment}carts/";


        public static string CartUpdateEndPoint(long cartItemId) => $"{ModuleSegment}carts/{cartItemId}";
        public static string RemoveCartItemEndPoint(long cartItemId) => $"{ModuleSegment}carts/{cartItemId}";
        /// <summary>
        /// With id 7 this gives "/RestaurantOnline/api/carts/7/increasequantity", with no hyphen,
        /// unlike the next two paths.
        /// </summary>
        public static string IncreaseQuantityEndPoint(long cartItemId) => $"{ModuleSegment}carts/{cartItemId}/increasequantity";
        public static string DecreaseQuantityEndPoint(long cartItemId) => $"{ModuleSegment}carts/{cartItemId}/decrease-quantity";
        public static string UpdateQuantityEndPoint(long cartItemId) => $"{ModuleSegment}carts/{cartItemId}/update-quantity";
    }
}
