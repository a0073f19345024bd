/*
 * Drives the billing screen for one restaurant table: it holds the table's open order, the unsaved
 * "Pending" items being added, the customer attached to the order and the running totals. Menu
 * taps from the per-table MenuItemStore add to the pending group, SaveAsync posts that group as a
 * new order, and GetOrderItemsWithCustomerTotalAsync reloads the saved items from the server and
 * puts the pending group back on top. Store events and SignalR messages all lead to the same
 * reload. A private navigation stack drives the menu browsing panel shown in CurrentView. The
 * constructor wires every event, and Dispose must run to unwire them.
 */
using Crystal.Erp.Contracts;
using Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.ApiModel.Restaurant.OrderItem;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using Crystal.Erp.Contracts.ApiModel.User;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Stores;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using crystal.erp.desktop.Modules.Restaurant.Views.OrderSlip;
using crystal.erp.desktop.Navigation;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Microsoft.AspNetCore.SignalR.Client;
using System.Windows.Controls;
using Notification.Wpf;

namespace crystal.erp.desktop.Modules.Restaurant.Views
{
    public partial class BillingViewModel : ObservableBase
    {
        /// <summary>
        /// The table whose order is billed; its Id keys the per-table stores and every order
        /// endpoint used here.
        /// </summary>
        private readonly RestaurantTableViewModel _table;
        private readonly CustomerStore _customerStore;
        private readonly MenuItemStore _menuItemStore;
        private readonly TableOrderStore _tableOrderStore;
        private readonly PendingSplitAddRemarksStore _pendingSplitAddRemarksStore;
        private readonly INavigationService _navigationService;
        private readonly NavigationStore _navigationStore;
        /// <summary>
        /// The unsaved group of items added since the last save, or null when nothing is pending;
        /// tapping, splitting, removing, saving, refreshing and checkout all check or change it.
        /// </summary>
        private MenuCourseGroupViewModel _pendingOrderCourseItem;
        /// <summary>
        /// Handles returned by the SignalR registrations, kept so Dispose can remove them from the
        /// shared connection.
        /// </summary>
        private readonly List<IDisposable> _signalRSubscriptions = new();

        [ObservableProperty]
        public bool canBack;

        /// <summary>
        /// Recomputed whenever SavingInProgress changes, through the notification attribute on that
        /// field.
        /// </summary>
        public string SaveButtonText => SavingInProgress ? "Saving..." : "Save (Ctrl + S)";

        public bool RemarksAddInProgress { get; set; }

        [ObservableProperty]
        public object currentView;

        /// <summary>
        /// A positive id means the table has an open order on the server; attach, detach, pre-bill
        /// and checkout all need one.
        /// </summary>
        [NotifyPropertyChangedFor(nameof(CanAttachCustomer))]
        [NotifyPropertyChangedFor(nameof(CanDetachCustomer))]
        [ObservableProperty]
        public long orderId;

        [ObservableProperty]
        public string tableName;

        [ObservableProperty]
        public decimal subTotal;

        [ObservableProperty]
        public decimal tax;

        [ObservableProperty]
        public decimal total;
        decimal displayTotalAmount;

        public bool CanAttachCustomer
        {
            // Zero means no open order has been loaded yet, so there is nothing to attach a
            // customer to.
            get { return OrderId > 0; }
        }

        public bool CanDetachCustomer
        {
            // Detach needs an open order, a customer already attached and no attach or detach call
            // still running.
            get { return OrderId > 0 && !string.IsNullOrWhiteSpace(CustomerName) && !CustomerAttachInProgress; }
        }

        [NotifyPropertyChangedFor(nameof(CanDetachCustomer))]
        [ObservableProperty]
        string customerName;

        [NotifyPropertyChangedFor(nameof(SaveButtonText))]
        [ObservableProperty]
        public bool savingInProgress;

        [ObservableProperty]
        public bool canSave;

        [ObservableProperty]
        private bool isNonChargeableCheckoutPending;

        [NotifyPropertyChangedFor(nameof(CanDetachCustomer))]
        [ObservableProperty]
        private bool customerAttachInProgress;

        [ObservableProperty]
        public UserResponseApiModel selectedUser;

