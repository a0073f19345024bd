/*
 * Checks the shared API contracts: route strings for several modules, and quantity and total
 * arithmetic on restaurant order models. Routes pairs each built route with the path it should
 * equal. Some routes are constants that keep their {placeholder} segments, and others are methods
 * that fill in an id or a number. The order tests build items at rate 10 and check how the amounts
 * and the order total follow quantity changes, merges and cancellations by MenuItemGuid.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.EndPoints;
using Xunit;

namespace Crystal.Tests;

public class ContractsTests
{
    /// <summary>
    /// Each entry is the actual route first and the expected path second, matching the theory's
    /// parameter order.
    /// </summary>
    public static TheoryData<string, string> Routes => new()
    {
        { RestaurantEndPoint.CustomerTotalDueEndPoint, "/Restaurant/api/customer/{customerId}/total-due" },
        { RestaurantEndPoint.NonChargeableTypeDeactivateEndPoint, "/Restaurant/api/non-chargeable-type/{nonChargeableTypeId}/deactivate" },
        { RestaurantEndPoint.GetOrderItemDetails, "/Restaurant/api/order/{orderId}/order-items/{orderItemId}" },
        { RestaurantEndPoint.Order, "/Restaurant/api/order/{orderId}" },
        { EducationEndPoint.FeeChargeGroupUpdateEndPoint(7), "/api/school/fee-charge-groups/7" },
        { EducationEndPoint.FeeChargeGroupActivateEndPoint(7), "/api/school/fee-charge-groups/7/activate" },
        { EducationEndPoint.FeeChargeGroupDeactivateEndPoint(7), "/api/school/fee-charge-groups/7/deactivate" },
        { CrmEndPoints.CustomerGetAllByNumberEndPoint("98"), "/Crm/api/customer/98/number" },
        { CrmEndPoints.CustomerGetAllByCodeEndPoint("C1"), "/Crm/api/customer/C1/code" },
        { HotelEndPoint.RoomMarkAsCleanEndPoint(7), "/Hotel/api/house-keeping/7/mark-as-clean" },
        { HotelEndPoint.RoomMarkAsDirtyEndPoint(7), "/Hotel/api/house-keeping/7/mark-as-dirty" },
        { HotelEndPoint.HouseKeepingAreaAssignedToRoomEndPoint(7), "/Hotel/api/rooms-by-house-keeping-area/7/house-keeping-area-assign-to-room" },
        { HotelEndPoint.RoomServiceCategorySingleEndPoint, "/Hotel/api/room-service-category/{id}" },
        { HotelEndPoint.RoomServiceCategoryActivateEndPoint, "/Hotel/api/room-service-category/{id}/activate" },
        { HotelEndPoint.RoomServiceCategoryDeactivateEndPoint, "/Hotel/api/room-service-category/{id}/deactivate" },
        { HotelEndPoint.RoomSingleEndPoint, "/Hotel/api/room/{id}" },
        { HotelEndPoint.RoomActivateEndPoint, "/Hotel/api/room/{id}/activate" },
        { HotelEndPoint.RoomDeactivateEndPoint, "/Hotel/api/room/{id}/deactivate" },
        { HotelEndPoint.RoomItemSingleEndPoint, "/Hotel/api/room-item/{id}" },
        { HotelEndPoint.RoomItemMasterSingleEndPoint, "/Hotel/api/room-item-master/{id}" },
        { HotelEndPoint.RateGroupSingleEndPoint, "/Hotel/api/rate-group/{id}" },
        { HotelEndPoint.RateGroupActivateEndPoint, "/Hotel/api/rate-group/{id}/activate" },
        { HotelEndPoint.RateGroupDeactivateEndPoint, "/Hotel/api/rate-group/{id}/deactivate" },
    };

    [Theory]
    [MemberData(nameof(Routes))]
    public void Endpoint_routes_match_their_resource(string actual, string expected) => Assert.Equal(expected, actual);

    [Fact]
    public void Quantity_change_sets_amount_from_total_quantity()
    {
        // Rate 10 and quantity 2. Adding 3 gives 5, so Amount becomes 10 × 5 = 50 and is rebuilt
        // from the whole quantity.
        var tableItem = new TableOrderResponseItemApiModel { Rate = 10m, Quantity = 2 };
        tableItem.IncreaseQuantity(3);
        Assert.Equal(50m, tableItem.Amount);
        // Starts at 3 at rate 10. Removing 1 leaves 2, so Amount is 20.
        var createItem = new OrderCreateRequestItemApiModel("Tea", 1, 10m, 3, 1);
        createItem.DecreaseQuantity(1);
        Assert.Equal(20m, createItem.Amount);
    }

    [Fact]
    public void Re_added_item_with_saved_guid_can_be_cancelled()
    {
        // OrderItemId 5 marks the item as saved. A second item reusing its MenuItemGuid is added,
        // and cancelling by that guid still leaves a total of 10.
        var saved = new OrderResponseItemApiModel("Tea", 1, 10m, 1, 1) { OrderItemId = 5 };
        var order = new OrderResponseApiModel(1);
        order.AddOrderItem(saved);
        order.AddOrderItem(new OrderResponseItemApiModel("Tea", 1, 10m, 1, 1) { MenuItemGuid = saved.MenuItemGuid });
        order.CancelOrderItem(saved.MenuItemGuid);
        Assert.Equal(10m, order.OrderTotal);

        // The same scenario on the create-request model must give the same total.
        var savedCreate = new OrderCreateRequestItemApiModel("Tea", 1, 10m, 1, 1) { OrderItemId = 5 };
        var createOrder = new OrderCreateRequestApiModel(1);
        createOrder.AddOrderItem(savedCreate);
        createOrder.AddOrderItem(new OrderCreateRequestItemApiModel("Tea", 1, 10m, 1, 1) { MenuItemGuid = savedCreate.MenuItemGuid });
        createOrder.CancelOrderItem(savedCreate.MenuItemGuid);
        Assert.Equal(10m, createOrder.OrderTotal);
    }

    [Fact]
    public void Merged_unsaved_item_keeps_amount_in_step_with_total()
    {
        var first = new OrderCreateRequestItemApiModel("Tea", 1, 10m, 1, 1);
        var order = new OrderCreateRequestApiModel(1);
        order.AddOrderItem(first);
        // Same guid and not saved: quantities 1 and 2 at rate 10 give an order total of 30 after
        // recalculation.
        order.AddOrderItem(new OrderCreateRequestItemApiModel("Tea", 1, 10m, 2, 1) { MenuItemGuid = first.MenuItemGuid });
        order.RecalculateTotalAmount();
        Assert.Equal(30m, order.OrderTotal);

        var firstResponse = new OrderResponseItemApiModel("Tea", 1, 10m, 1, 1);
        var response = new OrderResponseApiModel(1);
        response.AddOrderItem(firstResponse);
        response.AddOrderItem(new OrderResponseItemApiModel("Tea", 1, 10m, 2, 1) { MenuItemGuid = firstResponse.MenuItemGuid });
        response.RecalculateTotalAmount();
        Assert.Equal(30m, response.OrderTotal);

        var table = new TableOrderResponseApiModel();
        // Items sharing OrderItemGuid "g" end as one entry whose Amount equals the order total.
        table.AddOrderItem(new TableOrderItemResponseApiModel { OrderItemGuid = "g", Amount = 10m });
        table.AddOrderItem(new TableOrderItemResponseApiModel { OrderItemGuid = "g", Amount = 20m });
        Assert.Equal(table.OrderTotal, table.OrderItems.Single().Amount);
    }
}
