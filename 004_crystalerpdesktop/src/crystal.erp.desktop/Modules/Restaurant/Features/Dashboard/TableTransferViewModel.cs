/*
 * Provides the state and commands for a dialog that moves order items from one restaurant table's
 * open order to another table. The source list is loaded once from the open-order endpoint and
 * kept as a snapshot. The user then shuffles items between the source and destination lists by
 * whole selections, partial splits, undo, transfer-all or reset, and each move merges rows that
 * share an OrderItemId. Done fetches the open order again for its id, posts the destination list
 * as the transfer request, notifies listeners through the event dispatcher and closes the window.
 * LoadTableTransferDataAsync must run before the lists hold anything.
 */
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.EventDispatchers;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using CommunityToolkit.Mvvm.ComponentModel;
using Crystal.Erp.Contracts.ApiModel.Restaurant;
using Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.EndPoints;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Dashboard;

public partial class TableTransferViewModel : ObservableBase
{
    /// <summary>
    /// Resolved from the app container in the constructor. It is signalled only after the server
    /// accepts a transfer.
    /// </summary>
    private readonly TableOrderTransferEventDispatcher _tableTransferStore;
    private readonly RestaurantTableViewModel _sourceTable;
    private readonly RestaurantTableViewModel _destinationTable;
    /// <summary>
    /// Lazy LINQ projection of the loaded order. Every enumeration builds new OrderItemViewModel
    /// instances with the original quantities, so Reset and Transfer All start from untouched rows.
    /// It stays an empty list until the order loads.
    /// </summary>
    private IEnumerable<OrderItemViewModel> _tempSourceTableOrderItems;

    /// <summary>
    /// Multi-selection from the destination list, read by undo and by the split check that allows
    /// only one selected row.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<OrderItemViewModel> _selectedDestinationTableOrderItems = [];

    /// <summary>
    /// Multi-selection from the source list, read by Transfer and by the split check that allows
    /// only one selected row.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<OrderItemViewModel> _selectedSourceTableOrderItems = [];

    [ObservableProperty]
    private ObservableCollection<OrderItemViewModel> _sourceTableOrderItems = [];

    [ObservableProperty]
    private ObservableCollection<OrderItemViewModel> _destinationTableOrderItems = [];

    public TableTransferViewModel(RestaurantTableViewModel sourceTable, RestaurantTableViewModel destinationTable)
    {
        _tempSourceTableOrderItems = new List<OrderItemViewModel>();
        _sourceTable = sourceTable;
        _destinationTable = destinationTable;
        SourceTableName = _sourceTable.Name;
        DestinationTableName = _destinationTable.Name;

        TransferCommand = new Command(Transfer);
        TransferAllCommand = new Command(TransferAll);
        // The async transfer is wrapped in a lambda so the command can start it. Exceptions inside
        // are caught by TransferTableAsync itself.
        DoneCommand = new Command(async _ => await TransferTableAsync());
        ResetCommand = new Command(ResetTableTransfer);
        DestinationTableOrderItemsUndoCommand = new Command(HandleDestinationTableOrderItemsUndo);
        SplitSourceOrderItemCommand = new Command(SplitSourceOrderItem);
        SplitDestinationOrderItemCommand = new Command(SplitDestinationOrderItem);
        _tableTransferStore = App.Resolve<TableOrderTransferEventDispatcher>()!;
    }

    /// <summary>
    /// The single focused row that the split commands act on, separate from the multi-selection
    /// collections.
    /// </summary>
    public OrderItemViewModel? SelectedSourceTableOrderItem { get; set; }
    public OrderItemViewModel? SelectedDestinationTableOrderItem { get; set; }
    public string SourceTableName { get; set; }
    public string DestinationTableName { get; set; }


    public ICommand TransferCommand { get; }
    public ICommand TransferAllCommand { get; }
    public ICommand ResetCommand { get; }
    public ICommand DoneCommand { get; }
    public ICommand DestinationTableOrderItemsUndoCommand { get; }

    public ICommand SplitSourceOrderItemCommand { get; set; }
    public ICommand SplitDestinationOrderItemCommand { get; set; }