        [ObservableProperty]
        public ObservableCollection<UserResponseApiModel> users = new ObservableCollection<UserResponseApiModel>();

        /// <summary>
        /// Cleared while pending items exist, because each pending item records the selected user
        /// as the one who took it.
        /// </summary>
        public bool CanChangeUser { get; set; } = true;

        [ObservableProperty]
        public ObservableCollection<MenuCourseGroupViewModel> orderMenuCourseItems;

        /* Commands */
        public ICommand AddRemarksCommand { get; }
        public ICommand CheckoutCommand { get; }
        public ICommand BackNavigationCommand { get; }
        public ICommand HomeCommand { get; }
        public ICommand SearchCommand { get; }
        public ICommand RemoveCommand { get; }
        public ICommand SaveCommand { get; }
        public ICommand ViewTappedCommand { get; }
        public ICommand SplitAddRemarksCommand { get; }
        public ICommand PrintSlipCommand { get; }
        public ICommand RefreshUserCommand { get; }

        public BillingViewModel(RestaurantTableViewModel table)
        {
            // Fresh store instances are registered under a name built from the table id, so
            // anything resolving with the same name gets these instances for this table.
            App.Container.RegisterInstance($"Table{table.Id}", new MenuItemStore());
            App.Container.RegisterInstance($"Table{table.Id}", new TableOrderStore());
            App.Container.RegisterInstance($"Table{table.Id}", new CustomerStore());
            App.Container.RegisterInstance($"Table{table.Id}", new PendingSplitAddRemarksStore());

            _table = table;
            TableName = _table.Name;
            _navigationStore = new NavigationStore();
            _customerStore = App.Container.Resolve<CustomerStore>($"Table{table.Id}");
            _menuItemStore = App.Container.Resolve<MenuItemStore>($"Table{table.Id}");
            _tableOrderStore = App.Container.Resolve<TableOrderStore>($"Table{table.Id}");
            _pendingSplitAddRemarksStore = App.Container.Resolve<PendingSplitAddRemarksStore>($"Table{table.Id}");

            // Passes refresh true so the user list is fetched again instead of coming from the
            // cache.
            RefreshUserCommand = new Command(async x => await GetUsersAsync(true));
            RefreshCommand = new Command(RefreshOrdersPanel);
            CheckoutCommand = new Command(Checkout);
            HomeCommand = new Command(x => WindowHelper.CloseActiveWindow());
            AddRemarksCommand = new Command<OrderItemViewModel>(item => AddRemarks(item));
            BackNavigationCommand = new Command(HandleBackNavigation);
            SearchCommand = new Command<string>(query => HandleSearch(query));
            RemoveCommand = new Command<OrderItemViewModel>(item => HandleRemove(item));
            SaveCommand = new Command(async () => await SaveAsync());
            ViewTappedCommand = new Command<OrderItemViewModel>(item => HandleOrderItemView(item));
            SplitAddRemarksCommand = new Command<OrderItemViewModel>(item => HandleSplitAddRemarks(item));
            PrintSlipCommand = new Command(HandlePrintSlip);

            // Each handler attached here is detached in Dispose.
            _customerStore.Selected += _customerStore_Selected;
            _navigationStore.NavigationPushed += _navigationStore_NavigationPushed;
            _navigationStore.NavigationPopped += _navigationStore_NavigationPopped;
            _menuItemStore.MenuItemTapped += _menuItemStore_MenuItemTapped;
            _pendingSplitAddRemarksStore.Splitted += _pendingSplitAddRemarksStore_Splitted;
            _tableOrderStore.CheckoutCompleted += _tableOrderStore_CheckoutCompleted;
            _tableOrderStore.OrderCancelled += _tableOrderStore_OrderCanceled;

            // The service is built on the private navigation store whose push and pop events were
            // just subscribed, so every push or pop updates CurrentView and CanBack.
            _navigationService = new NavigationService(_navigationStore);

            // Any order, customer or close message from the server reloads the order; Refresh
            // moves the work onto the UI thread.
            _signalRSubscriptions.Add(App.Connection.On("OrderChanged", () => Refresh()));
            _signalRSubscriptions.Add(App.Connection.On("CustomerCreated", () => Refresh()));
            _signalRSubscriptions.Add(App.Connection.On("OrderClosed", () => Refresh()));
            // Runs after the navigation handlers are attached, so the first push already sets
            // CurrentView.
            SetInitialPage();
        }

