/*
 * Holds the inventory module's HTTP route strings as compile-time constants, grouped by resource,
 * plus a few static helpers that build a concrete path from an id or code. Many constants are
 * literal templates with a brace placeholder such as {id}, and each resource has a matching IdName
 * constant holding that same token. Plain string constants carry no state or call order. The
 * helpers join a base constant to a value, so each one relies on whether its base ends in a slash.
 */
namespace Crystal.Erp.Contracts.EndPoints
{
    public static class InventoryEndPoint
    {
        /// <summary>
        /// This prefix is repeated literally in the other constants rather than built from this
        /// one, so editing it leaves every other path unchanged.
        /// </summary>
        public const string ModuleSegment = "/Inventory/api/";

        // Product Category 
        public const string ProductCategoryBaseEndPoint = "/Inventory/api/product-category";

        // Dashboard
        public const string InventoryDashboard = "/Inventory/api/dashboard";
        /// <summary>
        /// A sub-path of the dashboard route above; both strings are written out in full, so moving
        /// one does not move the other.
        /// </summary>
        public const string SummaryData = "/Inventory/api/dashboard/summary-data";

        // Product group
        public const string ProductGroupBaseEndpoint = "/Inventory/api/product-group";

        // OPENING BALANCE
        public const string OpeningBalanceBaseEndPoint = "/Inventory/api/openingbalance";

        // VENDOR
        public const string VendorBaseEndPoint = "/Inventory/api/vendors";
        /// <summary>
        /// The trailing slash lets a vendor group value be appended directly as the next segment,
        /// for example "/Inventory/api/vendors/GetByVendorGroup/3".
        /// </summary>
        public const string VendorGetByVendorGroupEndPoint = "/Inventory/api/vendors/GetByVendorGroup/";
        public const string VendorUpdateOpening = "/Inventory/api/vendors/update-opening";
        public const string GetVendorsWithBalance = "/Inventory/api/vendors/get-vendors-with-balance";

        // VENDOR PAYMENT
        public const string VendorPaymentBaseEndPoint = "/Inventory/api/vendorPayment";
        public const string VendorPaymentCreate = "/Inventory/api/vendorPaymentcreate-payment";
        public const string GetPaymentMethods = "/Inventory/api/vendorPaymentget-payment-methods";

        //VENDOR DUE REPORT
        public const string VendorDueReportBaseEndPoint = "/Inventory/api/vendorDueReport";
        public const string VendorDueReportRead = "/Inventory/api/vendorDueReport/read";
        public const string GetZeroDueVendorStatus = "/Inventory/api/vendorDueReport/get-zero-due-vendor-status";

        //VENDOR DUE AGING REPORT
        public const string VendorDueAgingReportBaseEndPoint = "/Inventory/api/vendorDueAgingReport";
        public const string VendorDueAgingReportRead = "/Inventory/api/vendorDueAgingReport/read";

        //VENDOR STATEMENT READ
        public const string VendorStatementBaseEndPoint = "/Inventory/api/vendorStatement";
        public const string VendorStatementRead = "/Inventory/api/vendorStatement/vendor-statement-read";
        public const string VendorVoucherItemRead = "/Inventory/api/vendorStatement/vendor-voucher-item-read";

        // INVENTORY TRANSACTION
        public const string InventoryTransactionBaseEndPoint = "/Inventory/api/transactions";

        // STOCK JOURNAL
        public const string StockJournalBaseEndPoint = "/Inventory/api/stock-journals";

        //UOM GROUP 
        public const string UnitOfMeasureGroupIdName = "{id}";
        /// <summary>
        /// Because these are const, C# copies their values into every assembly that compiles
        /// against them, so changing a path only takes effect once those consumers are rebuilt.
        /// </summary>
        public const string UnitOfMeasureGroupBaseEndPoint = "/Inventory/api/unitofmeasuregroups";
        /// <summary>
        /// The {id} text matches UnitOfMeasureGroupIdName exactly, so replacing that token with an
        /// id yields a concrete path such as "/Inventory/api/unitofmeasuregroups/12".
        /// </summary>
        public const string UnitOfMeasureGroupGetSingleEndPoint = "/Inventory/api/unitofmeasuregroups/{id}";
        public const string UnitOfMeasureGroupActivateEndPoint = "/Inventory/api/unitofmeasuregroups/{id}/activate";
        public const string UnitOfMeasureGroupDeactivateEndPoint = "/Inventory/api/unitofmeasuregroups/{id}/deactivate";