    /// <summary>
    /// Moves the selected destination rows back to the source list. It then merges source rows by
    /// OrderItemId, so returning 2 of an item whose other 3 are still in the source gives a single
    /// row with quantity 5.
    /// </summary>
    private void HandleDestinationTableOrderItemsUndo()
    {
        if (SelectedDestinationTableOrderItems.Count() <= 0)
        {
            UserInterfaceHelpers.Alert("Error", "Please select at least one item");
            return;
        }

        // The selection is copied first so the move loop runs over a fixed set even if the
        // selection changes as rows leave the bound list.
        var selectedItems = new List<OrderItemViewModel>();

        foreach (var item in SelectedDestinationTableOrderItems)
        {
            selectedItems.Add(item);
        }

        selectedItems.ForEach(item =>
        {
            DestinationTableOrderItems.Remove(item);
            SourceTableOrderItems.Add(item);
        });

        // Merged rows are new instances that take name, ids, status and rate from the first row of
        // each group. Only Quantity is summed.
        var copiedItems = SourceTableOrderItems
                .GroupBy(x => x.OrderItemId)
                .Select(x => new OrderItemViewModel
                {
                    OrderItemId = x.Key,
                    MenuItemName = x.First().MenuItemName,
                    BranchMenuItemId = x.First().BranchMenuItemId,
                    MenuItemId = x.First().MenuItemId,
                    Quantity = x.Sum(o => o.Quantity),
                    Status = x.First().Status,
                    Rate = x.First().Rate
                });

        // Assigning a new collection raises the generated property change, so the view rebinds to
        // the merged list.
        SourceTableOrderItems = new ObservableCollection<OrderItemViewModel>(copiedItems);
    }


    /// <summary>
    /// Mirror of the undo: it moves the selected source rows to the destination and then merges the
    /// destination rows by OrderItemId. Split calls this when the requested quantity equals the
    /// row's whole quantity.
    /// </summary>
    private void Transfer()
    {
        if (SelectedSourceTableOrderItems.Count() <= 0)
        {
            UserInterfaceHelpers.Alert("Error", "Please select at least one item");
            return;
        }

        var selectedItems = new List<OrderItemViewModel>();

        foreach (var item in SelectedSourceTableOrderItems)
        {
            selectedItems.Add(item);
        }

        selectedItems.ForEach(item =>
        {
            SourceTableOrderItems.Remove(item);
            DestinationTableOrderItems.Add(item);
        });


        var copiedItems = DestinationTableOrderItems.GroupBy(x => x.OrderItemId)
                                                    .Select(x => new OrderItemViewModel
                                                    {
                                                        OrderItemId = x.Key,
                                                        MenuItemName = x.First().MenuItemName,
                                                        BranchMenuItemId = x.First().BranchMenuItemId,
                                                        Status = x.First().Status,
                                                        MenuItemId = x.First().MenuItemId,
                                                        Quantity = x.Sum(o => o.Quantity),
                                                        Rate = x.First().Rate
                                                    });

        DestinationTableOrderItems = new ObservableCollection<OrderItemViewModel>(copiedItems);
    }

    private void ResetTableTransfer()
    {
        // Rebuilds the source from a fresh enumeration of the snapshot, so quantities reduced by
        // splits return to their loaded values.
        SourceTableOrderItems = new(_tempSourceTableOrderItems);
        DestinationTableOrderItems.Clear();
    }

    /// <summary>
    /// Ignores any partial moves already made and puts every loaded row, at its original quantity,
    /// into the destination.
    /// </summary>
    private void TransferAll()
    {
        SourceTableOrderItems.Clear();
        DestinationTableOrderItems = new(_tempSourceTableOrderItems);
    }

