/*
 * Runs a dialog that moves ordered items from one restaurant table to another. Loading fetches the
 * source table's open order, keeps its RECEIVED items as a baseline and shows them in the source
 * list. The user then moves whole rows or split quantities between the source and destination
 * lists, and after each move rows with the same order item Id are merged and their quantities
 * summed. Done fetches the open order again for its id, posts the destination list as menu item
 * ids and quantities, then notifies the transfer store and closes the window. IsBusy keeps loading
 * and submitting from overlapping.
 */
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.EndPoints;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Stores;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;
using crystal.erp.desktop.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows;
using Crystal.Erp.Contracts.ApiModel.Restaurant;
using Crystal.Erp.Contracts.ApiModel.Restaurant.MenuItem;

namespace crystal.erp.desktop.Modules.Restaurant.Views
{
    public partial class TableTransferViewModel : ObservableBase
    {
        /// <summary>
        /// Resolved from the app container in the constructor; NotifyTransfer is called on it only
        /// after the server accepts a transfer.
        /// </summary>
        private readonly TableTransferStore _tableTransferStore;
        private readonly RestaurantTableViewModel _sourceTable;
        private readonly RestaurantTableViewModel _destinationTable;
        /// <summary>
        /// Holds the baseline of RECEIVED source items that Reset and TransferAll rebuild from. It
        /// is a deferred LINQ query once loaded, so each enumeration creates fresh
        /// OrderItemViewModel objects. Quantity edits made by splits therefore never carry back
        /// into it. Until LoadTableTransferDataAsync succeeds it is an empty list, so both commands
        /// then produce empty lists.
        /// </summary>
        private IEnumerable<OrderItemViewModel> _tempSourceTableOrderItems = new List<OrderItemViewModel>();

        /// <summary>
        /// The toolkit generates a PascalCase property that raises change notification. Code here
        /// replaces whole collections rather than editing them in place, and the binding picks up
        /// each new instance through that notification.
        /// </summary>
        [ObservableProperty]
        public ObservableCollection<OrderItemViewModel> selectedDestinationTableOrderItems = new ObservableCollection<OrderItemViewModel>();

        [ObservableProperty]
        public ObservableCollection<OrderItemViewModel> selectedSourceTableOrderItems = new ObservableCollection<OrderItemViewModel>();

        [ObservableProperty]
        public ObservableCollection<OrderItemViewModel> sourceTableOrderItems = new ObservableCollection<OrderItemViewModel>();

        [ObservableProperty]
        public ObservableCollection<OrderItemViewModel> destinationTableOrderItems = new ObservableCollection<OrderItemViewModel>();

        /// <summary>
        /// Stores both tables and wires the commands but loads nothing; LoadTableTransferDataAsync
        /// must be awaited separately to fill the source list.
        /// </summary>
        public TableTransferViewModel(RestaurantTableViewModel sourceTable, RestaurantTableViewModel destinationTable)
        {
            _sourceTable = sourceTable;
            _destinationTable = destinationTable;
            SourceTableName = _sourceTable.Name;
            DestinationTableName = _destinationTable.Name;

            TransferCommand = new Command(Transfer);
            TransferAllCommand = new Command(TransferAll);
            // Done wraps the async submit in a lambda, so the command returns without waiting for
            // the request to finish.
            DoneCommand = new Command(async (_) => await TransferTableAsync());
            ResetCommand = new Command(ResetTableTransfer);
            DestinationTableOrderItemsUndoCommand = new Command(HandleDestinationTableOrderItemsUndo);
            SplitSourceOrderItemCommand = new Command(SplitSourceOrderItem);
            SplitDestinationOrderItemCommand = new Command(SplitDestinationOrderItem);

            _tableTransferStore = App.Resolve<TableTransferStore>();
        }


        /// <summary>
        /// The single-item selections are used only by the split commands, while the multi-select
        /// collections above drive Transfer and Undo.
        /// </summary>
        public OrderItemViewModel SelectedSourceTableOrderItem { get; set; }

