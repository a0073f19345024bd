/*
 * Edits which printer serves one restaurant department and area, saved in the local
 * CrystalDatabase. The constructor lists the network printers plus the NoPrint choice. It then
 * preselects the saved printer for this department and area if that name is still in the list.
 * SaveCommand runs HandleSave, which turns down an empty choice; otherwise it writes the whole
 * record under this Id and shows a success notification.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Crystal.ERP.Desktop.Helpers;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.Database;
using crystal.erp.desktop.Modules.Restaurant.DbModel;
using System.Windows.Input;
using Notification.Wpf;

namespace crystal.erp.desktop.Modules.Restaurant.ViewModels
{
    public class RestaurantSectionPrinterSettingViewModel : ObservableBase
    {
        /// <summary>
        /// Id, DepartmentId and AreaId are fixed in the constructor, so every save from one
        /// instance writes the same Id.
        /// </summary>
        public int Id { get; }
        public long DepartmentId { get; }
        public string DepartmentName { get; set; }
        public long AreaId { get; set; }
        public string AreaName { get; set; }
        public string SelectedPrinter { get; set; }
        public ObservableCollection<string> Printers { get; set; } = new();

        public ICommand SaveCommand { get; }

        public RestaurantSectionPrinterSettingViewModel(int id, long departmentId, long areaId)
        {
            Id = id;
            DepartmentId = departmentId;
            AreaId = areaId;
            SaveCommand = new Command(HandleSave);
            // The collection initializer adds NoPrint after the network printers, so it is always
            // the last option.
            Printers = new ObservableCollection<string>(PrinterHelper.GetNetworkPrinters()) { PrinterHelper.NoPrint };

            var departmentPrinter = CrystalDatabase
                                    .Instance
                                    .GetData<RestaurantSectionPrinterDbModel>(x => x.RestaurantSectionId == DepartmentId && x.AreaId == AreaId)
                                    .FirstOrDefault();

            if (departmentPrinter != null)
            {
                // If the saved printer is no longer in the list, SelectedPrinter stays null and
                // HandleSave turns it down until the user picks another one.
                SelectedPrinter = Printers.FirstOrDefault(x => x == departmentPrinter.PrinterName);
            }
        }

        private void HandleSave()
        {
            if (string.IsNullOrWhiteSpace(SelectedPrinter))
            {
                UserInterfaceHelpers.Alert("Printer not found", $"Please select a valid default printer for {DepartmentName} department", "OK", null, "Cancel", null, false, AlertType.Error);
                return;
            }

            // BranchId comes from long.Parse on UserSettings.BranchId, which throws if that
            // setting is empty or not a number.
            CrystalDatabase.Instance.UpdateData(new RestaurantSectionPrinterDbModel
            {
                Id = Id,
                RestaurantSectionId = DepartmentId,
                SectionName = DepartmentName,
                AreaId = AreaId,
                BranchId = long.Parse(UserSettings.BranchId),
                AreaName = AreaName,
                PrinterName = SelectedPrinter
            });

            App.Notification.Show("Success", $"{DepartmentName} department printer setting updated!", NotificationType.Success);
        }
    }
}