        //UOM 
        public const string UnitOfMeasureBaseEndPoint = "/Inventory/api/unitofmeasures";
        public const string UnitOfMeasureIdName = "{id}";
        /// <summary>
        /// This path contains no placeholder token, unlike the single, activate and deactivate
        /// templates below it.
        /// </summary>
        public const string UnitOfMeasuresByGroupId = @"/Inventory/api/unitofmeasures/group";
        public const string UnitOfMeasureGetSingleEndPoint = "/Inventory/api/unitofmeasures/{id}";
        public const string UnitOfMeasureActivateEndPoint = "/Inventory/api/unitofmeasures/{id}/activate";
        public const string UnitOfMeasureDeactivateEndPoint = "/Inventory/api/unitofmeasures/{id}/deactivate";
        public const string UnitOfMeasureMarkAsBaseUOMEndPoint = "/Inventory/api/unitofmeasures/{id}/markasbaseuom";

        // STORE
        public const string StoreBaseEndPoint = "/Inventory/api/stores";
        public const string StoreIdName = "{id}";
        public const string StoreGetSingleEndPoint = "/Inventory/api/stores/{id}";
        /// <summary>
        /// Like the vendor group lookup, this path ends in a slash so a branch value can be
        /// appended without adding a separator.
        /// </summary>
        public const string StoreGetByBranchEndPoint = "/Inventory/api/stores/GetByBranch/";
        public const string StoreActivateEndPoint = "/Inventory/api/stores/{id}/activate";
        public const string StoreDeactivateEndPoint = "/Inventory/api/stores/{id}/deactivate";


        // stores
        public const string StoreRead = "/Inventory/api/stores/read";

        // PRODUCT 
        public const string ProductBaseEndPoint = "/Inventory/api/products";
        public const string AllProductEndPoint = "/Inventory/api/products/all";
        /// <summary>
        /// Product templates use the token {productId} rather than {id}, so substitution code must
        /// use this constant and not a generic "{id}".
        /// </summary>
        public const string ProductIdName = "{productId}";
        public const string ProductActivateEndPoint = "/Inventory/api/products/{productId}/activate";
        public const string ProductDeactivateEndPoint = "/Inventory/api/products/{productId}/deactivate";

        // SEND SMS TO CUSTOMER
        public const string InventorySendSmsToCustomerBaseEndPoint = "/inventory/api/send-sms-to-customer-setups/";

        // PRODUCT-VARIANT
        public const string ProductVariantBaseEndPoint = "/inventory/api/product-variants/";
        /// <summary>
        /// The variant base ends in a slash, which ProductVariantByCodeEndPoint relies on when it
        /// appends a code.
        /// </summary>
        public const string ProductVariantIdName = "{variantId}";
        public const string GetProductVariantRates = "/inventory/api/product-variants/Rates";

        public const string ProductVariantActivateEndPoint = "/inventory/api/product-variants/{variantId}/activate";
        public const string ProductVariantDeactivateEndPoint = "/inventory/api/product-variants/{variantId}/deactivate";
        public const string ProductVariantToggleStatusEndPoint = "/inventory/api/product-variants/{variantId}/toggle-status";
        public const string ProductVariantRead = "/inventory/api/product-variants/read";

        // PRODUCT CLASS
        public const string ProductClassBaseEndPoint = "/inventory/api/product-classes/";
        /// <summary>
        /// Only the edit template contains this token; the create path takes no id.
        /// </summary>
        public const string ProductClassIdName = "{productClassId}";
        public const string ProductClassCreateEndPoint = "/inventory/api/product-classes//create";
        public const string ProductClassEditEndPoint = "/inventory/api/product-classes//edit/{productClassId}";

        // VENDOR GROUP
        public const string VendorGroupBaseEndPoint = "/Inventory/api/vendor-group";
        public const string VendorGroupIdName = "{id}";
        public const string VendorGroupSingleEndPoint = "/Inventory/api/vendor-group/{id}";
        public const string VendorGroupActivateEndpoint = "/Inventory/api/vendor-group/{id}/activate";
        public const string VendorGroupDeactivateEndpoint = "/Inventory/api/vendor-group/{id}/deactivate";

        // STOCK ISSUE
        public const string StockIssueBaseEndPoint = "/inventory/api/stock-issues/";

        // REQUISITION
        public const string StockRequisitionBaseEndPoint = "/Inventory/api/requisitions";

