/*
 * Order source codes as string constants; InRestaurant's stored value is "InStore", and All lists
 * the three codes in declared order.
 */
namespace Crystal.Erp.Contracts.Enum.Restaurant;

public class OrderSourceType
{
    public const string InRestaurant = "InStore";
    public const string Online = nameof(Online);
    public const string Phone = nameof(Phone);

    public static readonly string[] All = { InRestaurant, Online, Phone };
}
