/*
 * Prints kitchen order tickets (KOTs) for a table order and tells the server which items were
 * printed. PrintTableOrderItems splits the items by KOT number and then by restaurant section, and
 * sends cancelled and active items as separate tickets. Each ticket goes through PrintKot, which
 * keeps a print history in the local database keyed by a hash of the ticket's identity, so a
 * ticket already printed is not printed again. The server is updated only when PrintKot reports
 * success.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.Kot;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.EndPoints;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.Database;
using crystal.erp.desktop.Modules.Restaurant.DbModel;
using crystal.erp.desktop.Modules.Restaurant.Models;
using crystal.erp.desktop.Modules.Restaurant.Print;

namespace crystal.erp.desktop.Modules.Restaurant.Helpers
{
    public static class KotPrintHelper
    {
        /// <summary>
        /// Allows one PrintKot call at a time, so two overlapping calls for the same signature
        /// cannot both miss the history row and both print.
        /// </summary>
        private static readonly SemaphoreSlim Semaphore = new SemaphoreSlim(1, 1);

        #region Get Print Data

        /// <summary>
        /// Loads the company details, section printer settings and table area info, then passes
        /// them on. Callers pass only non-empty lists, because the batch number is read from the
        /// first item.
        /// </summary>
        private static async Task<bool> PrintKot(List<TableOrderItemResponseApiModel> orderItems, long orderId, RestaurantTable restaurantTable, bool isOrderItemCanceled)
        {
            var company = await CompanyHelper.GetCompanyDetailAsync();
            var printers = await RestaurantSectionHelper.GetRestaurantSectionPrinterSettingsAsync();
            var tableArea = await TableAreaInfoHelper.GetAreaInfo(restaurantTable.TableId);

            return await PrintKot(orderItems, orderId, tableArea, company, restaurantTable, printers, orderItems.FirstOrDefault().KotNo, isOrderItemCanceled);
        }

        /// <summary>
        /// Returns true when the ticket printed or was printed before. Returns false when printing
        /// did not succeed or an exception was thrown.
        /// </summary>
        private static async Task<bool> PrintKot(
            List<TableOrderItemResponseApiModel> tableOrderItems,
            long tableOrderId, Crystal.Erp.Contracts.ApiModel.Restaurant.Table.RestaurantTableResponseApiModel tableArea,
            Crystal.Erp.Contracts.ApiModel.Common.CompanyResponseApiModel company, RestaurantTable cafeTable, IList<PrinterSetting> printers,
            long batchNo, bool isOrderItemCanceled = false)
        {
            await Semaphore.WaitAsync();

            try
            {
                // The ticket's section is taken from the first item, so every item passed in must
                // belong to one section.
                Kot kot = new Kot(tableOrderItems, tableOrderId, tableArea, company, cafeTable, printers.ToList(), tableOrderItems.FirstOrDefault().RestaurantSectionId, batchNo, isOrderItemCanceled);

                // The identity of a ticket is its batch number, its cancel flag and its section.
                // For example, batch 12, not cancelled, section 3 gives "12False3".
                var signature = $"{batchNo}{isOrderItemCanceled.ToString()}{kot.RestaurantSectionId}";

                if (isOrderItemCanceled)
                {
                    // Cancel tickets also add the first item's GUID, so a later cancellation in
                    // the same batch and section gets its own signature and is not blocked as a
                    // repeat.
                    signature += tableOrderItems.FirstOrDefault()?.OrderItemGuid;
                }

                if (string.IsNullOrWhiteSpace(signature))
                {
                    return await Task.FromResult(kot.isPrinted);
                }

                // The hashed signature is the key for the history lookup and is the value stored
                // on insert.
                var signatureHashString = RequestCacheHelper.GetHashString(signature);
                var result = CrystalDatabase.Instance.Connection
                    .CreateCommand($"SELECT * FROM {nameof(KotPrintHistoryDbModel)} WHERE {nameof(KotPrintHistoryDbModel.KotSignature)} = ?", signatureHashString)
                    .ExecuteQuery<KotPrintHistoryDbModel>();

                var historyItem = result.FirstOrDefault();

                if (historyItem != null)
                {
                    // A ticket already printed is skipped but still reported as true, so the
                    // caller repeats its server update without printing a second copy.
                    if (historyItem.IsPrinted)
                    {
                        App.LogInfo($"Tried to print Kot No : {historyItem.KotNo} with signature {signatureHashString} again but blocked. {System.DateTime.Now}");
                        return true;
                    }

                    // A history row from an earlier failed print is retried, and the row is
                    // updated with the new outcome.
                    kot.Print();
                    historyItem.IsPrinted = kot.isPrinted;
                    historyItem.KotNo = kot.batchNo;
                    CrystalDatabase.Instance.UpdateData(historyItem);
                }
                else
                {
                    // A first attempt always records a history row, even when printing fails, so a
                    // later call takes the retry path above.
                    kot.Print();
                    CrystalDatabase.Instance.InsertData(new KotPrintHistoryDbModel { KotSignature = signatureHashString, IsPrinted = kot.isPrinted, KotNo = kot.batchNo });
                }

                return await Task.FromResult<bool>(kot.isPrinted);
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into false, so the caller skips the server update
                // for these items.
                App.LogError(ex);
                return await Task.FromResult(false);
            }
            finally
            {
                Semaphore.Release();
            }
        }

        #endregion Get Print Data

        #region Print Managers

        /// <summary>
        /// A batch is handled when its KOT number is not yet in PrintedKotNumbers, or when it still
        /// has a cancelled item whose cancel ticket has not been printed.
        /// </summary>
        public static async Task PrintTableOrderItems(IList<TableOrderItemResponseApiModel> orderItems, long orderId, RestaurantTable cafeTable, List<long> PrintedKotNumbers)
        {
            // Gives the distinct KOT numbers in the order they first appear.
            var batchNoGroup = orderItems.GroupBy(a => a.KotNo).Select(a => a.FirstOrDefault().KotNo).ToList();

            foreach (var kotNumber in batchNoGroup)
            {
                if (!PrintedKotNumbers.Contains(kotNumber) || orderItems.Any(a => a.KotNo == kotNumber && a.Status == "Cancelled" && !a.IsCancelKotPrinted))
                {
                    var orderItemDtoListGroupedByBatchNo = orderItems.Where(a => a.KotNo == kotNumber).ToList();
                    // Each section of a batch gets its own tickets. For example, batch 5 with
                    // items in sections 1 and 2 prints up to four tickets: a cancel ticket and an
                    // active ticket for each section.
                    var departmentIds = orderItemDtoListGroupedByBatchNo.GroupBy(a => a.RestaurantSectionId).Select(x => x.FirstOrDefault().RestaurantSectionId).ToList();

                    foreach (var departmentId in departmentIds)
                    {
                        var orderItemDtoListGroupedByDepartment = orderItemDtoListGroupedByBatchNo.Where(a => a.RestaurantSectionId == departmentId).ToList();

                        // Handle cancelled items first
                        var cancelledItems = orderItemDtoListGroupedByDepartment.Where(orderItem =>
                            orderItem.Status == "Cancelled" && !orderItem.IsCancelKotPrinted).ToList();

                        if (cancelledItems.Any())
                        {
                            if (await PrintKot(cancelledItems, orderId, cafeTable, isOrderItemCanceled: true))
                            {
                                List<KotPrintRequestApiModel> kotPrintRequestApiModels = cancelledItems.Select(x => new KotPrintRequestApiModel { OrderId = orderId, OrderItemGuid = x.OrderItemGuid }).ToList();
                                // Every item here shares the batch's KOT number, so Max returns
                                // that number.
                                var batchNo = cancelledItems.Select(a => a.KotNo).Max();
                                var ItemIds = cancelledItems.Select(a => a.OrderItemId);

                                // Sends the cancelled item ids so the server can mark their cancel
                                // tickets as printed for this batch.
                                var updateIsCancelKotPrintedByKotNo = await ApiHelper.ApiClient.PostAsync<object>(RestaurantEndPoint.GetOrderCancelledKotPrintedUrl(orderId, batchNo), ItemIds, "application/json");
                            }
                        }

                        // Handle active items
                        var activeItems = orderItemDtoListGroupedByDepartment.Where(orderItem =>
                            orderItem.Status != "Cancelled" && !orderItem.IsKotPrinted).ToList();

                        if (activeItems.Any())
                        {
                            if (await PrintKot(activeItems, orderId, cafeTable, isOrderItemCanceled: false))
                            {
                                List<KotPrintRequestApiModel> kotPrintRequestApiModels = activeItems.Select(x => new KotPrintRequestApiModel { OrderId = orderId, OrderItemGuid = x.OrderItemGuid }).ToList();
                                var batchNo = activeItems.Select(a => a.KotNo).Max();
                                // Marks the batch's active items as printed on the server. The
                                // request body is empty and the order and batch are given in the
                                // URL.
                                var kotPrintByKotNo = await ApiHelper.ApiClient.PostAsync<object>(RestaurantEndPoint.GetOrderKotPrintedUrl(orderId, batchNo), new { }, "application/json");
                            }
                        }
                    }
                }
            }
        }

        #endregion Print Managers
    }
}