        private void HandlePrintSlip()
        {
            // A pre-bill slip is only offered once an order exists on the server.
            if (OrderId > 0)
                WindowHelper.PushWindow("Pre Bill", new OrderSlipView(_table, OrderId), addBackButton: true);
        }

        private void RefreshOrdersPanel()
        {
            // A reload rebuilds the course list from the server, so a manual refresh is refused
            // while unsaved items exist.
            if (_pendingOrderCourseItem != null)
            {
                App.Notification.Show("Couldn't refresh", "Because order contains pending order items", NotificationType.Warning);
                return;
            }
            Refresh();
        }

        private void _tableOrderStore_OrderCanceled()
        {
            Refresh();
        }

        private void _tableOrderStore_CheckoutCompleted()
        {
            Refresh();
        }

        private void Refresh()
        {
            // The reload runs on the UI thread, and errors are only logged so a failed background
            // refresh does not surface as an exception.
            UserInterfaceHelpers.RunOnMainThread(async () =>
            {
                try
                {
                    await GetOrderItemsWithCustomerTotalAsync();
                }
                catch(Exception ex)
                {
                    App.LogError(ex);
                }
            });
        }

        /// <summary>
        /// Replaces pending items with the split copies; it expects a pending group to exist.
        /// </summary>
        private void _pendingSplitAddRemarksStore_Splitted(List<OrderItemViewModel> orderItems)
        {
            var menuItemIds = orderItems.Select(x => x.MenuItemId);
            var splittedItems = new List<OrderItemViewModel>();
            // Only originals with quantity above one are removed; each split copy is then
            // appended, so a burger line of quantity 3 split into three rows becomes three
            // separate rows.
            foreach (var orderItem in _pendingOrderCourseItem.OrderItems)
            {
                if (menuItemIds.Contains(orderItem.MenuItemId) && orderItem.Quantity > 1)
                    splittedItems.Add(orderItem);
            }

            splittedItems.ForEach(item => _pendingOrderCourseItem.OrderItems.Remove(item));
            orderItems.ForEach(item => _pendingOrderCourseItem.OrderItems.Add(item));
        }

        private void HandleOrderItemView(OrderItemViewModel item)
        {
            WindowHelper.PushWindow(item.MenuItemName + " | Detail", new OrderItemDetailView(item.MenuItemId, _table.Id, OrderId), addBackButton: true);
        }

        private void HandleSplitAddRemarks(OrderItemViewModel orderItem)
        {
            WindowHelper.PushWindow($"Split {orderItem.MenuItemName} x {orderItem.Quantity}", new SplitAddRemarksView(true, orderItem, _table.Id), addBackButton: true);
        }

        private async Task SaveAsync()
        {
            // A second press while a save runs, or a press with nothing to save, does nothing.
            if (SavingInProgress || !CanSave) return;
            try
            {
                SavingInProgress = true;
                var orderCreateRequestModel = new OrderCreateRequestApiModel(tableId: _table.Id);
                // Branch and user ids come from user settings and the current selection; a bad
                // setting throws and is caught below.
                orderCreateRequestModel.BranchId = long.Parse(UserSettings.BranchId);
                orderCreateRequestModel.UserId = SelectedUser.Id;
                // Only the pending group is sent; items already saved stay on the server as they
                // are.
                foreach (var orderItem in _pendingOrderCourseItem.OrderItems)
                {
                    orderCreateRequestModel.AddOrderItem(new OrderCreateRequestItemApiModel(
                                        orderItem.MenuItemName,
                                        orderItem.MenuItemId,
                                        orderItem.Rate,
                                        orderItem.Quantity,
                                        orderItem.TakenByUserId,
                                        orderItem.Remarks));
                }
                var res = await ApiRequestHandler.MakeApiRequestAsync<OrderCreateRequestApiModel>(
                    "/Restaurant/api/order",
                    RequestMethod.POST,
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
                    orderCreateRequestModel);

                // On a non-OK status the pending items are kept, so the user can retry.
                if (res.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", res.Message, NotificationType.Error, timeout: TimeSpan.FromSeconds(8));
                    return;
                }
                // After a successful save the pending group is dropped and the saved items come
                // back through the reload below.
                OrderMenuCourseItems.Remove(_pendingOrderCourseItem);
                _pendingOrderCourseItem = null;
                CanChangeUser = true;
                CanSave = false; //Reset save button
                _tableOrderStore.NotifyOrderSaved();
                App.Notification.Show("Success", "Order saved successfully!", NotificationType.Success);
                await GetOrderItemsWithCustomerTotalAsync();
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                SavingInProgress = false;
            }
        }

