/*
 * Defines the body of a restaurant table-order checkout request, with a nested customer and a list
 * of payment method lines. Its DataAnnotations attributes require a positive order id, one of
 * three delivery types, and at least one payment line.
 */
using System.ComponentModel.DataAnnotations;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout;

public class RestaurantOrderCheckoutRequestApiModel
{
    /// <summary>
    /// A missing long binds as 0, which [Required] accepts. The range check is what rejects 0 and
    /// negative ids.
    /// </summary>
    [Required]
    [Range(1, long.MaxValue)]
    public long TableOrderId { get; set; }

    [Required]
    public decimal PaidAmount { get; set; }

    public decimal ReturnAmount { get; set; }
    public decimal AdvanceAmount { get; set; }
    public decimal DiscountAmount { get; set; }

    public long? DeliveryAreaId { get; set; }

    public long? DeliveryAgentId { get; set; }

    public decimal DeliveryCharge { get; set; }

    public decimal ActualDiscount { get; set; }

    /// <summary>
    /// Only exact matches of these three strings pass validation.
    /// </summary>
    [Required]
    [AllowedValues("DineIn", "TakeAway", "HomeDelivery")]
    public string DeliveryType { get; set; }

    public RestaurantOrderCheckoutRequestCustomerApiModel Customer { get; set; }

    /// <summary>
    /// The list defaults to empty, so a request that omits it fails the MinLength check rather than
    /// being null.
    /// </summary>
    [Required]
    [MinLength(1, ErrorMessage = "At least one payment method is required.")]
    public IList<RestaurantOrderCheckoutRequestPaymentMethodItemApiModel> PaymentMethodItems { get; set; } =
        new List<RestaurantOrderCheckoutRequestPaymentMethodItemApiModel>();
}

public class RestaurantOrderCheckoutRequestCustomerApiModel
{
    public long? CustomerId { get; set; }
    public string? FullName { get; set; }
    public string? MobileNumber { get; set; }
    public string? CustomerCode { get; set; }
    public string? PanNumber { get; set; }
    public string? Address { get; set; }

    /// <summary>
    /// A null or absent email passes this check; only a supplied value must look like an address.
    /// </summary>
    [EmailAddress]
    public string? Email { get; set; }
}

public class RestaurantOrderCheckoutRequestPaymentMethodItemApiModel
{
    public long PaymentMethodId { get; set; }

    public decimal TenderedAmount { get; set; }

    public decimal ReturnAmount { get; set; }
}