        public OrderItemViewModel SelectedDestinationTableOrderItem { get; set; }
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
        /// Moves the selected destination rows back to the source list and merges duplicates there.
        /// It is also reached from SplitDestinationOrderItem when the whole quantity is split off.
        /// </summary>
        private void HandleDestinationTableOrderItemsUndo()
        {
            if (SelectedDestinationTableOrderItems.Count() <= 0)
            {
                UserInterfaceHelpers.Alert("Error", "Please select at least one item", okText: "OK", cancelText: "Cancel", isCanceledVisible: false, type:AlertType.Error);
                return;
            }

            // Copies the selection to a plain list first, so the move loop does not enumerate the
            // selection collection while rows are taken out of the list it is bound to.
            var temSelectedDestinationTableOrderItems = new List<OrderItemViewModel>();
            foreach (var item in SelectedDestinationTableOrderItems)
            {
                temSelectedDestinationTableOrderItems.Add(item);
            }

            temSelectedDestinationTableOrderItems.ForEach(item =>
            {
                DestinationTableOrderItems.Remove(item);
                SourceTableOrderItems.Add(item);
            });

            // Merges source rows by order item Id. For example, a source row with Id 7 and
            // quantity 2 plus a returned row with Id 7 and quantity 1 become one row with quantity
            // 3. Name, ids, status and rate come from the first row in each group.
            var test = SourceTableOrderItems.GroupBy(x => x.Id).Select(x => new OrderItemViewModel
            {
                Id = x.Key,
                MenuItemName = x.First().MenuItemName,
                BranchMenuItemId = x.First().BranchMenuItemId,
                MenuItemId = x.First().MenuItemId,
                Quantity = x.Sum(o => o.Quantity),
                Status = x.First().Status,
                Rate = x.First().Rate
            });

            // The merged rows are new instances, so the view's previous row objects and selections
            // no longer belong to the list.
            SourceTableOrderItems = new ObservableCollection<OrderItemViewModel>(test);
        }

        /// <summary>
        /// Moves the selected source rows to the destination list and then merges destination rows
        /// that share an Id, mirroring HandleDestinationTableOrderItemsUndo in the other direction.
        /// </summary>
        private void Transfer()
        {
            if (SelectedSourceTableOrderItems.Count() <= 0)
            {
                UserInterfaceHelpers.Alert("Error", "Please select at least one item", okText: "OK", cancelText: "Cancel", isCanceledVisible: false, type: AlertType.Error);
                return;
            }

            var temSelectedSourceTableOrderItems = new List<OrderItemViewModel>();
            foreach (var item in SelectedSourceTableOrderItems)
            {
                temSelectedSourceTableOrderItems.Add(item);
            }

            temSelectedSourceTableOrderItems.ForEach(item =>
            {
                SourceTableOrderItems.Remove(item);
                DestinationTableOrderItems.Add(item);
            });

            // Same merge as in Undo but over the destination list. Moving the rest of an item
            // whose split part already sits there yields a single destination row with the summed
            // quantity.
            var test = DestinationTableOrderItems.GroupBy(x => x.Id).Select(x => new OrderItemViewModel
            {
                Id = x.Key,
                MenuItemName = x.First().MenuItemName,
                BranchMenuItemId = x.First().BranchMenuItemId,
                Status = x.First().Status,

                MenuItemId = x.First().MenuItemId,
                Quantity = x.Sum(o => o.Quantity),

                Rate = x.First().Rate
            });

            DestinationTableOrderItems = new ObservableCollection<OrderItemViewModel>(test);           
           
        }


        /// <summary>
        /// Rebuilds the source list from the baseline with fresh objects and empties the
        /// destination. Any quantities changed by splits return to the values loaded from the
        /// server.
        /// </summary>
        private void ResetTableTransfer()
        {
            SourceTableOrderItems = new ObservableCollection<OrderItemViewModel>(_tempSourceTableOrderItems);
            DestinationTableOrderItems.Clear();
        }

        /// <summary>
        /// Clears the source list and fills the destination with a fresh enumeration of the
        /// baseline. Rows moved or split earlier are replaced, not added to.
        /// </summary>
        private void TransferAll()
        {            
            SourceTableOrderItems.Clear();
            DestinationTableOrderItems = new ObservableCollection<OrderItemViewModel>(_tempSourceTableOrderItems);
        }