        /// <summary>
        /// Removes one pending item; when it was the last one, the whole pending panel goes away
        /// and user change is allowed again.
        /// </summary>
        private void CancelPendingOrderItem(OrderItemViewModel orderItem)
        {
            _pendingOrderCourseItem.OrderItems.Remove(orderItem);
            if (!_pendingOrderCourseItem.OrderItems.Any())
            {
                OrderMenuCourseItems.Remove(_pendingOrderCourseItem);
                _pendingOrderCourseItem = null;
                CanChangeUser = true;
                CanSave = false;
            }
            UpdateCustomerTotal();
        }

        private void HandleRemove(OrderItemViewModel orderItem)
        {
            // The removal runs only from the Yes callback of the confirmation.
            UserInterfaceHelpers.Alert("Are you sure?", $"You want to remove {orderItem.MenuItemName}?", "Yes", action: () =>
            {
                CancelPendingOrderItem(orderItem);
                App.Notification.Show("Success", $"{orderItem.MenuItemName} removed successfully!", NotificationType.Success);
            }, "No", null, true, AlertType.Information);
        }

        private void _menuItemStore_MenuItemTapped(MenuItemResponseApiModel menuItem, int quantity = 1)
        {
            // The pending group is created lazily on the first tap after a save or removal.
            if (_pendingOrderCourseItem == null)
                _pendingOrderCourseItem = new()
                {
                    Name = "Pending"
                };

            // An existing pending line for the same menu item is reused, so tapping Burger twice
            // gives one line with quantity 2 instead of two lines.
            var pendingOrderItem = OrderMenuCourseItems.SelectMany(x => x.OrderItems).FirstOrDefault(x => x.MenuItemId == menuItem.MenuItemId && x.IsPending);
            if (pendingOrderItem == null)
            {
                // A dynamic price is asked for only when a new line is made; canceling the prompt
                // adds nothing.
                if (menuItem.PriceType == MenuItemResponseApiModel.PriceTypeDynamic)
                {
                    var prompt = UserInterfaceHelpers.Prompt("Add Price", "Enter the rate of the item", menuItem.Rate.ToString(), callback: null, type: PromptType.Numeric);
                    if (prompt.IsCanceled)
                        return;
                    menuItem.Rate = decimal.Parse(prompt.Value);
                }

                // Starts at quantity 0 because the increment below adds the tapped amount for both
                // new and existing lines.
                pendingOrderItem = new()
                {
                    IsPending = true,
                    Status = "PENDING",
                    MenuItemId = menuItem.MenuItemId,
                    MenuItemName = menuItem.Name,
                    Rate = menuItem.Rate,
                    IsComplementary = menuItem.IsComplementary,
                    Quantity = 0,
                    TakenByUserId = SelectedUser.Id,
                    TakenByUserName = SelectedUser.Name,
                    IsDynamicItem=menuItem.IsDynamicItem
                };
                _pendingOrderCourseItem.OrderItems.Add(pendingOrderItem);
            }
            // A quantity of 0, 1 or a negative value counts as 1; only values above 1 are added as
            // given.
            pendingOrderItem.Quantity += quantity > 1 ? quantity : 1;

            // The panel is removed and inserted again at index 0, so it always ends up at the top
            // of the list.
            if (OrderMenuCourseItems.Any(x => x.Name == "Pending"))
                OrderMenuCourseItems.Remove(_pendingOrderCourseItem); //Remove existing pending order course panel

            CanChangeUser = false;
            CanSave = true;
            OrderMenuCourseItems.Insert(0, _pendingOrderCourseItem); //Add the pending order course panel

            // The panel always ends up expanded; setting it false first means the property is
            // assigned a new value even when it was already expanded.
            _pendingOrderCourseItem.IsExpanded = false;
            if (!_pendingOrderCourseItem.IsExpanded)
                _pendingOrderCourseItem.IsExpanded = true;
            UpdateCustomerTotal();
        }

