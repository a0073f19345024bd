/*
 * Hosts the due-payment view model for one customer. Once the window is shown it loads branches
 * and then payment methods, it mirrors the advance checkbox into IsAdvance, and it disposes the
 * view model when the window closes.
 */
using crystal.erp.desktop.Controls;
using System;
using System.Windows;

namespace crystal.erp.desktop.Modules.Restaurant.Features.Customer;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using crystal.erp.desktop.Views;
/// <summary>
/// Interaction logic for DuePaymentView.xaml
/// </summary>
public partial class DuePaymentView : BaseView
{
    private DeuPaymentViewModel _vm;

    public DuePaymentView(RestaurantCustomerResponseApiModel customer)
    {
        InitializeComponent();
        DataContext = _vm = new DeuPaymentViewModel(customer);
        Loaded += DuePaymentView_Loaded;
        Closing += DuePaymentView_Closing;
    }

    private void DuePaymentView_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        _vm.Dispose();
    }

    private  async void DuePaymentView_Loaded(object sender, RoutedEventArgs e)
    {
       // The loads run one after the other; a failed request leaves that list unset.
       await _vm.GetBranchInfoAsync();
        await _vm.GetPaymentMethodsAsync();
    }

    private void CheckBox_Checked(object sender, RoutedEventArgs e)
    {
        _vm.IsAdvance = true;
    }

    private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
    {
        _vm.IsAdvance = false;
    }
}