        /// <summary>
        /// Returns part of one destination row's quantity to the source list. The checks below run
        /// in order: at most one selected row, a current item present, CanSplit true, prompt not
        /// canceled, and a quantity in range.
        /// </summary>
        private void SplitDestinationOrderItem()
        {
            if (SelectedDestinationTableOrderItems.Count() > 1)
            {
                UserInterfaceHelpers.Alert("Error", "Split can only be done one at a time", okText: "OK", cancelText: "Cancel", isCanceledVisible: false, type: AlertType.Error);
                return;
            }

            if (SelectedDestinationTableOrderItem == null)
            {
                UserInterfaceHelpers.Alert("Error", "Please select at least one item", okText: "OK", cancelText: "Cancel", isCanceledVisible: false, type: AlertType.Error);
                return;
            }

            if (SelectedDestinationTableOrderItem.CanSplit == false)
            {
                UserInterfaceHelpers.Alert("Error", "Not enough quantity to split, quantity must be greater than 1", okText: "OK", cancelText: "Cancel", isCanceledVisible: false, type: AlertType.Error);

                return;
            }

            PromptResult promptResult =
                UserInterfaceHelpers.Prompt("Split Transfer Quantity", "Please add split transfer quantity", null, "Transfer",
                null, PromptType.Numeric);

            if (promptResult.IsCanceled)
            {
                return;
            }

            // A non-numeric or empty entry fails to parse and leaves splitQuantity at 0, so the
            // range check below rejects it.
            int.TryParse(promptResult.Value, out int splitQuantity);

            // The accepted range is 1 through the row's quantity. For a row of 5, entering 0 or 6
            // shows the invalid-quantity alert.
            if (splitQuantity <= 0 || splitQuantity > SelectedDestinationTableOrderItem.Quantity)
            {
                UserInterfaceHelpers.Alert("Invalid Split Quantity", "Please add valid split quantity", okText: "OK", cancelText: "Cancel", isCanceledVisible: false, type: AlertType.Error);
                return;
            }

            // Splitting off the full quantity is handled as a plain move of the selected rows back
            // to the source list, so no zero-quantity row is left behind.
            if (splitQuantity == SelectedDestinationTableOrderItem.Quantity)
            {
                HandleDestinationTableOrderItemsUndo();
                return;
            }

            // Lowers the quantity of the existing destination row in place, then adds a new source
            // row carrying the split amount. With 5 and a split of 2, the destination keeps 3 and
            // the source gains 2.
            SelectedDestinationTableOrderItem.Quantity -= splitQuantity;

            // The new row copies id, rate, name and menu ids but not Status. After merging, a
            // group's Status comes from whichever of its rows is first.
            SourceTableOrderItems.Add(new OrderItemViewModel
            {
                Id = SelectedDestinationTableOrderItem.Id,
                Quantity = splitQuantity,
                Rate = SelectedDestinationTableOrderItem.Rate,
                MenuItemName = SelectedDestinationTableOrderItem.MenuItemName,
                BranchMenuItemId = SelectedDestinationTableOrderItem.BranchMenuItemId,
                MenuItemId = SelectedDestinationTableOrderItem.MenuItemId,
            });


            
            // Folds the added row into any source row with the same Id, so a split back onto an
            // existing row adds to its quantity.
            var test = SourceTableOrderItems.GroupBy(x => x.Id).Select(x => new OrderItemViewModel
            {
                Id = x.Key,
                MenuItemName = x.First().MenuItemName,
                BranchMenuItemId = x.First().BranchMenuItemId,
                Status = x.First().Status,

                MenuItemId = x.First().MenuItemId,
                Quantity = x.Sum(o => o.Quantity),

                Rate = x.First().Rate
            });

            SourceTableOrderItems = new ObservableCollection<OrderItemViewModel>(test);
        }