        // PHYSICAL VERIFICATION
        public const string PhysicalVerificationEndPoint = "/Inventory/api/physicalverification";
        public const string PhysicalVerificationExcessEndPoint = "/Inventory/api/physicalverification/createexcess";
        public const string PhysicalVerificationDeficitEndPoint = "/Inventory/api/physicalverification/createdeficit";
        /// <summary>
        /// No physical verification path shown here contains this token.
        /// </summary>
        public const string PhysicalVerificationIdName = "{id}";

        // STOCK ITEM
        public const string StockItemsBaseEndPoint = "/Inventory/api/stock-item";

        // RECEIPT NOTE
        public const string ReceiptNoteBaseEndPoint = "/Inventory/api/receipt-note";
        public const string ReceiptNoteIdName = "{id}";
        public const string ReceiptNoteConfirmEndPoint = "/Inventory/api/receipt-note/{id}/confirm";

        // DELEVERY NOTE
        public const string DeliveryNoteBaseEndPoint = "/Inventory/api/delivery-notes";
        public const string DeliveryNotUpdateEndPoint = "/Inventory/api/delivery-notes/update";
        /// <summary>
        /// Delivery note templates use {deliveryNoteId}, so that exact token must be replaced in
        /// the confirm template.
        /// </summary>
        public const string DeliveryNoteIdName = "{deliveryNoteId}";
        public const string DeliveryNoteConfirmEndPoint = "/Inventory/api/delivery-notes/{deliveryNoteId}/confirm";

        //stock consumption
        public const string StockConsumptionBaseEndPoint = "/Inventory/api/consumption";
        /// <summary>
        /// No stock consumption path shown here contains this token.
        /// </summary>
        public const string StockConsumptionIdName = "{id}";

        // REJECTION
        public const string RejectionOutBaseEndPoint = "/Inventory/api/rejection-out";
        public const string RejectionOutIdName = "{id}";
        public const string RejectionOutConfirmEndPoint = "/Inventory/api/rejection-out/{id}/confirm";

        // REJECTION
        public const string RejectionInBaseEndPoint = "/Inventory/api/rejection-in";
        public const string RejectionInIdName = "{id}";
        public const string RejectionInConfirmEndPoint = "/Inventory/api/rejection-in/{id}/confirm";

        //stock conversion
        public const string StockConversionBaseEndPoint = "/Inventory/api/conversion";

        // helpers
        public static string InventoryActivateSendSmsToCustomerEndPoint(long id)
            => InventorySendSmsToCustomerBaseEndPoint + id + "/activate";

        /// <summary>
        /// The setup base ends in a slash, so plain concatenation gives well-formed paths, for
        /// example id 42 becomes "/inventory/api/send-sms-to-customer-setups/42/deactivate", and
        /// the activate helper above works the same way.
        /// </summary>
        public static string InventoryDeactivateSendSmsToCustomerEndPoint(long id)
            => InventorySendSmsToCustomerBaseEndPoint + id + "/deactivate";

        /// <summary>
        /// The code is appended unescaped, so "ABC" gives "/inventory/api/product-variants/ABC",
        /// and a null code leaves just the base path because C# treats null as empty when
        /// concatenating strings.
        /// </summary>
        public static string ProductVariantByCodeEndPoint(string code)
        => ProductVariantBaseEndPoint + code;

        /// <summary>
        /// The stock issue base already ends in a slash, so issue 7 gives
        /// "/inventory/api/stock-issues/7/confirm"; removing that trailing slash would merge the id
        /// into "stock-issues".
        /// </summary>
        public static string StockIssueConfirmEndPoint(long stockIssueId) =>
        StockIssueBaseEndPoint + stockIssueId + "/confirm";

        public static string StockIssueCancelEndPoint(long stockIssueId)
        {
            // Built the same way as the confirm helper, so issue 7 gives
            // "/inventory/api/stock-issues/7/cancel".
            return StockIssueBaseEndPoint + stockIssueId + "/cancel";
        }

        public static string StockRequisitionConfirmEndPoint(long stockRequisitionId)
        {
            // The requisition base has no trailing slash, so the interpolation adds one, and id 5
            // gives "/Inventory/api/requisitions/5/confirm".
            return $"{StockRequisitionBaseEndPoint}/{stockRequisitionId}/confirm";
        }

        /// <summary>
        /// This is a read-only property, not a method, and it returns one fixed path that takes no
        /// requisition id.
        /// </summary>
        public static string StockRequisitionCancelEndPoint
        => "/Inventory/api/requisitionscancel";


        // Build endpoint for stock item rates.
        public static string StockItemRatesEndPoint() => "/Inventory/api/stock-item/rates";
    }
}
