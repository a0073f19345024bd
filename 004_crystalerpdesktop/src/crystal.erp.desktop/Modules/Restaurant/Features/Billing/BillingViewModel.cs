/*
 * Drives the billing screen for one restaurant table. It shows the open order grouped by course
 * and lets staff add menu items into an unsaved "Pending" group. It saves those items through the
 * order API and keeps tax and totals in step. Per-table event dispatchers are registered in the
 * Unity container and resolved back, and their events (menu item tapped, customer selected, split
 * finished, checkout completed, order cancelled) feed the handlers here. A private navigation
 * stack picks the content page, and SignalR hub messages reload the order. The pending group in
 * _pendingOrderCourseItem is the state most methods check: while it exists it blocks manual
 * refresh and checkout and locks the user choice.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.EventDispatchers;
using crystal.erp.desktop.Modules.Restaurant.Features.Checkout;
using crystal.erp.desktop.Modules.Restaurant.Features.Customer;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using crystal.erp.desktop.Modules.Restaurant.Views;
using crystal.erp.desktop.Modules.Restaurant.Views.OrderSlip;
using crystal.erp.desktop.Navigation;
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order.CreateOrUpdate;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using Crystal.Erp.Contracts.EndPoints;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.SignalR.Client;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Command = crystal.erp.desktop.Helpers.Command;
using Settings = crystal.erp.desktop.Properties.Settings;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Billing;

public partial class BillingViewModel : ObservableBase
{
    [ObservableProperty] private bool canChangeUser = true;
    [ObservableProperty] private bool canBack;
    [ObservableProperty] private object? currentView;
    /// <summary>
    /// Changing OrderId re-evaluates both customer options; zero is what the load sets when the
    /// table has no open order.
    /// </summary>
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(CanAttachCustomer), nameof(CanDetachCustomer))] private long orderId;
    [ObservableProperty] private string tableName;
    [ObservableProperty] private decimal subTotal;
    [ObservableProperty] private decimal tax;
    [ObservableProperty] private decimal total;
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(CanDetachCustomer))] private string customerName;
    /// <summary>
    /// The save button text follows this flag, so it reads "Saving..." only while a save request
    /// runs.
    /// </summary>
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(SaveButtonText))] private bool savingInProgress;
    /// <summary>
    /// True while the pending group holds items; SaveAsync returns at once when it is false.
    /// </summary>
    [ObservableProperty] private bool canSave;

    /// <summary>
    /// Set during attach and detach calls; both methods return early while it is true, so a second
    /// click is ignored.
    /// </summary>
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(CanDetachCustomer))] private bool customerAttachInProgress;
    [ObservableProperty] private SharedUserListResponseApiModel selectedUser;
    [ObservableProperty] private ObservableCollection<SharedUserListResponseApiModel> users = [];

    public string SaveButtonText => SavingInProgress ? "Saving..." : "Save (Ctrl + S)";
    public bool RemarksAddInProgress { get; set; } = false;
    public bool CanAttachCustomer => OrderId > 0;
    /// <summary>
    /// Detach is offered only for an existing order that has a customer and no attach or detach
    /// call running.
    /// </summary>
    public bool CanDetachCustomer => OrderId > 0 && !string.IsNullOrWhiteSpace(CustomerName) && !CustomerAttachInProgress;
    [ObservableProperty] private ObservableCollection<MenuCourseGroupViewModel> orderMenuCourseItems = [];
    /// <summary>
    /// Set from the server's non-chargeable checkout status on each load, and cleared when there is
    /// no open order.
    /// </summary>
    [ObservableProperty] private bool isNonChargeableCheckoutPending;

    private readonly RestaurantTableViewModel _table;
    private readonly CustomerEventDispatcher _customerStore;
    private readonly MenuItemEventDispatcher _menuItemStore;
    private readonly TableOrderEventDispatcher _singleTableOrderEventMessenger;
    private readonly PendingSplitAddRemarksEventDispatcher _pendingSplitAddRemarksStore;
    private readonly INavigationService _navigationService;
    private readonly NavigationStore _navigationStore;
    /// <summary>
    /// Unsaved items live in this group, shown at index 0 of OrderMenuCourseItems; null means
    /// nothing is pending.
    /// </summary>
    private MenuCourseGroupViewModel? _pendingOrderCourseItem;
    /// <summary>
    /// Item chosen in HandleSplitAddRemarks; the Splitted handler replaces it with the split items.
    /// </summary>
    private OrderItemViewModel _pendingItemToSplit;
    /// <summary>
    /// Hub handler registrations, kept so Dispose can remove them.
    /// </summary>
    private readonly List<IDisposable> _signalRSubscriptions = new();

    public BillingViewModel(RestaurantTableViewModel table)
    {
        // Each dispatcher is registered under a name built from the table id and resolved back
        // below under the same name, so any code resolving with that name shares one instance per
        // table.
        App.Container.RegisterInstance($"Table{table.Id}", new MenuItemEventDispatcher());
        App.Container.RegisterInstance($"Table{table.Id}", new CustomerEventDispatcher());
        App.Container.RegisterInstance($"Table{table.Id}", new PendingSplitAddRemarksEventDispatcher());
        App.Container.RegisterInstance($"Table{table.Id}", new TableOrderEventDispatcher());
        _table = table;

        TableName = _table.Name;

        // The navigation store is created here, not resolved, so each billing view model has its
        // own page stack.
        _navigationStore = new NavigationStore();
        _customerStore = App.Container.Resolve<CustomerEventDispatcher>($"Table{table.Id}");
        _menuItemStore = App.Container.Resolve<MenuItemEventDispatcher>($"Table{table.Id}");
        _singleTableOrderEventMessenger = App.Container.Resolve<TableOrderEventDispatcher>($"Table{table.Id}");
        _pendingSplitAddRemarksStore = App.Container.Resolve<PendingSplitAddRemarksEventDispatcher>($"Table{table.Id}");

        RefreshUserCommand = new Command(async _ => await GetUsersAsync(refresh: true));
        RefreshCommand = new Command(RefreshOrdersPanel);
        CheckoutCommand = new Command(Checkout);
        HomeCommand = new Command(_ => WindowHelper.CloseActiveWindow());
        AddRemarksCommand = new crystal.erp.desktop.Helpers.Command<OrderItemViewModel>(AddRemarks);
        BackNavigationCommand = new Command(HandleBackNavigation);
        SearchCommand = new crystal.erp.desktop.Helpers.Command<string>(HandleSearch);
        RemoveCommand = new crystal.erp.desktop.Helpers.Command<OrderItemViewModel>(HandleRemove);
        SaveCommand = new Command(async () => await SaveAsync());
        ViewTappedCommand = new crystal.erp.desktop.Helpers.Command<OrderItemViewModel>(HandleOrderItemView);
        SplitAddRemarksCommand = new crystal.erp.desktop.Helpers.Command<OrderItemViewModel>(HandleSplitAddRemarks);
        PrintSlipCommand = new Command(HandlePrintSlip);

        // Each subscription made here has a matching removal in Dispose; a new handler needs its
        // removal added there too.
        _customerStore.Selected += _customerStore_Selected;
        _navigationStore.NavigationPushed += _navigationStore_NavigationPushed;
        _navigationStore.NavigationPopped += _navigationStore_NavigationPopped;
        _menuItemStore.MenuItemTapped += _menuItemStore_MenuItemTapped;
        _pendingSplitAddRemarksStore.Splitted += _pendingSplitAddRemarksStore_Splitted;
        _singleTableOrderEventMessenger.CheckoutCompleted += _tableOrderStore_CheckoutCompleted;
        _singleTableOrderEventMessenger.OrderCancelled += _tableOrderStore_OrderCanceled;
        _navigationService = new NavigationService(_navigationStore);

        // Any of these hub messages reloads the open order. Refresh does not check for pending
        // items, but the reload puts the pending group back.
        _signalRSubscriptions.Add(App.Connection.On("OrderChanged", () => Refresh()));
        _signalRSubscriptions.Add(App.Connection.On("CustomerCreated", () => Refresh()));
        _signalRSubscriptions.Add(App.Connection.On("OrderClosed", () => Refresh()));

        // Runs after the navigation handlers are subscribed, so the first page pushed can set
        // CurrentView through SetCurrentPage.
        SetInitialPage();
    }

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

    private void HandlePrintSlip()
    {
        // A pre-bill needs a saved order; without one nothing opens.
        if (OrderId <= 0) return;

        WindowHelper.PushWindow("Pre Bill", new OrderSlipView(_table, OrderId));
    }

    private void RefreshOrdersPanel()
    {
        // A reload rebuilds the shown groups, so a manual refresh is refused while unsaved items
        // exist.
        if (_pendingOrderCourseItem is not null)
        {
            App.Notification.Show("Couldn't refresh", $"Because order contains pending order items", NotificationType.Warning);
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

    /// <summary>
    /// Marks the view busy, then loads the open order on the UI thread; errors are logged and
    /// IsBusy is cleared in the finally block on every path.
    /// </summary>
    private void Refresh()
    {
        IsBusy = true;

        UserInterfaceHelpers.RunOnMainThread(async () =>
        {
            try
            {
                await GetOrderItemsWithCustomerTotalAsync();
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
            finally
            {
                IsBusy = false;
            }
        });
    }

    /// <summary>
    /// Swaps the item chosen for splitting out of the pending group and appends the split items at
    /// the end of the group. It expects the pending group to exist, as it reads it without a null
    /// check.
    /// </summary>
    private void _pendingSplitAddRemarksStore_Splitted(List<OrderItemViewModel> orderItems)
    {
        var menuItemIds = orderItems.Select(x => x.MenuItemId);
        var orderItemsToBeRemoved = new List<OrderItemViewModel>();

        // Matches are gathered first and removed afterwards, because removing from the collection
        // while foreach walks it would throw.
        foreach (var orderItem in _pendingOrderCourseItem.OrderItems)
        {
            if (orderItem == _pendingItemToSplit)
            {
                orderItemsToBeRemoved.Add(orderItem);
            }
        }

        orderItemsToBeRemoved.ForEach(item =>
        {
            _pendingOrderCourseItem.OrderItems.Remove(item);
        });

        orderItems.ForEach(item => _pendingOrderCourseItem.OrderItems.Add(item));
    }

    private void HandleOrderItemView(OrderItemViewModel item)
    {
        WindowHelper.PushWindow(item.MenuItemName + " | Detail", new OrderItemDetailView(item.MenuItemId, _table.Id, OrderId));
    }

    private void HandleSplitAddRemarks(OrderItemViewModel orderItem)
    {
        // Remembered so the Splitted handler knows which pending item to replace.
        _pendingItemToSplit = orderItem;
        WindowHelper.PushWindow(@$"Split {orderItem.MenuItemName} x {orderItem.Quantity}", new SplitAddRemarksView(true, orderItem, _table.Id));
    }

    /// <summary>
    /// Posts all pending items as one order request for this table, then drops the pending group
    /// and reloads the order from the server. The guard stops a second save while one runs, or when
    /// nothing is pending.
    /// </summary>
    private async Task SaveAsync()
    {
        if (SavingInProgress || !CanSave)
            return;

        try
        {
            SavingInProgress = true;

            // BranchId comes from user settings and must parse as a number, else long.Parse throws
            // and the error is logged by the catch below.
            var orderRequest = new TableOrderCreateRequestApiModel
            {
                TableId = _table.Id,
                BranchId = long.Parse(UserSettings.BranchId),
                TakenByUserId = SelectedUser.UserId,
                SourceType = "InStore",
                DeliveryType = "DineIn"
            };

            // Each item keeps the TakenByUserId it got when it was added, separate from the
            // order-level user above.
            foreach (var item in _pendingOrderCourseItem.OrderItems)
            {
                orderRequest.AddOrderItem(new TableOrderCreateRequestItemApiModel
                {
                    MenuItemId = item.MenuItemId,
                    DeliveryType = "DineIn",
                    Rate = item.Rate,
                    Quantity = item.Quantity,
                    TakenByUserId = item.TakenByUserId,
                    Remarks = item.Remarks
                });
            }

            var res = await ApiHelper.ApiClient.PostAsync<TableOrderResponseApiModel>(
                "/Restaurant/api/order",
                orderRequest,
                "application/json");

            // Returning here still runs the finally block, so the button text resets while the
            // pending items stay for another try.
            if (!res.IsSuccess)
                return;

            OrderMenuCourseItems.Remove(_pendingOrderCourseItem);
            _pendingOrderCourseItem = null!;
            CanChangeUser = true;
            CanSave = false;

            // Both the per-table dispatcher and the one resolved without a name are told the order
            // was saved.
            _singleTableOrderEventMessenger.NotifyOrderSaved();
            App.Resolve<TableOrderEventDispatcher>().NotifyOrderSaved();

            App.Notification.Show("Success", "Order saved successfully!", NotificationType.Success);

            // Reloads so the saved items appear in their server course groups with server totals.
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
    /// Removes one unsaved item. When it was the last one, the whole pending group goes, the user
    /// choice unlocks and saving is disabled. Totals are then recomputed from what is left.
    /// </summary>
    private void CancelPendingOrderItem(OrderItemViewModel orderItem)
    {
        //Remove from list
        _pendingOrderCourseItem.OrderItems.Remove(orderItem);

        //if no pending order item, remove parent from order items
        if (!_pendingOrderCourseItem.OrderItems.Any())
        {
            OrderMenuCourseItems.Remove(_pendingOrderCourseItem);
            _pendingOrderCourseItem = null;
            CanChangeUser = true;
            CanSave = false;
        }

        UpdateCustomerTotal();
    }

    /// <summary>
    /// The item is removed only in the Yes callback of the confirmation alert.
    /// </summary>
    private void HandleRemove(OrderItemViewModel orderItem)
    {
        UserInterfaceHelpers.Alert(title: "Are you sure?",
            message: $"You want to remove {orderItem.MenuItemName}?",
            "Yes", () =>
            {
                CancelPendingOrderItem(orderItem);
                App.Notification.Show("Success", $"{orderItem.MenuItemName} removed successfully!", NotificationType.Success);
            }, "No");
    }

    /// <summary>
    /// Adds a tapped menu item to the pending group, creating the group on first use. A pending
    /// item with the same menu item id gets more quantity instead of a second row. Saved rows built
    /// in GetOrderItemsWithCustomerTotalAsync do not set IsPending, so they are not merged with.
    /// </summary>
    private void _menuItemStore_MenuItemTapped(MenuItemResponseApiModel menuItem, int quantity = 1)
    {
        if (_pendingOrderCourseItem is null)
        {
            _pendingOrderCourseItem = new MenuCourseGroupViewModel { Name = "Pending" };
        }

        var existingOrderItem = OrderMenuCourseItems
            .SelectMany(x => x.OrderItems)
            .FirstOrDefault(x => x.MenuItemId == menuItem.MenuItemId && x.IsPending);

        //If item does not exist
        if (existingOrderItem is null)
        {
            //If item price is dynamic prompt for the price
            if (menuItem.PriceType == MenuItemResponseApiModel.PriceTypeDynamic)
            {
                // For a dynamic-price item the user enters the rate, prefilled with the catalogue
                // rate; cancelling adds nothing. The parsed rate is written onto the menu item
                // model itself.
                var result = UserInterfaceHelpers.Prompt("Add Price", "Enter the rate of the item", menuItem.Rate.ToString(), "Ok", null, PromptType.Numeric);
                if (result.IsCanceled)
                    return;

                menuItem.Rate = decimal.Parse(result.Value);
            }

            // New items start at quantity zero; the shared step below adds the tapped count, so
            // new and existing items follow one path.
            existingOrderItem = new OrderItemViewModel
            {
                IsPending = true,
                Status = "PENDING",
                MenuItemId = menuItem.MenuItemId,
                MenuItemName = menuItem.Name,
                Rate = menuItem.Rate,
                Amount = menuItem.Rate,
                IsComplementary = menuItem.IsComplementary,
                Quantity = decimal.Zero,
                TakenByUserId = SelectedUser.UserId,
                TakenByUserName = SelectedUser.Name,
                IsDynamicItem = menuItem.IsDynamicItem
            };

            _pendingOrderCourseItem.OrderItems.Add(existingOrderItem);
        }

        //Update quantity
        existingOrderItem.Quantity += (quantity > 1 ? quantity : 1);
        // The quantity grows by the given count when it is above one and by one otherwise: count 3
        // on an item at 2 gives 5, count 0 gives 3. With rate 250 and quantity 3 the amount is
        // 750.
        existingOrderItem.Amount = existingOrderItem.Rate * existingOrderItem.Quantity;

        // The group is taken out and put back at index 0, so it shows once, on top.
        if (OrderMenuCourseItems.Any(x => x.Name == "Pending"))
        {
            OrderMenuCourseItems.Remove(_pendingOrderCourseItem);
        }

        // The user choice stays locked while pending items exist, until they are saved or all
        // removed.
        CanChangeUser = false;
        CanSave = true;
        OrderMenuCourseItems.Insert(0, _pendingOrderCourseItem);

        // Set to false and then to true, so the group always ends expanded.
        _pendingOrderCourseItem.IsExpanded = false;
        if (_pendingOrderCourseItem.IsExpanded == false)
        {
            _pendingOrderCourseItem.IsExpanded = true;
        }

        UpdateCustomerTotal();
    }

    /// <summary>
    /// Blank queries are ignored. The menu item page is pushed only if it is not already on the
    /// stack, so repeated searches reuse it. The lowercased query then goes out through the
    /// per-table menu item dispatcher.
    /// </summary>
    private void HandleSearch(string query)
    {
        if (string.IsNullOrWhiteSpace(query) == false)
        {
            if (!_navigationService.GetNavigationStack().OfType<MenuItemContentViewModel>().Any())
                _navigationService.Push(new MenuItemContentViewModel(_table.Id));
            _menuItemStore.NotifySearch(query.ToLowerInvariant());
        }
    }

    /// <summary>
    /// The root page is never popped: CanBack is only true with more than one page and is
    /// recomputed after each pop.
    /// </summary>
    private void HandleBackNavigation()
    {
        if (CanBack == false)
            return;

        _navigationService.Pop();
        CanBack = _navigationService.GetNavigationStack().Count() > 1;
    }

    /// <summary>
    /// The ShowDepartments setting picks whether the first page lists restaurant sections or menu
    /// groups.
    /// </summary>
    private void SetInitialPage()
    {
        if (Settings.Default.ShowDepartments)
        {
            _navigationService.Push(new RestaurantSectionContentViewModel(_navigationService, _table.Id, false));
        }
        else
        {
            _navigationService.Push(new MenuGroupContentViewModel(_navigationService, _table.Id));
        }
    }

    /// <summary>
    /// The last entry of the stack is treated as the top page and shown.
    /// </summary>
    private void SetCurrentPage()
    {
        CurrentView = _navigationService.GetNavigationStack().LastOrDefault();
        CanBack = _navigationService.GetNavigationStack().Count() > 1;
    }

    private void _navigationStore_NavigationPopped() => SetCurrentPage();
    private void _navigationStore_NavigationPushed() => SetCurrentPage();

    /// <summary>
    /// Attaches the chosen customer on the UI thread; the name and the notification are set in the
    /// callback, which runs only when the server call succeeds.
    /// </summary>
    private void _customerStore_Selected(RestaurantCustomerResponseApiModel customer)
    {
        UserInterfaceHelpers.RunOnMainThread(async () =>
        {
            await AttachCustomerToTableAsync(customer.CustomerId,
                () =>
                {
                    CustomerName = customer.Name;
                    App.Notification.Show("Customer Attached!", "Customer is attached to this order", NotificationType.Success);
                });
        });
    }

    private void AddRemarks(OrderItemViewModel orderItem)
    {
        PromptResult result = UserInterfaceHelpers.Prompt("Add Remarks", "eg: Burger without Lettuce", orderItem.Remarks, "Add", null, PromptType.Keyboard);
        if (result.IsCanceled)
            return;

        orderItem.Remarks = result.Value;
    }


    /// <summary>
    /// Posts the attach request for the current OrderId; the callback runs only on a success
    /// response. Exceptions are logged, and the finally block clears the busy flag on every path.
    /// </summary>
    private async Task AttachCustomerToTableAsync(long customerId, Action? customerAttachedCallback = null)
    {
        if (CustomerAttachInProgress == true)
            return;
        try
        {
            CustomerAttachInProgress = true;
            var res = await ApiHelper.ApiClient.PostAsync<NoContent>(
                        RestaurantEndPoint.AttachCustomerToOrder(OrderId),
                        new AttachCustomerToOrderRequestApiModel { CustomerId = customerId }, "application/json");

            CustomerAttachInProgress = false;
            if (res.IsSuccess is false) return;

            customerAttachedCallback?.Invoke();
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

    /// <summary>
    /// Asks for confirmation first. The Cancel callback clears detach, and the flag is read once
    /// Alert returns. On success the customer name is cleared, which also hides the detach option.
    /// </summary>
    private async Task DetachCustomerFromOrderAsync()
    {
        if (CustomerAttachInProgress == true)
            return;

        bool detach = true;
        UserInterfaceHelpers.Alert("Confirm", "You are about to detach customer from this order", "Ok", null, "Cancel", () => detach = false, true, AlertType.Confirmation);

        if (detach is false)
            return;

        try
        {
            CustomerAttachInProgress = true;

            var res = await ApiHelper.ApiClient.PostAsync<NoContent>(RestaurantEndPoint.DetachCustomerFromOrder(OrderId), new { }, "application/json");
            if (res.IsSuccess is false) return;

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

    /// <summary>
    /// Loads the users sorted by name and selects the logged-in user by the id in settings. If no
    /// user matches, SelectedUser becomes null. A failed response leaves the list as it was.
    /// </summary>
    private async Task GetUsersAsync(bool refresh = false)
    {
        var response = await ApiHelper.ApiClient.GetAsync<List<SharedUserListResponseApiModel>>("/api/user");

        if (response.IsSuccess is false)
            return;

        Users = new ObservableCollection<SharedUserListResponseApiModel>(response.Result.OrderBy(x => x.Name));

        SelectedUser = Users.FirstOrDefault(x => x.UserId == long.Parse(UserSettings.UserId));
    }

    /// <summary>
    /// Loads the order and the user list together. DataLoaded is reset before the busy check, so a
    /// skipped call leaves it false. Both tasks start before the try block. Await rethrows only the
    /// first failure, so task.Exception, which holds every failure from Task.WhenAll, is logged
    /// when present.
    /// </summary>
    public async Task LoadBillingDataAsync()
    {
        DataLoaded = false;
        if (IsBusy)
            return;

        var task = Task.WhenAll(GetOrderItemsWithCustomerTotalAsync(), GetUsersAsync());

        try
        {
            IsBusy = true;

            await task;

            DataLoaded = true;
        }
        catch (Exception ex)
        {
            if (task.Exception is not null)
                App.LogError(task.Exception);
            else
                App.LogError(ex);
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Fetches this table's open order and rebuilds the shown groups on the UI thread. A failed
    /// response changes nothing. A null result means no open order: only the pending group is kept,
    /// and order id, customer and flag are reset before totals are recomputed.
    /// </summary>
    private async Task GetOrderItemsWithCustomerTotalAsync()
    {
        var res = await ApiHelper.ApiClient.GetAsync<TableOrderResponseApiModel>(RestaurantEndPoint.GetOpenTableOrder(_table.Id));

        UserInterfaceHelpers.RunOnMainThread(() =>
        {
            if (res.IsSuccess is false)
            {
                return;
            }

            var o = res.Result;
            if (o is null)
            {
                OrderMenuCourseItems = _pendingOrderCourseItem is null ? [] : [_pendingOrderCourseItem];
                IsNonChargeableCheckoutPending = false;
                OrderId = 0;
                CustomerName = null;
                UpdateCustomerTotal();
                return;
            }

            // OrderTotal is treated as tax-inclusive at 13%, with the tax rounded to whole units.
            // For 100 the taxable amount is 88.4956 and the tax 11.5044 rounds to 12, giving a
            // subtotal of 88; for 1130 the tax is 130 and the subtotal 1000.
            decimal total = o.OrderTotal;

            decimal taxableAmount = (total / 1.13m);
            decimal tax = decimal.Round(taxableAmount * 0.13m, decimals: 0);

            CustomerName = o.CustomerName;
            OrderId = o.TableOrderId;
            // Total is taken from the server as is, not rebuilt from the rounded parts.
            Total = total;
            Tax = decimal.Round(tax, decimals: 2);
            SubTotal = decimal.Round(total - tax, 2);


            if (res.Result.NonChargeableCheckoutStatus == "Pending")
            {
                IsNonChargeableCheckoutPending = true;
            }
            else
            {
                IsNonChargeableCheckoutPending = false;
            }

            // Server rows are sorted by item name, grouped by course, then merged per menu item.
            // Quantity and amount are summed and every other field comes from the first row. Two
            // rows of one item with quantities 1 and 2 and amounts 100 and 200 become one row with
            // quantity 3 and amount 300.
            var tmpOrderMenuCourseItems =
                res.Result.ActiveOrderItems.OrderBy(x => x.MenuItemName).GroupBy(x => x.MenuItemCourseId)
                .Select(x => new MenuCourseGroupViewModel
                {
                    Name = x.First().MenuItemCourseName,
                    OrderItems = new ObservableCollection<OrderItemViewModel>(
                        x.GroupBy(x => x.MenuItemId)
                        .Select(item => new OrderItemViewModel
                        {
                            MenuItemId = item.First().MenuItemId,
                            MenuItemName = item.First().MenuItemName,
                            BranchMenuItemId = item.First().BranchMenuItemId,
                            CreatedOn = item.First().OrderCreatedOn,
                            CanceledOn = item.First().OrderCancelledOn,
                            DeliveredOn = item.First().DeliveredOn,
                            Guid = item.First().OrderItemGuid,
                            Quantity = item.Sum(i => i.Quantity),
                            TakenByUserName = item.First().TakenByUserName,
                            Rate = item.First().Rate,
                            Amount = item.Sum(i => i.Amount),
                            Status = item.First().Status
                        }))
                }).ToList();
            // The pending group is put back at the top, so unsaved items outlast a reload.
            if (_pendingOrderCourseItem is not null)
                tmpOrderMenuCourseItems.Insert(0, _pendingOrderCourseItem);

            OrderMenuCourseItems = new ObservableCollection<MenuCourseGroupViewModel>(tmpOrderMenuCourseItems);
            // With pending items present, the server total is replaced by one summed over all
            // shown rows, pending ones included.
            if (_pendingOrderCourseItem is not null)
                UpdateCustomerTotal();
        });
    }

    /// <summary>
    /// Checkout is refused while unsaved items exist, and opens only when the table has an order.
    /// </summary>
    private void Checkout()
    {
        if (_pendingOrderCourseItem is not null)
        {
            UserInterfaceHelpers.Alert(title: "Sorry you cannot checkout", message: "Your table contains pending order items", okText: "OK", null, cancelText: "Cancel", null, false, type: AlertType.Error);
            return;
        }

        if (OrderId > 0)
        {
            WindowHelper.PushWindow("Checkout", new CheckoutView(_table));
        }
    }

    /// <summary>
    /// Removes each event handler added in the constructor and disposes the hub registrations.
    /// </summary>
    public override void Dispose()
    {
        _customerStore.Selected -= _customerStore_Selected;
        _navigationStore.NavigationPushed -= _navigationStore_NavigationPushed;
        _navigationStore.NavigationPopped -= _navigationStore_NavigationPopped;
        _menuItemStore.MenuItemTapped -= _menuItemStore_MenuItemTapped;
        _pendingSplitAddRemarksStore.Splitted -= _pendingSplitAddRemarksStore_Splitted;
        _singleTableOrderEventMessenger.CheckoutCompleted -= _tableOrderStore_CheckoutCompleted;
        _singleTableOrderEventMessenger.OrderCancelled -= _tableOrderStore_OrderCanceled;
        _signalRSubscriptions.ForEach(x => x.Dispose());
    }

    /// <summary>
    /// Sums the amounts of all shown rows, saved and pending, and splits the sum with the same 13%
    /// inclusive rule used on load. Total is rebuilt as SubTotal + Tax, which equals the sum: 100
    /// gives 88 + 12.
    /// </summary>
    public void UpdateCustomerTotal()
    {
        decimal total = OrderMenuCourseItems.Sum(x => x.OrderItems.Sum(y => y.Amount));

        decimal taxableAmount = total / 1.13m;
        decimal tax = decimal.Round(taxableAmount * 0.13m, decimals: 0);

        Tax = decimal.Round(tax, decimals: 2);
        SubTotal = decimal.Round(total - tax, 2);
        Total = SubTotal + Tax;
    }

    /// <summary>
    /// The RelayCommand attribute generates ToggleAttachDettachCommand for the view to bind. With
    /// no customer name it opens the customer list for this table; otherwise it starts the detach
    /// flow.
    /// </summary>
    [RelayCommand]
    private async Task ToggleAttachDettach()
    {
        //If CustomerName is empty then redirect to customer list to pick customer to attach to order
        if (string.IsNullOrEmpty(CustomerName))
        {
            WindowHelper.PushWindow("Customers", new CustomerListView(_table.Id));
        }
        else
        {
            await DetachCustomerFromOrderAsync();
        }
    }
}
