/*
 * Shows the order items of one menu item on one table's open order, grouped by status, and lets
 * the user deliver, cancel, add remarks to or split them. Each action posts to the restaurant API
 * and then reloads through GetOrderItemsByMenuItemIdAsync, which fetches the whole open table
 * order and filters it to this menu item. The constructor wires the commands and subscribes to the
 * split and cancel-reason dispatchers; Dispose removes both subscriptions. Cancelling relies on
 * the cancel-reason window raising Selected before the request is posted, because the chosen
 * reason is kept in a field.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.EventDispatchers;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using crystal.erp.desktop.Modules.Restaurant.Views;
using Crystal.Erp.Contracts.ApiModel.Restaurant.CancelReason;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;
using Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItemCancellation;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Unity;
using Unity.Resolution;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Billing.OrderItemDetail
{
    public partial class OrderItemDetailViewModel : ObservableBase
    {
        /// <summary>
        /// Fixed at construction: _tableId picks the table dispatcher and the open-order endpoint,
        /// _orderId builds every action URL, and _menuItemId filters the loaded items.
        /// </summary>
        private readonly long _orderId;
        private readonly long _menuItemId;
        private readonly long _tableId;
        private readonly TableOrderEventDispatcher _tableOrderStore;
        private readonly CancelReasonEventDispatcher _cancelReasonStore;
        /// <summary>
        /// Set only by the Selected handler and read when a cancellation is posted.
        /// </summary>
        private CancelReasonResponseApiModel _cancelReason;
        private readonly SplitAddRemarksEventDispatcher _splitAddRemarksStore;

        /// <summary>
        /// The toolkit generates an OrderItems property from this field; each load replaces the
        /// whole collection rather than editing it.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<MenuCourseGroupViewModel> _orderItems;

        public OrderItemDetailViewModel(long menuItemId, long tableId, long orderId)
        {
            _orderId = orderId;
            _menuItemId = menuItemId;
            _tableId = tableId;

            // Each command receives the clicked row as its parameter, so every action works on one
            // OrderItemViewModel.
            AddRemarksCommand = new Command<OrderItemViewModel>(async (item) => await AddRemarksAsync(item));
            RemoveCommand = new Command<OrderItemViewModel>(async (item) => await CancelOrderItemAsync(item));
            DeliverCommand = new Command<OrderItemViewModel>((item) => Deliver(item));
            SplitAddRemarksCommand = new Command<OrderItemViewModel>((item) => HandleSplitAddRemarks(item));

            _splitAddRemarksStore = App.Resolve<SplitAddRemarksEventDispatcher>();
            // Resolved by a per-table name, e.g. tableId 12 gives "Table12", so cancel
            // notifications go to that table's dispatcher.
            _tableOrderStore = App.Container.Resolve<TableOrderEventDispatcher>($"Table{_tableId}");
            _cancelReasonStore = App.Resolve<CancelReasonEventDispatcher>();

            _splitAddRemarksStore.Splitted += _splitAddRemarksStore_Splitted;
            _cancelReasonStore.Selected += _cancelReasonStore_Selected;
        }

        /// <summary>
        /// Plain guard flags with no change notification; they only stop a second run while one is
        /// pending.
        /// </summary>
        public bool IsDeliverInProgress { get; set; }
        public bool RemarksAddInProgress { get; set; }

        public ICommand AddRemarksCommand { get; }
        public ICommand RemoveCommand { get; }
        public ICommand DeliverCommand { get; }
        public ICommand SplitAddRemarksCommand { get; }

        /// <summary>
        /// The reload is run on the main thread because it replaces the bound OrderItems
        /// collection.
        /// </summary>
        private void _splitAddRemarksStore_Splitted()
        {
            UserInterfaceHelpers.RunOnMainThread(async () =>
            {
                await GetOrderItemsByMenuItemIdAsync();
            });
        }

        private void HandleSplitAddRemarks(OrderItemViewModel orderItem)
        {
            // The window title joins name and quantity, e.g. "Split Burger x 3".
            WindowHelper.PushWindow($"Split {orderItem.MenuItemName} x {orderItem.Quantity}", new SplitAddRemarksView(false, orderItem, _tableId, _orderId));
        }

        private async Task DeliverAsync(OrderItemViewModel orderItem)
        {
            // A second delivery started while one is pending is dropped.
            if (IsDeliverInProgress)
                return;

            try
            {
                IsDeliverInProgress = true;

                // long.Parse throws on a non-numeric user id; the catch below logs it and the
                // finally clears the flag.
                var requestData = new OrderItemDeliveredRequestApiModel
                {
                    Guid = orderItem.Guid,
                    UserId = long.Parse(UserSettings.UserId)
                };

                var res = await ApiHelper.ApiClient.PostAsync<TableOrderResponseApiModel>(
                        Crystal.Erp.Contracts.EndPoints.RestaurantEndPoint.GetOrderItemMarkAsDeliverEndPoint(_orderId, orderItem.OrderItemId), requestData, "application/json");

                // Success handling goes to the main thread because it changes bound item state and
                // reloads the list.
                UserInterfaceHelpers.RunOnMainThread(async () =>
                {
                    if (res.IsSuccess)
                    {
                        // The reload starts before the notification and status change and is
                        // awaited last; when it finishes, the reloaded rows replace the collection
                        // this item belongs to.
                        var refreshTask = GetOrderItemsByMenuItemIdAsync();
                        App.Notification.Show("Success", $"{orderItem.MenuItemName} delivered successfully!",
                            Notification.Wpf.NotificationType.Success);

                        orderItem.Status = "Delivered";

                        await refreshTask;
                    }
                });

            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                // Cleared on success and failure alike so delivery can be tried again.
                IsDeliverInProgress = false;
            }
        }

        private void Deliver(OrderItemViewModel orderItem)
        {
            // Delivery runs only from the Yes callback; choosing No does nothing.
            UserInterfaceHelpers.Alert("Are you sure?",
                    $"You want to deliver {orderItem.MenuItemName}?",
                    "Yes", async () => await DeliverAsync(orderItem), "No");
        }

        private void _cancelReasonStore_Selected(CancelReasonResponseApiModel cancelReason)
        {
            _cancelReason = cancelReason;
        }

        private async Task CancelOrderItemAsync(OrderItemViewModel orderItem)
        {
            try
            {
                // The branch setting is fetched first; a failed fetch stops the cancellation, and
                // its ShouldShowConfirmation later picks which message is shown.
                var res = await ApiHelper.ApiClient.GetAsync<OrderItemCancelConfirmationResponseApiModel>(
                            Crystal.Erp.Contracts.EndPoints.RestaurantEndPoint.GetOrderItemCancelConfirmationSettingUrl(long.Parse(UserSettings.BranchId)));

                if (!res.IsSuccess)
                    return;

                // A false dialog result ends the flow; otherwise _cancelReason, read below, must
                // already have been set through Selected.
                var cancelReasonDialogResult = WindowHelper.OpenWindow<Features.CancelReason.CancelReasonView>("Cancel Reason", true, true);

                if (cancelReasonDialogResult == false)
                    return;

                // Starts as true and only the No callback sets it false; the value is sent as
                // RecipeConsumed.
                bool isItemPrepared = true;

                UserInterfaceHelpers.Alert("Item Prepared?",
                    "Is this item already prepared?",
                    "Yes", null, "No", () => isItemPrepared = false);

                var cancelResult = await ApiHelper.ApiClient.PostAsync<TableOrderResponseApiModel>(
                        Crystal.Erp.Contracts.EndPoints.RestaurantEndPoint.GetOrderItemCancelEndPoint(_orderId, orderItem.OrderItemId),
                                new OrderItemCancelRequestApiModel
                                {
                                    CancelReasonId = _cancelReason.Id,
                                    RecipeConsumed = isItemPrepared
                                }, "application/json");

                // On a failed post nothing is notified or reloaded.
                if (!cancelResult.IsSuccess)
                    return;

                // With the setting on, the message reports an approval request instead of a
                // completed cancellation.
                if (res.Result.ShouldShowConfirmation)
                    App.Notification.Show("Approval Requested", "Order Item cancellation requested. Once cancellation request is approved, item will be cancelled.",
                        Notification.Wpf.NotificationType.None);

                else
                    App.Notification.Show("Success", $"{orderItem.MenuItemName} cancelled successfully!",
                        Notification.Wpf.NotificationType.Success);

                // Both the per-table dispatcher and the container's default one are notified.
                _tableOrderStore.NotifyOrderCancelled();
                App.Resolve<TableOrderEventDispatcher>().NotifyOrderCancelled();
                // The reload runs after the notifications so the list shows the item's new status.
                await GetOrderItemsByMenuItemIdAsync();
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
        }

        private async Task AddRemarksAsync(OrderItemViewModel orderItem)
        {
            if (RemarksAddInProgress)
                return;

            // Saved so it can be restored, because the row shows a placeholder while the request
            // runs.
            var previousRemarks = orderItem.Remarks;
            try
            {
                var result = UserInterfaceHelpers.Prompt("Add Remarks", "eg: Burger without Lettuce", orderItem.Remarks, "Add");
                // Cancelling the prompt leaves the remarks and the guard flag untouched.
                if (result.IsCanceled) return;

                orderItem.Remarks = "Loading..";
                // The flag is set only after the prompt, so an open prompt does not block another
                // one.
                RemarksAddInProgress = true;

                var res = await ApiHelper.ApiClient.PostAsync<OrderItemRemarksResponseApiModel>(
                            Crystal.Erp.Contracts.EndPoints.RestaurantEndPoint.GetOrderItemAddRemarksEndPoint(_orderId, orderItem.OrderItemId),
                                    new OrderItemRemarksAddRequestApiModel
                                    {
                                        Remarks = result.Value
                                    }, "application/json");

                if (!res.IsSuccess)
                {
                    orderItem.Remarks = previousRemarks;
                    return;
                }

                // The prompt text, not the server response, becomes the shown remarks.
                orderItem.Remarks = result.Value;
            }
            catch (Exception ex)
            {
                // Any exception puts the old remarks back in place of the placeholder.
                orderItem.Remarks = previousRemarks;
                App.LogError(ex);
            }
            finally
            {
                RemarksAddInProgress = false;
            }
        }

        public async Task GetOrderItemsByMenuItemIdAsync()
        {
            // A reload requested while one is running is dropped, not queued.
            if (IsBusy) return;

            try
            {
                IsBusy = true;

                var result = await ApiHelper.ApiClient.GetAsync<TableOrderResponseApiModel>(Crystal.Erp.Contracts.EndPoints.RestaurantEndPoint.GetOpenTableOrder(_tableId));

                if (!result.IsSuccess)
                    return;

                // Items are sorted by name, kept only for this menu item and grouped by status in
                // order of first appearance; e.g. Ordered qty 2, Delivered qty 3 and Ordered qty 1
                // give the groups Ordered and Delivered.
                var menuCourses = result.Result.OrderItems.OrderBy(x => x.MenuItemName).Where(x => x.MenuItemId == _menuItemId).GroupBy(x => x.Status);

                var orderItems = menuCourses.Select(x =>
                {
                    // The header shows the status and summed quantity: in the example, "Ordered
                    // (3)" and "Delivered (3)".
                    return new MenuCourseGroupViewModel
                    {
                        Name = $"{x.First().Status} ({x.Sum(i => i.Quantity)})",
                        OrderItems = new ObservableCollection<OrderItemViewModel>(x.Select(item =>
                        {
                            return new OrderItemViewModel
                            {
                                OrderItemId = item.OrderItemId,
                                MenuItemId = item.MenuItemId,
                                MenuItemName = item.MenuItemName,
                                BranchMenuItemId = item.BranchMenuItemId,
                                Remarks = item.Remarks,
                                CreatedOn = item.OrderCreatedOn,
                                CanceledOn = item.OrderCancelledOn,
                                DeliveredOn = item.DeliveredOn,
                                Guid = item.OrderItemGuid,
                                Quantity = item.Quantity,
                                Amount = item.Amount,
                                IsComplementary = item.IsComplementary,
                                TakenByUserName = item.TakenByUserName,
                                Status = item.Status ,
                                ElapsedTime = item.ElapsedTime,
                                Rate = item.Rate
                        };
                        }))
                    };
                }).ToList();

                // Assigning through the generated property raises change notification, so the view
                // rebinds to the new groups.
                OrderItems = new ObservableCollection<MenuCourseGroupViewModel>(orderItems);
                // DataLoaded is set only after a successful load; a failed request or exception
                // leaves it as it was.
                DataLoaded = true;
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Removes both handlers so the container-resolved dispatchers no longer call into this
        /// instance.
        /// </summary>
        public override void Dispose()
        {
            _cancelReasonStore.Selected -= _cancelReasonStore_Selected;
            _splitAddRemarksStore.Splitted -= _splitAddRemarksStore_Splitted;
        }
    }
}
