/*
 * Holds the state of one order line on a restaurant order screen. Most properties are plain data.
 * The rest work out action flags, colours, decorations and elapsed-time text from Status,
 * Quantity, IsPending, Remarks and CreatedOn. Remarks and Status are generated observable
 * properties. When Status changes, only CanceledTextDecoration also gets a change notification.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Windows;
using System.Windows.Media;

namespace crystal.erp.desktop.Modules.Restaurant.ViewModels;

public partial class OrderItemViewModel : ObservableBase
{
    public long OrderItemId { get; set; }
    public long MenuItemId { get; set; }
    public long BranchMenuItemId { get; set; }
    public string MenuItemName { get; set; }

    /// <summary>
    /// True only for a pending item with remarks that are not blank; remarks made only of
    /// whitespace count as none.
    /// </summary>
    public bool HasPendingRemarks => IsPending && !string.IsNullOrWhiteSpace(Remarks);

    [ObservableProperty]
    private string _remarks;

    /// <summary>
    /// Complementary items get a brown quantity badge, and all other items get a green one.
    /// </summary>
    public Brush QuantityBackgroundColor
    {
        get
        {
            return IsComplementary ? System.Windows.Media.Brushes.Brown : System.Windows.Media.Brushes.Green;
        }
    }
    public decimal Rate { get; set; }
    public decimal Quantity { get; set; }
    public long TakenByUserId { get; set; }
    public string TakenByUserName { get; set; }
    public string Guid { get; set; }
    public bool IsComplementary { get; set; }

    public bool CanPendingSplit => IsPending && Quantity > 1;
    /// <summary>
    /// Status is compared by exact, case-sensitive text, so "received" would not enable these
    /// actions.
    /// </summary>
    public bool CanSplit => Quantity > 1 && Status == "Received";
    public bool CanAddRemarks => Status == "Received";
    /// <summary>
    /// Removal is allowed for received or delivered items; the setter ignores any value assigned to
    /// it.
    /// </summary>
    public bool CanRemove
    {
        get
        {
            return Status == "Received" || Status == "Delivered";
        }
        set
        {
        }
    }
    public bool CanDeliver => Status == "Received";
    public bool CanView => !IsPending;

    public bool HasRemarks => !string.IsNullOrWhiteSpace(Remarks);
    public bool HasTakenByUserName => !string.IsNullOrWhiteSpace(TakenByUserName);
    public decimal Amount { get; set; }
    public bool IsPending { get; set; }
    public DateTime CreatedOn { get; set; }
    public bool IsDynamicItem { get; set; }
    public string ElapsedTime { get; set; }
    /// <summary>
    /// Age since CreatedOn in one unit, rounded down. For example, 45 seconds shows "45 sec(s)", 50
    /// minutes shows "50 min(s)" and 90 minutes shows "1 hr(s)". It is worked out again on every
    /// read.
    /// </summary>
    public string TimeSpan
    {
        get
        {
            var time = DateTime.Now - CreatedOn;
            if (time.TotalMinutes < 1)
                return $"{time.Seconds.ToString()} sec(s)";
            else if (time.TotalHours < 1)
                return $"{time.Minutes.ToString()} min(s)";
            else
                return $"{((int)time.TotalHours).ToString()} hr(s)";
        }
    }
    public DateTime? CanceledOn { get; set; }
    public DateTime? DeliveredOn { get; set; }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanceledTextDecoration))]
    private string _status;

    /// <summary>
    /// Strikethrough for cancelled items; otherwise null, which means no decoration.
    /// </summary>
    public TextDecorationCollection CanceledTextDecoration
    {
        get
        {
            if (IsCancelled)
            {
                return System.Windows.TextDecorations.Strikethrough;
            }
            return null;
        }
    }
    public bool IsCancelled => Status == "Cancelled";
    /// <summary>
    /// Cancelled and "PENDING" show red and Received shows green. Delivered and any other status
    /// use the application's Primary resource, which must be a Brush for the cast to work.
    /// </summary>
    public Brush StatusColor
    {
        get
        {
            switch (Status)
            {
                case "Received":
                    return System.Windows.Media.Brushes.Green;
                case "Delivered":
                    return (Brush)System.Windows.Application.Current.Resources["Primary"];
                case "Cancelled":
                    return System.Windows.Media.Brushes.Red;
                case "PENDING":
                    return System.Windows.Media.Brushes.Red;
                default:
                    return (Brush)System.Windows.Application.Current.Resources["Primary"];
            }
        }
    }
}
