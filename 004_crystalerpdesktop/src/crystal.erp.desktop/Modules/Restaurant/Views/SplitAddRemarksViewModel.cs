/*
 * Splits one order item into parts, each with its own quantity and remarks. HandleSplit validates
 * and appends one part at a time. ApplyRemarksAsync adds any leftover quantity as a final part
 * that keeps the original remarks. For a pending split it then builds new pending order items and
 * passes them through a per-table dispatcher; otherwise it posts the split to the server and
 * signals the shared dispatcher. The active window closes after either successful path.
 */
using CommunityToolkit.Mvvm.Input;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.ApiHelper;
using crystal.erp.desktop.Modules.Restaurant.EventDispatchers;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;
using Crystal.Erp.Contracts.EndPoints;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Unity;

namespace crystal.erp.desktop.Modules.Restaurant.Views
{
    public class SplitAddRemarksViewModel : ObservableBase
    {
        /// <summary>
        /// When true, ApplyRemarksAsync builds pending items locally instead of calling the server.
        /// </summary>
        private readonly bool _pendingSplit;
        /// <summary>
        /// Resolved by the name "Table" plus the table id (for example, tableId 7 gives "Table7"),
        /// so each table gets its own dispatcher registration.
        /// </summary>
        private readonly PendingSplitAddRemarksEventDispatcher _pendingSplitAddRemarksStore;
        private readonly SplitAddRemarksEventDispatcher _splitAddRemarksStore;

        private readonly long _orderId;
        private readonly OrderItemViewModel _orderItemToSplit;
        /// <summary>
        /// HandleSplit keeps the sum of part quantities at or below the original quantity, and
        /// ApplyRemarksAsync tops it up to exactly that quantity.
        /// </summary>
        public ObservableCollection<OrderItemSplitViewModel> SplittedOrderItems { get; set; } = [];


        /// <summary>
        /// Starts at 1 and is read by HandleSplit for each new part.
        /// </summary>
        public int SplitQuantity { get; set; } = 1;

        public SplitAddRemarksViewModel(bool pendingSplit, OrderItemViewModel orderItemToSplit, long tableId, long orderId)
        {
            _orderId = orderId;
            _orderItemToSplit = orderItemToSplit;
            _pendingSplit = pendingSplit;
            _pendingSplitAddRemarksStore = App.Container.Resolve<PendingSplitAddRemarksEventDispatcher>($"Table{tableId}");
            _splitAddRemarksStore = App.Resolve<SplitAddRemarksEventDispatcher>();
            SplitCommand = new Command(HandleSplit);
            // The async lambda awaits ApplyRemarksAsync, which catches and logs its own
            // exceptions.
            ApplyRemarksCommand = new Command(async (object _) =>
            {
                await ApplyRemarksAsync();
            });
        }


        private void HandleSplit()
        {
            if (SplitQuantity <= 0)
            {
                UserInterfaceHelpers.Alert("Invalid split qty", "Qty must be greater than zero", "OK", null, "Cancel", null, false, AlertType.Error);
                return;
            }
            // For example, with an item quantity of 5 and parts of 2 and 2, a SplitQuantity of 2
            // is rejected (4 + 2 > 5), while 1 is accepted.
            if (SplittedOrderItems.Sum(x => x.Quantity) + SplitQuantity > _orderItemToSplit.Quantity)
            {
                UserInterfaceHelpers.Alert("Invalid split qty", "Maximum split quantity reached", "OK", null, "Cancel", null, false, AlertType.Error);
                return;
            }
            if (string.IsNullOrWhiteSpace(Remarks))
            {
                UserInterfaceHelpers.Alert("Remarks is requried", "Please add valid remarks", "OK", null, "Cancel", null, false, AlertType.Error);
                return;
            }
            // Remarks are compared trimmed and case-insensitively, so "Extra Spicy " duplicates
            // "extra spicy".
            if (SplittedOrderItems.Any(x => x.Remarks.Trim().ToLowerInvariant() == Remarks.Trim().ToLowerInvariant()))
            {
                UserInterfaceHelpers.Alert("Duplicate remarks found", "Please add different remarks", "OK", null, "Cancel", null, false, AlertType.Error);
                return;
            }
            // Remarks is stored trimmed, and SplitQuantity and Remarks are not reset after a part
            // is added.
            SplittedOrderItems.Add(new OrderItemSplitViewModel
            {
                Guid = Guid.NewGuid().ToString(),
                Quantity = SplitQuantity,
                Remarks = Remarks.Trim()
            });
        }

