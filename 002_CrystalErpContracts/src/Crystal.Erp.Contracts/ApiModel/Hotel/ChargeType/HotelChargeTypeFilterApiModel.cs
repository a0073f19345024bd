/*
 * Filter for listing hotel charge types. The Display attribute gives the optional Status value the
 * label "Status".
 */
using System.ComponentModel.DataAnnotations;

namespace Crystal.Erp.Contracts.ApiModel.Hotel.ChargeType;

public class HotelChargeTypeFilterApiModel
{
    [Display(Name = "Status")]
    public string? Status { get; set; }
}
