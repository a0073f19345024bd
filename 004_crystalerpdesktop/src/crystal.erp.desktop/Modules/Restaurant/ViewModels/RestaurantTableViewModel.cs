/*
 * State of one restaurant table tile. The background is red while the table is reserved and not
 * ready to transfer. Otherwise it is a brush set from outside, or the app's Primary resource if
 * none was set.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace crystal.erp.desktop.Modules.Restaurant.ViewModels;

public partial class RestaurantTableViewModel : ObservableBase
{
    public long Id { get; set; }
    public string Name { get; set; }
    public long BranchId { get; set; }
    public string BranchName { get; set; }
    public bool IsReadyToTransfer { get; set; }
    /// <summary>
    /// Ignores case, but throws if Status is null.
    /// </summary>
    public bool IsPending => Status.ToLowerInvariant() == "reserved";
    public string Status { get; set; }
    [ObservableProperty]
    private decimal total;
    public Brush BackgroundColor
    {
        get
        {
            if (IsPending)
            {
                if (!IsReadyToTransfer)
                {
                    return Brushes.Red;
                }
            }
            return _backgroundColor ?? (Brush)Application.Current.Resources["Primary"];
        }
        set => SetProperty(ref _backgroundColor, value);
    }
    private Brush _backgroundColor;
}
