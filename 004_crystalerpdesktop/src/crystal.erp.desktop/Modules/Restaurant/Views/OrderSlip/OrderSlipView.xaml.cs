/*
 * Lets the cashier enter a discount either as an amount or as a percentage, and keeps the view
 * model's discount, percentage and payable total consistent with each other. The view model is
 * created for one table and order and becomes the binding source. Each key press in either box
 * recomputes the figures in place. Any input that cannot be parsed or falls out of range resets
 * all three figures to the undiscounted state. The order is fetched only once the view has loaded.
 */
using crystal.erp.desktop.Views;
using crystal.erp.desktop.Modules.Restaurant.ViewModels;

namespace crystal.erp.desktop.Modules.Restaurant.Views.OrderSlip;

/// <summary>
/// Interaction logic for OrderSlipView.xaml
/// </summary>
public partial class OrderSlipView : BaseView
{
    private readonly OrderSlipViewModel _vm;

    public OrderSlipView(RestaurantTableViewModel table, long orderId)
    {
        InitializeComponent();
        DataContext = _vm = new(table, orderId);

        DiscountBox.KeyUp += (s, e) =>
        {
            try
            {
                // The percentage simplifies to current / Total * 100. For example, with Total 200
                // and 30 typed, it is 15.00 and TotalPayable becomes 170. An empty or non-numeric
                // box, or a Total of 0, throws and lands in the catch below.
                var current = decimal.Parse(DiscountBox.Text);
                _vm.DiscountPercent = Math.Round(
                    (((_vm.Total - (_vm.Total - current)) / _vm.Total) * 100), 2);
                _vm.TotalPayable = (_vm.Total - current) < 0 ? 0 : (_vm.Total - current);

                // An amount larger than Total gives a percentage above 100, such as 250 on 200
                // giving 125. That resets everything rather than leaving a payable total of 0.
                if (_vm.DiscountPercent > 100 || _vm.DiscountPercent < 0)
                {
                    _vm.Discount = _vm.DiscountPercent = 0;
                    _vm.TotalPayable = _vm.Total;
                }
            }
            catch
            {
                _vm.Discount = _vm.DiscountPercent = 0;
                _vm.TotalPayable = _vm.Total;
            }
        };

        DiscountPercentBox.KeyUp += (s, e) =>
        {
            try
            {
                var current = decimal.Parse(DiscountPercentBox.Text);

                // The accepted range is above 0 up to 100. For example, 10 on Total 200 gives
                // Discount 20.00 and TotalPayable 180, while 0 or a negative value resets.
                if (current > 0 && current <= 100)
                {
                    _vm.Discount = Math.Round((current / 100) * _vm.Total, 2);
                    _vm.TotalPayable = (_vm.Total - _vm.Discount) < 0 ? 0 : (_vm.Total - _vm.Discount);
                }
                else
                {
                    _vm.Discount = _vm.DiscountPercent = 0;
                    _vm.TotalPayable = _vm.Total;
                }
            }
            catch
            {
                _vm.Discount = _vm.DiscountPercent = 0;
                _vm.TotalPayable = _vm.Total;
            }
        };

        Loaded += async (s, e) =>
        {
            // The discount box receives focus only after the order fetch has finished.
            await _vm.GetCurrentOrderAsync();
            DiscountBox.Focus();
        };
    }
}