        public string? Remarks { get; set; }

        public ICommand ApplyRemarksCommand { get; }

        public ICommand SplitCommand { get; }

        public string ApplyRemarksButtonText => IsBusy ? "Applying.." : "Apply Remarks";
        private async Task ApplyRemarksAsync()
        {
            // Ignores repeated invocations while an apply is already in progress.
            if (IsBusy) return;
            try
            {
                IsBusy = true;
                // For example, with a quantity of 5 and parts of 2 and 1, a leftover part of 2 is
                // added with the original item's remarks. The part stays in the list, so a retry
                // computes 0 and adds nothing.
                var remainingQty = _orderItemToSplit.Quantity - SplittedOrderItems.Sum(x => x.Quantity);
                if (remainingQty > 0)
                {
                    SplittedOrderItems.Add(new OrderItemSplitViewModel
                    {
                        Quantity = remainingQty,
                        Guid = Guid.NewGuid().ToString(),
                        Remarks = _orderItemToSplit.Remarks,
                    });
                }

                if (_pendingSplit)
                {
                    // Each part becomes a new pending item that copies the menu, user, status and
                    // rate fields from the original. Amount is the part quantity times the rate,
                    // for example 2 × 150 = 300.
                    var items = SplittedOrderItems.Select(x => new OrderItemViewModel
                    {
                        MenuItemId = _orderItemToSplit.MenuItemId,
                        MenuItemName = _orderItemToSplit.MenuItemName,
                        BranchMenuItemId = _orderItemToSplit.BranchMenuItemId,
                        Remarks = x.Remarks,
                        CreatedOn = _orderItemToSplit.CreatedOn,
                        CanceledOn = _orderItemToSplit.CanceledOn,
                        DeliveredOn = _orderItemToSplit.DeliveredOn,
                        Guid = x.Guid,
                        IsPending = true,
                        Quantity = x.Quantity,
                        TakenByUserId = _orderItemToSplit.TakenByUserId,
                        TakenByUserName = _orderItemToSplit.TakenByUserName,
                        IsComplementary = _orderItemToSplit.IsComplementary,
                        Amount = x.Quantity * _orderItemToSplit.Rate,
                        Status = _orderItemToSplit.Status,
                        Rate = _orderItemToSplit.Rate,
                    }).ToList();
                    // Pending items go only to this table's dispatcher, and no server request is
                    // made.
                    _pendingSplitAddRemarksStore.NotifySplit(items);
                    WindowHelper.CloseActiveWindow();
                    return;
                }
                // Each part is mapped to its quantity, Guid and remarks for the split request.
                var splits = SplittedOrderItems.Select(x => new OrderItemRemarksSplitRequestApiModel(x.Quantity, x.Guid, x.Remarks)).ToList();
                var res = await ApiClient.PostAsync<TableOrderResponseApiModel>(RestaurantEndPoint.GetOrderItemSplit(_orderId, _orderItemToSplit.OrderItemId), new TableOrderItemSplitRequestApiModel
                {
                    OrderId = _orderId,
                    OrderItemsToSplit = splits
                });
                // On failure the window stays open so the user can retry.
                if (!res.IsSuccess) return;
                WindowHelper.CloseActiveWindow();
                App.Notification.Show("Success", "Split successful!", Notification.Wpf.NotificationType.Success);
                _splitAddRemarksStore.NotifySplit();
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                // Runs on every path, including the early returns, so the busy flag is always
                // cleared.
                IsBusy = false;
            }
        }

    }
}
