/*
 * A payment method record: its numeric id plus optional name, code, status and type strings.
 */
using System;

namespace Crystal.Erp.Areas.CustomerPortal.ViewModel;
public class PaymentMethodApiViewModel
{
    
    public long PaymentMethodMasterId { get; set; }

    public string? Name { get; set; }

    public string? Code { get; set; }

    public string? Status { get; set; }

    public string? Type { get; set; }
    
}