    /// <summary>
    /// Sends part of one destination row back to the source. The checks run in order: only one row
    /// selected, a focused row exists, the row can be split, the prompt was not cancelled, and the
    /// entry is an integer from 1 to the row's quantity.
    /// </summary>
    private void SplitDestinationOrderItem()
    {
        if (SelectedDestinationTableOrderItems.Count > 1)
        {
            UserInterfaceHelpers.Alert("Error", "Split can only be done one at a time");
            return;
        }

        if (SelectedDestinationTableOrderItem is null)
        {
            UserInterfaceHelpers.Alert("Error", "Please select at least one item");
            return;
        }

        if (!SelectedDestinationTableOrderItem.CanSplit)
        {
            UserInterfaceHelpers.Alert("Error", "Not enough quantity to split, quantity must be greater than 1");
            return;
        }

        var promptResult = UserInterfaceHelpers.Prompt("Split Transfer Quantity", "Please add split transfer quantity", null, "Transfer", null, PromptType.Numeric);
        if (promptResult.IsCanceled) return;

        if (!int.TryParse(promptResult.Value, out var quantity) || quantity <= 0 || quantity > SelectedDestinationTableOrderItem.Quantity)
        {
            UserInterfaceHelpers.Alert("Invalid Split Quantity", "Please add valid split quantity");
            return;
        }

        // Returning the whole quantity is the same as an undo of the selection, so it delegates
        // instead of leaving a zero-quantity row.
        if (quantity == SelectedDestinationTableOrderItem.Quantity)
        {
            HandleDestinationTableOrderItemsUndo();
            return;
        }

        // For example, a row of 5 with an entry of 2 keeps 3 here, and a new source row of 2 is
        // added below. The destination collection is replaced so the view picks up the changed
        // quantity.
        SelectedDestinationTableOrderItem.Quantity -= quantity;
        DestinationTableOrderItems = new(DestinationTableOrderItems);

        // The added row carries no Status. After merging, Status comes from whichever row of that
        // OrderItemId is first in the source list.
        SourceTableOrderItems.Add(new()
        {
            OrderItemId = SelectedDestinationTableOrderItem.OrderItemId,
            Quantity = quantity,
            Rate = SelectedDestinationTableOrderItem.Rate,
            MenuItemName = SelectedDestinationTableOrderItem.MenuItemName,
            BranchMenuItemId = SelectedDestinationTableOrderItem.BranchMenuItemId,
            MenuItemId = SelectedDestinationTableOrderItem.MenuItemId
        });

        var copiedItems = SourceTableOrderItems
            .GroupBy(x => x.OrderItemId)
            .Select(x => new OrderItemViewModel
            {
                OrderItemId = x.Key,
                MenuItemName = x.First().MenuItemName,
                BranchMenuItemId = x.First().BranchMenuItemId,
                MenuItemId = x.First().MenuItemId,
                Status = x.First().Status,
                Quantity = x.Sum(o => o.Quantity),
                Rate = x.First().Rate
            });

        SourceTableOrderItems = new ObservableCollection<OrderItemViewModel>(copiedItems);
    }

    /// <summary>
    /// Moves part of one source row to the destination, with the same checks and prompt as the
    /// destination split. An entry equal to the full quantity hands off to Transfer.
    /// </summary>
    private void SplitSourceOrderItem()
    {
        if (SelectedSourceTableOrderItems.Count > 1)
        {
            UserInterfaceHelpers.Alert("Error", "Split can only be done one at a time");
            return;
        }

        if (SelectedSourceTableOrderItem is null)
        {
            UserInterfaceHelpers.Alert("Error", "Please select at least one item");
            return;
        }

        if (!SelectedSourceTableOrderItem.CanSplit)
        {
            UserInterfaceHelpers.Alert("Error", "Not enough quantity to split, quantity must be greater than 1");
            return;
        }

        var promptResult = UserInterfaceHelpers.Prompt("Split Transfer Quantity", "Please add split transfer quantity", null, "Transfer", null, PromptType.Numeric);
        if (promptResult.IsCanceled) return;

        if (!int.TryParse(promptResult.Value, out var quantity) || quantity <= 0 || quantity > SelectedSourceTableOrderItem.Quantity)
        {
            UserInterfaceHelpers.Alert("Invalid Split Quantity", "Please add valid split quantity");
            return;
        }

        if (quantity == SelectedSourceTableOrderItem.Quantity)
        {
            Transfer();
            return;
        }

        // For example, source quantity 4 with an entry of 1 leaves 3 here and adds a destination
        // row of 1. That row is then merged with any destination row that has the same
        // OrderItemId.
        SelectedSourceTableOrderItem.Quantity -= quantity;
        SourceTableOrderItems = new(SourceTableOrderItems);

        DestinationTableOrderItems.Add(new()
        {
            OrderItemId = SelectedSourceTableOrderItem.OrderItemId,
            Quantity = quantity,
            Rate = SelectedSourceTableOrderItem.Rate,
            MenuItemName = SelectedSourceTableOrderItem.MenuItemName,
            BranchMenuItemId = SelectedSourceTableOrderItem.BranchMenuItemId,
            MenuItemId = SelectedSourceTableOrderItem.MenuItemId
        });

        var copiedItems = DestinationTableOrderItems.GroupBy(x => x.OrderItemId)
                                                    .Select(x => new OrderItemViewModel
                                                    {
                                                        OrderItemId = x.Key,
                                                        MenuItemName = x.First().MenuItemName,
                                                        BranchMenuItemId = x.First().BranchMenuItemId,
                                                        MenuItemId = x.First().MenuItemId,
                                                        Status = x.First().Status,
                                                        Quantity = x.Sum(o => o.Quantity),
                                                        Rate = x.First().Rate
                                                    });

        DestinationTableOrderItems = new ObservableCollection<OrderItemViewModel>(copiedItems);
    }

