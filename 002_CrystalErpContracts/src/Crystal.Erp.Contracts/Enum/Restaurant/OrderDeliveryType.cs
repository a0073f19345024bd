/*
 * String values for an order's delivery type. Comparisons must match the exact casing, such as
 * "TakeAway".
 */
using System;

namespace Crystal.Erp.Contracts.Enum.Restaurant
{
    public static class OrderDeliveryType
    {
        public const string DeliveryTypeDineIn = "DineIn";
        public const string DeliveryTypeTakeaway = "TakeAway";
        public const string DeliveryTypeHomeDelivery = "HomeDelivery";
    }
}