        private void HandleSearch(string query)
        {
            if (string.IsNullOrWhiteSpace(query))
                return;
            // Each search pushes a new menu item page before passing the lowercased query to the
            // store.
            _navigationService.Push(new MenuItemContentViewModel(_table.Id));
            _menuItemStore.NotifySearch(query.ToLowerInvariant());
        }

        private void HandleBackNavigation()
        {
            // Back is refused on the root page, and CanBack is recomputed from the remaining stack
            // depth afterwards.
            if (!CanBack) return;
            _navigationService.Pop();
            CanBack = _navigationService.GetNavigationStack().Count() > 1;
        }

        private void SetInitialPage()
        {
            if (Properties.Settings.Default.ShowDepartments)
                _navigationService.Push(new DepartmentContentViewModel(_navigationService, _table.Id, false));
            else
                _navigationService.Push(new MenuCategoryContentViewModel(_navigationService, _table.Id, null));
        }

        private void SetCurrentPage()
        {
            // The last entry of the stack is the page on top; more than one entry means there is a
            // page to go back to.
            CurrentView = _navigationService.GetNavigationStack().LastOrDefault();
            CanBack = _navigationService.GetNavigationStack().Count() > 1;
        }

        private void _navigationStore_NavigationPopped()
        {
            SetCurrentPage();
        }

        private void _navigationStore_NavigationPushed()
        {
            SetCurrentPage();
        }

        private void _customerStore_Selected(RestaurantCustomerResponseApiModel customer)
        {
            // The customer name is set only in the success callback, after the server accepts the
            // attach.
            UserInterfaceHelpers.RunOnMainThread(async () => await AttachCustomerToTableAsync(customer.CustomerId, () =>
            {
                CustomerName = customer.Name;
                App.Notification.Show("Customer Attached!", "Customer is attached to this order");
            }));
        }

        private void AddRemarks(OrderItemViewModel orderItem)
        {
            // Canceling the prompt keeps the old remarks; accepting replaces them, even with an
            // empty value.
            var prompt = UserInterfaceHelpers.Prompt("Add Remarks", "eg: Burger without Lettuce", orderItem.Remarks, "Add", callback: null, type: PromptType.Keyboard);
            if (prompt.IsCanceled)
                return;
            orderItem.Remarks = prompt.Value;
        }

        private async Task AttachCustomerToTableAsync(long customerId, Action customerAttachedCallback)
        {
            // The in-progress flag also turns off CanDetachCustomer while the call runs.
            if (CustomerAttachInProgress)
                return;
            try
            {
                CustomerAttachInProgress = true;
                var model = new AttachCustomerToOrderRequestApiModel()
                {
                    CustomerId = customerId
                };
                var res = await ApiRequestHandler.MakeApiRequestAsync<Microsoft.AspNetCore.Http.HttpResults.NoContent>(
                    EndPoints.RestaurantEndPoint.AttachCustomerToOrder((long)OrderId),
                    RequestMethod.POST,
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
                    model);
                // The flag is reset here before the status check and again in finally, so it is
                // false on every way out.
                CustomerAttachInProgress = false;
                if (res.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", "Couldn't attach a customer", NotificationType.Error);
                    return;
                }
                customerAttachedCallback?.Invoke();
            }
            catch(Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                CustomerAttachInProgress = false;
            }
        }

