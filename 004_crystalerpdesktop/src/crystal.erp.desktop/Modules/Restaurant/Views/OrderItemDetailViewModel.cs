/*
 * Shows, for one menu item on one table's open order, that item's order lines in sections:
 * received (by course), pending cancel, canceled and delivered. Each line can be delivered,
 * canceled, given remarks or split. The constructor wires four commands to handlers and subscribes
 * to two stores. GetOrderItemsByMenuItemIdAsync fetches the whole open table order, keeps only
 * lines for _menuItemId, and runs again after a delivery, a cancellation or a split reported by
 * the split store. The cancel flow reads _cancelReason, which only the cancel reason store's
 * Selected event sets; Dispose detaches both store handlers.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;
using Crystal.Erp.Contracts.EndPoints;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Models;
using crystal.erp.desktop.Modules.Restaurant.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Models;
using crystal.erp.desktop.Modules.Restaurant.Stores;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;

namespace crystal.erp.desktop.Modules.Restaurant.Views
{
    public partial class OrderItemDetailViewModel : ObservableBase
    {
        /// <summary>
        /// Goes into every per-item endpoint URL (deliver, cancel, remarks) and is passed to the
        /// split window.
        /// </summary>
        private readonly long _orderId;

        /// <summary>
        /// Filter applied to every section of the reload, so lines for other menu items on the same
        /// order are dropped.
        /// </summary>
        private readonly long _menuItemId;

        /// <summary>
        /// Keys the open-order lookup and also forms the store registration name, e.g. table 7
        /// resolves the TableOrderStore named "Table7".
        /// </summary>
        private readonly long _tableId;
        /// <summary>
        /// Told after a successful cancellation through NotifyOrderCancelled.
        /// </summary>
        private readonly TableOrderStore _tableOrderStore;

        /// <summary>
        /// Raises Selected, which is the only path that fills _cancelReason.
        /// </summary>
        private readonly CancelReasonStore _cancelReasonStore;

        /// <summary>
        /// The reason last received through Selected; its Id is sent in the cancel request body.
        /// </summary>
        private Crystal.Erp.Contracts.ApiModel.Restaurant.CancelReason.CancelReasonResponseApiModel _cancelReason;

        /// <summary>
        /// Raises Splitted, which makes this view model reload its sections.
        /// </summary>
        private readonly SplitAddRemarksStore _splitAddRemarksStore;

        /// <summary>
        /// The toolkit generates an OrderItems property from this field. The reload assigns a new
        /// collection to that property rather than editing this one, so the view sees one
        /// replacement per load.
        /// </summary>
        [ObservableProperty]
        public ObservableCollection<MenuCourseGroupViewModel> orderItems;

        /// <summary>
        /// Each command runs its handler in an async lambda. Overlapping clicks are filtered only
        /// by the in-progress flags checked inside DeliverAsync and AddRemarksAsync.
        /// </summary>
        public OrderItemDetailViewModel(long menuItemId, long tableId, long orderId)
        {
            _orderId = orderId;
            _menuItemId = menuItemId;
            _tableId = tableId;
            AddRemarksCommand = new Command<OrderItemViewModel>(async item => await AddRemarksAsync(item));
            RemoveCommand = new Command<OrderItemViewModel>(async item => await CancelOrderItemAsync(item));
            DeliverCommand = new Command<OrderItemViewModel>(item => Deliver(item));
            SplitAddRemarksCommand = new Command<OrderItemViewModel>(item => HandleSplitAddRemarks(item));

            _splitAddRemarksStore = App.Resolve<SplitAddRemarksStore>();
            // Resolved by name, so each table gets its own store instance; the name must match the
            // one used when the store was registered for that table.
            _tableOrderStore = App.Container.Resolve<TableOrderStore>($"Table{_tableId}");
            _cancelReasonStore = App.Resolve<CancelReasonStore>();

            // The handlers are instance methods, so both stores keep a reference to this view
            // model until Dispose removes them.
            _splitAddRemarksStore.Splitted += _splitAddRemarksStore_Splitted;
            _cancelReasonStore.Selected += _cancelReasonStore_Selected;
        }

        /// <summary>
        /// Set while a delivery request runs; DeliverAsync returns at once while it is true.
        /// </summary>
        public bool IsDeliverInProgress { get; set; }

        /// <summary>
        /// Set while a remarks request runs; AddRemarksAsync returns at once while it is true.
        /// </summary>
        public bool RemarksAddInProgress { get; set; }

        public ICommand AddRemarksCommand { get; }

        public ICommand RemoveCommand { get; }

        public ICommand DeliverCommand { get; }

        public ICommand SplitAddRemarksCommand { get; }

        /// <summary>
        /// Runs the reload through RunOnMainThread, so the OrderItems replacement happens in that
        /// callback rather than on the event's thread.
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
            // The window title is built from the line, e.g. "Split Burger x 2"; the view also
            // receives false, 0 and the order id as shown.
            WindowHelper.PushWindow($"Split {orderItem.MenuItemName} x {orderItem.Quantity}", new SplitAddRemarksView(false, orderItem, 0, _orderId));
        }

        /// <summary>
        /// Sends a PUT marking the line delivered, with the line's Guid and the current user id. A
        /// non-numeric UserSettings.UserId makes long.Parse throw, which lands in the catch and is
        /// only logged.
        /// </summary>
        private async Task DeliverAsync(OrderItemViewModel orderItem)
        {
            if (IsDeliverInProgress)
            {
                return;
            }

            try
            {
                IsDeliverInProgress = true;
                var relativeUrl = RestaurantEndPoint.GetOrderItemMarkAsDeliverEndPoint(_orderId, orderItem.Id);
                // The response is typed as OrderCreateRequestApiModel, but only Status and Message
                // are read from it.
                var res = await ApiRequestHandler.MakeApiRequestAsync<OrderCreateRequestApiModel>(
                    relativeUrl,
                    RequestMethod.PUT,
                    null,
                    null,
                    "",
                    null,
                    true,
                    true,
                    false,
                    false,
                    default,
                    null,
                    null,
                    40,
                    new OrderItemDeliveredRequestApiModel
                    {
                        Guid = orderItem.Guid,
                        UserId = long.Parse(UserSettings.UserId)
                    });

                // The status check, notifications, status change and reload all run inside the
                // main-thread callback.
                UserInterfaceHelpers.RunOnMainThread(async () =>
                {
                    if (res.Status != System.Net.HttpStatusCode.OK)
                    {
                        App.Notification.Show("Error", res.Message, Notification.Wpf.NotificationType.Error);
                        return;
                    }

                    // Starts the reload first and awaits it last, so the success message and the
                    // status change happen while the fetch is in flight.
                    var reload = GetOrderItemsByMenuItemIdAsync();

                    App.Notification.Show("Success", $"{orderItem.MenuItemName} delivered successfully!", Notification.Wpf.NotificationType.Success);


                    // Sets the status on the existing line object, so its row shows the delivery
                    // before the new collection replaces it.
                    orderItem.Status = "COMPLETED";
                    await reload;
                });
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                IsDeliverInProgress = false;
            }
        }

        /// <summary>
        /// Asks for confirmation first; DeliverAsync only runs from the "Yes" callback, and "No"
        /// has no action.
        /// </summary>
        private void Deliver(OrderItemViewModel orderItem)
        {
            UserInterfaceHelpers.Alert("Are you sure?",
                                       $"You want to deliver {orderItem.MenuItemName}?",
                                       "Yes",
                                       async () => await DeliverAsync(orderItem),
                                       "No");
        }

        /// <summary>
        /// Stores the reason picked in the cancel reason window for the next cancel request.
        /// </summary>
        private void _cancelReasonStore_Selected(Crystal.Erp.Contracts.ApiModel.Restaurant.CancelReason.CancelReasonResponseApiModel cancelReason)
        {
            _cancelReason = cancelReason;
        }

        /// <summary>
        /// Steps, in order: read the branch's cancel-confirmation setting, open the reason dialog,
        /// ask whether the item was prepared, send the cancel PUT, show a message, notify the table
        /// store, then print and reload. The setting is fetched first because its
        /// ShouldShowConfirmation flag later chooses the message.
        /// </summary>
        private async Task CancelOrderItemAsync(OrderItemViewModel orderItem)
        {
            try
            {
                var res = await ApiRequestHandler.MakeApiRequestAsync<Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItemCancelConfirmationResponseApiModel>(
                    RestaurantEndPoint.GetOrderItemCancelConfirmationSettingUrl(long.Parse(UserSettings.BranchId))
                );

                if (res.Status != System.Net.HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", res.Message, Notification.Wpf.NotificationType.Error);
                    return;
                }

                // Open cancel_window
                var dialogResult = WindowHelper.OpenWindow<CancelReasonView>("Cancel Reason", true);
                // Only an explicit false result ends the flow here; any other result goes on to
                // the cancel request.
                if (dialogResult == false)
                {
                    return;
                }

                // Starts as true, and only the "No" callback of the alert below sets it to false;
                // the value is sent as RecipeConsumed.
                var isItemPrepaired = true;

                UserInterfaceHelpers.Alert(
                    "Item Prepared?",
                    "Is this item already prepared?",
                    "Yes",
                    null,
                    "No",
                    () => isItemPrepaired = false
                );


                // The body carries the reason id from _cancelReason and whether the recipe was
                // consumed.
                var relativeUrl = RestaurantEndPoint.GetOrderItemCancelEndPoint(_orderId, orderItem.Id);
                var orderCancelResponse = await ApiRequestHandler.MakeApiRequestAsync<OrderCreateRequestApiModel>(
                    relativeUrl,
                    RequestMethod.PUT,
                    null,
                    null,
                    "",
                    null,
                    true,
                    true,
                    false,
                    false,
                    default,
                    null,
                    null,
                    40,
                    new OrderItemCancelRequestApiModel
                    {
                        CancelReasonId = _cancelReason.Id,
                        RecipeConsumed = isItemPrepaired
                    });

                if (orderCancelResponse.Status != System.Net.HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", orderCancelResponse.Message, Notification.Wpf.NotificationType.Error);
                    return;
                }

                // The flag comes from the settings response, not the cancel response. When it is
                // true, the same successful PUT is reported as an approval request instead of a
                // finished cancellation.
                if (res.Result.ShouldShowConfirmation)
                {
                    App.Notification.Show("Approval Requested", "Order Item cancellation requested. Once cancellation request is approved, item will be cancelled.", Notification.Wpf.NotificationType.None);
                }
                else
                {
                    App.Notification.Show("Success", $"{orderItem.MenuItemName} cancelled successfully!", Notification.Wpf.NotificationType.Success);
                }
                // Runs in both message branches, once the cancel PUT has returned OK.
                _tableOrderStore.NotifyOrderCancelled();


                // Starts the reload, awaits printing, then awaits the reload, so the fetch and the
                // print overlap.
                var reload = GetOrderItemsByMenuItemIdAsync();

                // Prints from the cancel response's order items and table data. The
                // null-conditional reads turn a missing TableResponseApiModel into null Name and
                // BranchName instead of an exception.
                await KotPrintHelper.PrintTableOrderItems(orderCancelResponse.Result.OrderItems, orderCancelResponse.Result.TableOrderId, new CafeTable
                {
                    Name = orderCancelResponse.Result.TableResponseApiModel?.Name,
                    BranchName = orderCancelResponse.Result.TableResponseApiModel?.BranchName,
                    Id = orderCancelResponse.Result.TableId,
                });
                await reload;
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }

        }

        /// <summary>
        /// Prompts for remarks, shows a placeholder, sends a PUT, and keeps the new text only when
        /// the server answers OK.
        /// </summary>
        private async Task AddRemarksAsync(OrderItemViewModel orderItem)
        {
            if (RemarksAddInProgress)
            {
                return;
            }

            // Kept so a failed status or an exception can put back the text the user saw before.
            var previousRemarks = orderItem.Remarks;
            try
            {
                var result = UserInterfaceHelpers.Prompt("Add Remarks",
                                             "eg: Burger without Lettuce",
                                             orderItem.Remarks,
                                             "Add");

                // Cancelling the prompt leaves the remarks and the flag untouched.
                if (result.IsCanceled)
                {
                    return;
                }

                // The placeholder is visible only while the request runs; every exit below
                // replaces it.
                orderItem.Remarks = "Loading..";
                RemarksAddInProgress = true;
                var relativeUrl = RestaurantEndPoint.GetOrderItemAddRemarksEndPoint(_orderId, orderItem.Id);

                var res = await ApiRequestHandler.MakeApiRequestAsync<OrderItemRemarksResponseApiModel>(
                     relativeUrl,
                     RequestMethod.PUT,
                     null,
                     null,
                     "",
                     null,
                     true,
                     true,
                     false,
                     false,
                     default,
                     null,
                     null,
                     40,
                     new OrderItemRemarksAddRequestApiModel
                     {
                         Remarks = result.Value
                     });

                if (res.Status != System.Net.HttpStatusCode.OK)
                {
                    orderItem.Remarks = previousRemarks;
                    App.Notification.Show("Error", res.Message, Notification.Wpf.NotificationType.Error);
                    return;
                }

                // The typed value is committed only after an OK status.
                orderItem.Remarks = result.Value;
            }
            catch (Exception ex)
            {
                // Restores the old text on any exception, including one thrown before the request
                // is sent.
                orderItem.Remarks = previousRemarks;
                App.LogError(ex);
            }
            finally
            {
                RemarksAddInProgress = false;
            }
        }

        /// <summary>
        /// A call made while another load is running returns at once and is not queued, so a reload
        /// requested during a load is dropped. The whole open table order is fetched and then cut
        /// down to _menuItemId.
        /// </summary>
        public async Task GetOrderItemsByMenuItemIdAsync()
        {
            if (IsBusy)
            {
                return;
            }

            try
            {
                IsBusy = true;
                var relativeUrl = RestaurantEndPoint.GetOpenTableOrder(_tableId);

                var res = await ApiRequestHandler.MakeApiRequestAsync<OrderResponseApiModel>(relativeUrl);

                if (res.Status != System.Net.HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", res.Message, Notification.Wpf.NotificationType.Error);
                    return;
                }

                // Received lines are grouped by course. Each group is labelled with the course
                // name and summed quantity, e.g. two lines of quantity 1 and 2 in a course named
                // "Mains" give "Mains (3)".
                var groupedModel = res.Result.OrderItems
                              .Where(x => x.Status == "RECEIVED")
                              .OrderBy(x => x.MenuItemName)
                              .Where(x => x.MenuItemId == _menuItemId)
                              .GroupBy(x => x.MenuItemCourseId)
                              .Select(x => new MenuCourseGroupViewModel
                              {
                                  Name = $"{x.First().MenuItemCourseName} ({x.Sum(i => i.Quantity)})",
                                  OrderItems = new ObservableCollection<OrderItemViewModel>(
                                                 x.Select(item => new OrderItemViewModel
                                                 {
                                                     Id = item.OrderItemId,
                                                     MenuItemId = item.MenuItemId,
                                                     MenuItemName = item.MenuItemName,
                                                     BranchMenuItemId = item.BranchMenuItemId,
                                                     Remarks = item.Remarks,
                                                     CreatedOn = item.OrderCreatedOn,
                                                     CanceledOn = item.OrderCancelledOn,
                                                     DeliveredOn = item.DeliveredOn,
                                                     Guid = item.MenuItemGuid,
                                                     Quantity = item.Quantity,
                                                     IsComplementary = item.IsComplementary,
                                                     TakenByUserName = item.OrderItemTakenByUserName,
                                                     Status = item.Status,
                                                     ElapsedTime = item.ElapsedTime,
                                                     Rate = item.Rate,
                                                 }
                                                 )
                                             )
                              }).ToList();

                // Pending-approval lines also form one group per course, but every such group gets
                // the same "Pending Cancel (n)" label, so two courses show two identically named
                // sections with their own counts.
                groupedModel.AddRange(res.Result.OrderItems
                              .Where(x => x.Status == "PENDINGAPPROVAL")
                              .OrderBy(x => x.MenuItemName)
                              .Where(x => x.MenuItemId == _menuItemId)
                              .GroupBy(x => x.MenuItemCourseId)
                              .Select(x => new MenuCourseGroupViewModel
                              {
                                  Name = $"Pending Cancel ({x.Sum(i => i.Quantity)})",
                                  OrderItems = new ObservableCollection<OrderItemViewModel>(x.Select(item => new OrderItemViewModel
                                  {
                                      Id = item.OrderItemId,
                                      MenuItemId = item.MenuItemId,
                                      MenuItemName = item.MenuItemName,
                                      BranchMenuItemId = item.BranchMenuItemId,
                                      Remarks = item.Remarks,
                                      CreatedOn = item.OrderCreatedOn,
                                      CanceledOn = item.OrderCancelledOn,
                                      DeliveredOn = item.DeliveredOn,
                                      Guid = item.MenuItemGuid,
                                      Quantity = item.Quantity,
                                      IsComplementary = item.IsComplementary,
                                      TakenByUserName = item.OrderItemTakenByUserName,
                                      ElapsedTime = item.ElapsedTime,
                                      Status = item.Status,
                                      Rate = item.Rate,
                                  }))
                              }));

                // Canceled lines come from the separate CancelledOrderItems list and are not
                // filtered by status.
                groupedModel.AddRange(res.Result.CancelledOrderItems
                              .OrderBy(x => x.MenuItemName)
                              .Where(x => x.MenuItemId == _menuItemId)
                              .GroupBy(x => x.MenuItemCourseId)
                              .Select(x => new MenuCourseGroupViewModel
                              {
                                  Name = $"Canceled ({x.Sum(i => i.Quantity)})",
                                  OrderItems = new ObservableCollection<OrderItemViewModel>(
                                                x.Select(item => new OrderItemViewModel
                                                {
                                                    Id = item.OrderItemId,
                                                    MenuItemId = item.MenuItemId,
                                                    MenuItemName = item.MenuItemName,
                                                    BranchMenuItemId = item.BranchMenuItemId,
                                                    Remarks = item.Remarks,
                                                    CreatedOn = item.OrderCreatedOn,
                                                    CanceledOn = item.OrderCancelledOn,
                                                    DeliveredOn = item.DeliveredOn,
                                                    Guid = item.MenuItemGuid,
                                                    Quantity = item.Quantity,
                                                    IsComplementary = item.IsComplementary,
                                                    TakenByUserName = item.OrderItemTakenByUserName,
                                                    Status = item.Status,
                                                    ElapsedTime = item.ElapsedTime,
                                                    Rate = item.Rate,
                                                }
                                                )
                                              )
                              }));

                // Delivered lines are picked by DeliveryStatus rather than Status, so this filter
                // does not look at the Status value checked in the sections above.
                groupedModel.AddRange(res.Result.OrderItems
                              .Where(x => x.DeliveryStatus == "COMPLETED")
                              .OrderBy(x => x.MenuItemName)
                              .Where(x => x.MenuItemId == _menuItemId)
                              .GroupBy(x => x.MenuItemCourseId)
                              .Select(x => new MenuCourseGroupViewModel
                              {
                                  Name = $"Delivered ({x.Sum(i => i.Quantity)})",
                                  OrderItems = new ObservableCollection<OrderItemViewModel>(x.Select(item => new OrderItemViewModel
                                  {
                                      Id = item.OrderItemId,
                                      MenuItemId = item.MenuItemId,
                                      MenuItemName = item.MenuItemName,
                                      BranchMenuItemId = item.BranchMenuItemId,
                                      Remarks = item.Remarks,
                                      CreatedOn = item.OrderCreatedOn,
                                      CanceledOn = item.OrderCancelledOn,
                                      DeliveredOn = item.DeliveredOn,
                                      Guid = item.MenuItemGuid,
                                      Quantity = item.Quantity,
                                      IsComplementary = item.IsComplementary,
                                      TakenByUserName = item.OrderItemTakenByUserName,
                                      ElapsedTime = item.ElapsedTime,
                                      Status = item.Status,
                                      Rate = item.Rate,
                                  }))
                              }));

                // Sections appear in build order: received, pending cancel, canceled, delivered.
                // DataLoaded is set only when a load reaches this point.
                OrderItems = new ObservableCollection<MenuCourseGroupViewModel>(groupedModel);
                DataLoaded = true;
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                // Clears the busy flag on every exit, including the early return on a failed
                // status, so the next reload can run.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Removes both store subscriptions added in the constructor so the stores stop calling
        /// into this instance.
        /// </summary>
        public override void Dispose()
        {

            _cancelReasonStore.Selected -= _cancelReasonStore_Selected;
            _splitAddRemarksStore.Splitted -= _splitAddRemarksStore_Splitted;
        }
    }
}
