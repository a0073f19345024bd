/*
 * Hosts the profile panel by binding a ProfileContentViewModel. Each time the control is loaded,
 * it asks the view model to fetch the current user, so the form shows fresh data.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Views.Dashboard.Contents
{
    /// <summary>
    /// Interaction logic for ProfileContentView.xaml
    /// </summary>
    public partial class ProfileContentView : UserControl
    {
        public ProfileContentViewModel _vm;

        public ProfileContentView()
        {
            InitializeComponent();
            DataContext = _vm = new ProfileContentViewModel();
            Loaded += OnLoaded;
        }
        private async void OnLoaded(object sender, RoutedEventArgs e)
        {
            await _vm.GetUserAsync();
        }
    }
}
