/*
 * Table details for the API, covering seating, position, display fields, area and branch, plus
 * TableOrderTotalAmount for the table's order total. Status and ReservationStatus are independent
 * strings.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Table;

public class RestaurantTableResponseApiModel
{
    public long TableId { get; set; }
    public long Position { get; set; }
    public long SeatCount { get; set; }

    public string Name { get; set; }
    public string Remarks { get; set; }
    public string Status { get; set; }
    public string Color { get; set; }
    public string TableType { get; set; }
    public long TableGroupId { get; set; }
    public decimal TableOrderTotalAmount { get; set; }
    public long RestaurantAreaId { get; set; }
    public string AreaName { get; set; }
    public string ReservationStatus { get; set; }
    public long BranchId { get; set; }
    public string BranchName { get; set; }

}