    /// <summary>
    /// Does nothing when the destination list is empty or a request is already running. IsBusy is
    /// cleared in finally on every exit, including the silent early returns after an unsuccessful
    /// response.
    /// </summary>
    private async Task TransferTableAsync()
    {
        if (!DestinationTableOrderItems.Any()) return;
        if (IsBusy) return;

        try
        {
            IsBusy = true;
            DataLoaded = false;

            // The open order is fetched again here because its TableOrderId is needed for both the
            // request body and the endpoint path, and it is not stored at load time.
            var orderResponse = await ApiHelper.ApiClient.GetAsync<TableOrderResponseApiModel>(RestaurantEndPoint.GetOpenTableOrder(_sourceTable.Id));
            if (!orderResponse.IsSuccess) return;

            var transferRequest = new TableOrderTransferRequestApiModel
            {
                DestinationTableId = _destinationTable.Id,
                SourceTableId = _sourceTable.Id,
                SourceOrderId = orderResponse.Result.TableOrderId,
                BranchId = long.Parse(UserSettings.BranchId),
                MenuItems = DestinationTableOrderItems.Select(x => new TableOrderTransferItemRequestApiModel
                {
                    Quantity = x.Quantity,
                    MenuItemId = x.MenuItemId
                }).ToList()
            };

            var response = await ApiHelper.ApiClient.PostAsync<TransferTableResponseApiModel>(RestaurantEndPoint.GetOrderTranserEndPoint(orderResponse.Result.TableOrderId), transferRequest);
            if (!response.IsSuccess) return;

            App.Notification.Show("Table transfer successful", $"{_sourceTable.Name} is successfully transfered to {_destinationTable.Name}", NotificationType.Success);
            // Listeners subscribed to the dispatcher are told to refresh before the dialog closes.
            _tableTransferStore.NotifyTransfer();
            WindowHelper.CloseActiveWindow();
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
    /// Called from outside to fill the lists. DataLoaded is set once the fetch completes without
    /// throwing, even when the response reports failure and the lists stay empty.
    /// </summary>
    public async Task LoadTableTransferDataAsync()
    {
        if (IsBusy) return;

        try
        {
            IsBusy = true;
            await GetSourceTableOrderAsync();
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
    /// Cancelled rows and rows awaiting cancel approval are left out, so they can neither be moved
    /// nor be restored by Reset. The snapshot and the bound list are assigned inside the
    /// main-thread callback because the source collection is bound to the view.
    /// </summary>
    private async Task GetSourceTableOrderAsync()
    {
        var response = await ApiHelper.ApiClient.GetAsync<TableOrderResponseApiModel>(RestaurantEndPoint.GetOpenTableOrder(_sourceTable.Id));

        UserInterfaceHelpers.RunOnMainThread(() =>
        {
            if (!response.IsSuccess) return;

            _tempSourceTableOrderItems = response.Result.OrderItems
                .Where(x => x.Status != "Cancelled")
                .Where(x => x.Status != "CancelApprovalPending")
                .Select(x =>
                    new OrderItemViewModel
                    {
                        OrderItemId = x.OrderItemId,
                        MenuItemId = x.MenuItemId,
                        BranchMenuItemId = x.BranchMenuItemId,
                        Status = x.Status,
                        MenuItemName = x.MenuItemName,
                        Rate = x.Rate,
                        Quantity = x.Quantity
                    });
            SourceTableOrderItems = new(_tempSourceTableOrderItems);
        });
    }
}