        private async Task DetachCustomerFromOrderAsync()
        {
            // The Cancel callback sets detach to false, and the check just after the alert reads
            // the choice made there.
            if (CustomerAttachInProgress)
                return;
            bool detach = true;
            UserInterfaceHelpers.Alert("Confirm", "You are about to detach customer from this order", "Ok", null, "Cancel", () => detach = false, true, AlertType.Confirmation);
            if (!detach)
                return;
            try
            {
                CustomerAttachInProgress = true;
                var res = await ApiRequestHandler.MakeApiRequestAsync(
                    EndPoints.RestaurantEndPoint.DetachCustomerFromOrder((long)OrderId),
                    RequestMethod.POST,
                    false,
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
                    new { });
                // On failure the customer name is kept; on success it is cleared, which turns
                // CanDetachCustomer off.
                if (res.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", "Couldn't detach customer", NotificationType.Error);
                    return;
                }
                CustomerAttachInProgress = false;
                CustomerName = null;
                App.Notification.Show("Customer Detached!", "Customer detached successfully from this order", NotificationType.Success);
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                CustomerAttachInProgress = false;
            }
        }

        private async Task GetUsersAsync(bool refresh = false)
        {
            // Uses the cached user list unless refresh is true.
            var res = await ApiRequestHandler.MakeApiRequestForListAsync<UserResponseApiModel>("/api/user", useCache: true, refresh: refresh);
            if (res.Status != HttpStatusCode.OK)
            {
                App.Notification.Show("Error", res.Message, NotificationType.Error);
                return;
            }
            // Users are sorted by name; the selection is the entry whose Id matches the signed-in
            // user id, or null when that user is not in the list.
            Users = new ObservableCollection<UserResponseApiModel>(res.Result.OrderBy(x => x.Name));
            SelectedUser = Users.FirstOrDefault(x => x.Id == long.Parse(UserSettings.UserId));
        }