        /// <summary>
        /// Moves part of one source row's quantity to the destination list. It runs the same checks
        /// and prompt as SplitDestinationOrderItem.
        /// </summary>
        private void SplitSourceOrderItem()
        {
            if (SelectedSourceTableOrderItems.Count() > 1)
            {
                UserInterfaceHelpers.Alert("Error", "Split can only be done one at a time", okText: "OK", cancelText: "Cancel", isCanceledVisible: false, type: AlertType.Error);
                return;
            }

            if (SelectedSourceTableOrderItem == null)
            {
                UserInterfaceHelpers.Alert("Error", "Please select at least one item", okText: "OK", cancelText: "Cancel", isCanceledVisible: false, type: AlertType.Error);
                return;
            }

            if (SelectedSourceTableOrderItem.CanSplit == false)
            {
                UserInterfaceHelpers.Alert("Error", "Not enough quantity to split, quantity must be greater than 1", okText: "OK", cancelText: "Cancel", isCanceledVisible: false, type: AlertType.Error);

                return;
            }

            PromptResult promptResult =
                UserInterfaceHelpers.Prompt("Split Transfer Quantity", "Please add split transfer quantity", null, "Transfer",
                null, PromptType.Numeric);

            if (promptResult.IsCanceled)
            {
                return;
            }

            int.TryParse(promptResult.Value, out int splitQuantity);

            if (splitQuantity <= 0 || splitQuantity > SelectedSourceTableOrderItem.Quantity)
            {
                UserInterfaceHelpers.Alert("Invalid Split Quantity", "Please add valid split quantity", okText: "OK", cancelText: "Cancel", isCanceledVisible: false, type: AlertType.Error);
                return;
            }

            // A full-quantity split is handed to Transfer, which moves the rows in the
            // multi-select collection rather than only the single current item.
            if (splitQuantity == SelectedSourceTableOrderItem.Quantity)
            {
                Transfer();
               
                return; 
            }

            // With a source row of 4 and a split of 1, the source keeps 3 and a destination row of
            // 1 is added. That row is then merged with any destination row that has the same Id.
            SelectedSourceTableOrderItem.Quantity -= splitQuantity;

            DestinationTableOrderItems.Add(new OrderItemViewModel
            {
                Id = SelectedSourceTableOrderItem.Id,
                Quantity = splitQuantity,
                Rate = SelectedSourceTableOrderItem.Rate,
                MenuItemName = SelectedSourceTableOrderItem.MenuItemName,
                BranchMenuItemId = SelectedSourceTableOrderItem.BranchMenuItemId,
                MenuItemId = SelectedSourceTableOrderItem.MenuItemId,
                
            });

            var test = DestinationTableOrderItems.GroupBy(x => x.Id).Select(x => new OrderItemViewModel
            {
                Id = x.Key,
                MenuItemName = x.First().MenuItemName,
                BranchMenuItemId = x.First().BranchMenuItemId,
                Status = x.First().Status,

                MenuItemId = x.First().MenuItemId,
                Quantity = x.Sum(o => o.Quantity),

                Rate = x.First().Rate
            });

            DestinationTableOrderItems = new ObservableCollection<OrderItemViewModel>(test);
        }

