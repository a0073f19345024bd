/*
 * Describes a purchase to create. A header carries the vendor, godown, branch, reference, remarks
 * and totals, and a line list holds PurchaseCreateItemApiModel entries. The line list starts
 * empty, so callers can add items without creating the list first.
 */
using System;
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Sales.Purchase;

public class PurchaseCreateApiModel
{
    public string TransactionDate { get; set; }
    public long VendorId { get; set; }
    public long GodownId { get; set; }
    public long BranchId { get; set; }
    public string SupplierReferenceNo { get; set; }
    public string Remarks { get; set; }
    public decimal Amount { get; set; }
    public decimal PaidAmount { get; set; }
    public decimal GrandAmount { get; set; }
    public decimal TaxAmount { get; set; }
    public IList<PurchaseCreateItemApiModel> PurchaseItemCreateModels = new List<PurchaseCreateItemApiModel>() { };
}

public class PurchaseCreateItemApiModel
{
    public long Quantity { get; set; }
    public decimal Rate { get; set; }
    /// <summary>
    /// TaxRate is nullable, so a line may carry no tax rate, unlike the non-nullable rate and sales
    /// price.
    /// </summary>
    public long? TaxRate { get; set; }
    public decimal SalesPrice { get; set; }
    public DateTime? ExpiryDate { get; set; }
    public long SkuId { get; set; }
    public long UnitId { get; set; }
}