        public async Task LoadBillingDataAsync()
        {
            // DataLoaded is cleared even when a load is already running, and becomes true only
            // after both requests succeed.
            DataLoaded = false;
            if (IsBusy) return;
            // Both requests start here, before the try, and run at the same time.
            var task = Task.WhenAll(
                GetOrderItemsWithCustomerTotalAsync(),
                GetUsersAsync());
            try
            {
                IsBusy = true;
                await task;
                DataLoaded = true;
            }
            catch (Exception ex)
            {
                // The combined task's exception holds every failure; awaiting it rethrows only one
                // of them.
                if (task.Exception != null)
                    App.LogError(task.Exception);
                else
                    App.LogError(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task GetOrderItemsWithCustomerTotalAsync()
        {
            // The request runs off the UI thread; every property update below is marshalled to the
            // main thread.
            var response = await ApiRequestHandler.MakeApiRequestAsync<OrderCreateRequestApiModel>(Crystal.Erp.Contracts.EndPoints.RestaurantEndPoint.GetOpenTableOrder(_table.Id));

            UserInterfaceHelpers.RunOnMainThread(() =>
            {
                if (response.Status != HttpStatusCode.OK)
                {
                    App.Notification.Show("Error", response.Message, NotificationType.Error);
                    return;
                }

                var result = response.Result;
                // A null result leaves every total and the item list unchanged.
                if (result == null) return;
                var total = result.OrderTotal;
                // The order total is treated as including tax at 0.13: for 1130, temp is 1000 and
                // tax is 130. For 1000, temp is about 884.96 and 0.13 of it, about 115.04, is
                // rounded to 115. Math.Round on decimal rounds halves to even.
                var temp = total / (decimal)1.13;
                var tax = Math.Round((decimal)0.13 * temp, 0); // After subtracting tax amount, round of the tax amount :)
                CustomerName = result.CustomerName;
                OrderId = result.TableOrderId;
                Total = total;
                // SubTotal is Total minus the rounded tax: 1000 minus 115 gives 885.
                Tax = Math.Round(tax, 2); // Round it for stimulating the checkout amount :)
                SubTotal = Math.Round(total - tax, 2);
                displayTotalAmount = SubTotal;
                // Any status other than "Pending", including null, clears the flag.
                if (response.Result.NonChargeableCheckoutStatus == "Pending")
                {
                    IsNonChargeableCheckoutPending = true;
                }
                else
                {
                    IsNonChargeableCheckoutPending = false;
                }

                // Rows are sorted by name and grouped by course, then by menu item; quantities are
                // summed and the other fields come from the first row, so two burger rows of 2 and
                // 1 become one line of 3.
                var orderCourseItems = response.Result.ActiveOrderItems
                     .OrderBy(x => x.MenuItemName)
                            .GroupBy(x => x.MenuItemCourseId)
                            .Select(x => new MenuCourseGroupViewModel()
                            {
                                Name = x.First().MenuItemCourseName,
                                OrderItems = new ObservableCollection<OrderItemViewModel>(
                                    x.GroupBy(item => item.MenuItemId)
                                     .Select(item => new OrderItemViewModel()
                                     {
                                         MenuItemId = item.First().MenuItemId,
                                         MenuItemName = item.First().MenuItemName,
                                         BranchMenuItemId = item.First().BranchMenuItemId,
                                         CreatedOn = item.First().OrderCreatedOn,
                                         CanceledOn = item.First().OrderCancelledOn,
                                         DeliveredOn = item.First().DeliveredOn,
                                         Guid = item.First().MenuItemGuid,
                                         Quantity = item.Sum(i => i.Quantity),
                                         TakenByUserName = item.First().OrderItemTakenByUserName,
                                         Rate = item.First().Rate,
                                         Status = item.First().Status
                                     }))
                            }).ToList();
                // Unsaved items survive a reload by being put back as the first group, and the
                // totals are then recomputed to include them.
                if (_pendingOrderCourseItem != null)
                    orderCourseItems.Insert(0, _pendingOrderCourseItem);
                OrderMenuCourseItems = new ObservableCollection<MenuCourseGroupViewModel>(orderCourseItems);
                if (_pendingOrderCourseItem != null)
                    UpdateCustomerTotal();
            });
        }

        private void Checkout()
        {
            // Checkout is blocked while unsaved items exist, and only opens when an open order
            // exists.
            if (_pendingOrderCourseItem != null) //Has unsaved order
            {
                UserInterfaceHelpers.Alert("Sorry you cannot checkout", "Your table contains pending order items", "OK", null, "Cancel", null, false, AlertType.Error);
                return;
            }
            if (OrderId > 0)
                WindowHelper.PushWindow("Checkout", new CheckoutView(_table), addBackButton: true);
        }

        public override void Dispose()
        {
            _customerStore.Selected -= _customerStore_Selected;
            _navigationStore.NavigationPushed -= _navigationStore_NavigationPushed;
            _navigationStore.NavigationPopped -= _navigationStore_NavigationPopped;
            _menuItemStore.MenuItemTapped -= _menuItemStore_MenuItemTapped;
            _pendingSplitAddRemarksStore.Splitted -= _pendingSplitAddRemarksStore_Splitted;
            _tableOrderStore.CheckoutCompleted -= _tableOrderStore_CheckoutCompleted;
            _tableOrderStore.OrderCancelled -= _tableOrderStore_OrderCanceled;
            // Disposing the SignalR handles stops server messages from reloading this disposed
            // view model.
            _signalRSubscriptions.ForEach(x => x.Dispose());
        }

        public void UpdateCustomerTotal()
        {
            // Sums every line's Amount, pending lines included, then splits tax out the same way
            // as the server reload does.
            var total = OrderMenuCourseItems.Sum(x => x.OrderItems.Sum(y => y.Amount));
            var temp = total / (decimal)1.13;
            var tax = Math.Round((decimal)0.13 * temp, 0); // After subtracting tax amount, round of the tax amount :)
            Tax = Math.Round(tax, 2); // Round it for stimulating the checkout amount :)
            SubTotal = Math.Round(total - tax, 2);
            // Total is rebuilt from the rounded parts, so it matches SubTotal plus Tax exactly.
            Total = SubTotal + Tax;
        }

        [RelayCommand]
        async Task ToggleAttachDettach()
        {
            // With no customer attached the customer list opens to pick one; otherwise the same
            // command detaches the current customer.
            if (string.IsNullOrEmpty(CustomerName))
            {
                WindowHelper.PushWindow("Customers", new CustomerListView(_table.Id), true, true);
            }
            else
            {
                await DetachCustomerFromOrderAsync();
            }
        }
    }
}
