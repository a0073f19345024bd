/*
 * Hosts the department list view and, once the control has loaded, asks its view model to fetch
 * departments; the fetch runs only when DataContext is a DepartmentContentViewModel, so any other
 * context leaves the view empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Modules.Restaurant.Views
{
    /// <summary>
    /// Interaction logic for DepartmentContentView.xaml
    /// </summary>
    public partial class DepartmentContentView : UserControl
    {
        public DepartmentContentView()
        {
            InitializeComponent();
            Loaded += DepartmentContentView_Loaded;
        }


        private async void DepartmentContentView_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is DepartmentContentViewModel viewModel)
            {
                await viewModel.GetDepartmentsAsync();
            }
        }
    }
}