        /// <summary>
        /// Submits the transfer. The request describes the destination list only as menu item ids
        /// with quantities; order item Ids and rates are not sent.
        /// </summary>
        private async Task TransferTableAsync()
        {
            // An empty destination list means there is nothing to send, so the method returns
            // before any request or busy state.
            if (!DestinationTableOrderItems.Any())
            {
                return;
            }
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;
                // DataLoaded is cleared as submission starts. The success path closes the window
                // instead of setting it back.
                DataLoaded = false;

                //Get SourceOrder
                var sourceOrderApiResult = await ApiRequestHandler.MakeApiRequestAsync<OrderCreateRequestApiModel>(
                                        RestaurantEndPoint.GetOpenTableOrder(_sourceTable.Id), RequestMethod.GET, showSpinner: true);

                if (sourceOrderApiResult.Status != HttpStatusCode.OK)
                {
                    UserInterfaceHelpers.Alert("Error", sourceOrderApiResult.Message, okText: "OK", cancelText: "Cancel", isCanceledVisible: false, type: AlertType.Error);
                    return;
                }

                //MakeTransferRequest

                var sourceTableOrderId = sourceOrderApiResult.Result.TableOrderId;
                // BranchId comes from user settings through long.Parse. A non-numeric value throws
                // here, and the catch below logs it without an alert.
                var orderTransferRequestApiModel = new OrderTransferRequestApiModel
                {
                    DestinationTableId = _destinationTable.Id,
                    SourceTableId = _sourceTable.Id,
                    SourceOrderId = sourceTableOrderId,
                    BranchId = long.Parse(UserSettings.BranchId),
                    MenuItems = DestinationTableOrderItems.Select(x => new MenuItemTransferRequestApiModel
                    {
                        Quantity = x.Quantity,
                        MenuItemId = x.MenuItemId
                    }).ToList()
                };

                // The endpoint is built from the same source order id that goes in the body.
                var transferEndPoint = RestaurantEndPoint.GetOrderTranserEndPoint(sourceTableOrderId);

                ApiRequestSingleResult<TransferTableResponseApiModel>
                        transferApiResult =
                         await ApiRequestHandler.MakeApiRequestAsync<TransferTableResponseApiModel>
                                (transferEndPoint, RequestMethod.POST, jsonData: orderTransferRequestApiModel);

                if (transferApiResult.Status != HttpStatusCode.OK)
                {
                    UserInterfaceHelpers.Alert("Error", transferApiResult.Message, okText: "OK", cancelText: "Cancel", isCanceledVisible: false, type: AlertType.Error);
                    return;
                }

                // Only after an OK response is the success notification shown, the store notified
                // so listeners can refresh, and the active window closed. On a non-OK response the
                // alert shows the server message and the dialog stays open.
                App.Notification.Show("Table transfer successfull", _sourceTable.Name + " is successfully transfered to " + _destinationTable.Name);
                _tableTransferStore.NotifyTransfer();
                WindowHelper.CloseActiveWindow();
            }
            catch (Exception ex)
            {
                // Exceptions are logged but not shown; finally still clears IsBusy so the user can
                // try Done again.
                App.LogError(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }


        /// <summary>
        /// Must be awaited after construction to fill the source list and baseline. Calls made
        /// while another load or submit is busy are ignored.
        /// </summary>
        public async Task LoadTableTransferDataAsync()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                await GetSourceTableOrderAsync();
                // DataLoaded becomes true even when the order request returned a non-OK status,
                // because GetSourceTableOrderAsync ignores that case silently.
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
        /// Fetches the source table's open order and, on the UI thread, keeps only items whose
        /// status is exactly "RECEIVED" as the baseline and the source list.
        /// </summary>
        private async Task GetSourceTableOrderAsync()
        {

            ApiRequestSingleResult<OrderCreateRequestApiModel> apiResult =
                await ApiRequestHandler.MakeApiRequestAsync<OrderCreateRequestApiModel>(
                    RestaurantEndPoint.GetOpenTableOrder(_sourceTable.Id), RequestMethod.GET, showSpinner: true);

            var res = apiResult;

            // List updates run through RunOnMainThread because the collections are bound to the
            // view. On a non-OK status nothing is changed and the lists keep their previous
            // contents.
            UserInterfaceHelpers.RunOnMainThread(() =>
            {
                if (res.Status != HttpStatusCode.OK)
                {
                    return;
                }

                _tempSourceTableOrderItems = res.Result.OrderItems.Where(x => x.Status == "RECEIVED").Select(x => new OrderItemViewModel
                {
                    Id = x.OrderItemId,
                    MenuItemId = x.MenuItemId,
                    BranchMenuItemId = x.BranchMenuItemId,
                    Status = x.Status,
                    MenuItemName = x.MenuItemName,
                    Rate = x.Rate,
                    Quantity = x.Quantity,
                });

                // The source list is built from one enumeration of the baseline query, so its rows
                // are separate objects from those Reset or TransferAll will create later.
                SourceTableOrderItems = new ObservableCollection<OrderItemViewModel>(_tempSourceTableOrderItems);
            });

        }
    }
}
