/*
 * Builds relative URLs for the online restaurant cart API by appending paths under one module
 * segment. Fixed paths are constants, and paths for a single cart item are methods that take the
 * cart item id.
 */
namespace Crystal.Erp.Contracts.EndPoints
{
    public static class RestaurantEcommerceEndpoint
    {
        /// <summary>
        /// The leading and trailing slashes let callers append segments directly.
        /// </summary>
        public const string ModuleSegment = "/RestaurantOnline/api/";

        //Cart 
        public const string CartBaseEndPoint = ModuleSegment + "carts/";
        /// <summary>
        /// Example: cartItemId 7 gives /RestaurantOnline/api/carts/7; RemoveCartItemEndPoint
        /// returns the same string.
        /// </summary>
        public static string CartUpdateEndPoint(long cartItemId)
        {
            return ModuleSegment + "carts/" + cartItemId;
        }
        public const string ClearCartEndPoint = ModuleSegment + "carts/";
        public static string RemoveCartItemEndPoint(long cartItemId)
        {
            return ModuleSegment + "carts/" + cartItemId;
        }
        public const string GetCartItemsByUser = ModuleSegment + "carts/";
        public static string IncreaseQuantityEndPoint(long cartItemId)
        {
            return ModuleSegment + "carts/" + cartItemId + "/increasequantity";
        }
        public static string DecreaseQuantityEndPoint(long cartItemId)
        {
            // Example: 7 gives /RestaurantOnline/api/carts/7/decrease-quantity.
            return ModuleSegment + "carts/" + cartItemId + "/decrease-quantity";
        }
        public static string UpdateQuantityEndPoint(long cartItemId)
        {
            return ModuleSegment + "carts/" + cartItemId + "/update-quantity";
        }
        //Cart ends
    }
}
