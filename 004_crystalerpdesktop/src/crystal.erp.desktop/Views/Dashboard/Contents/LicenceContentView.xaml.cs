/*
 * Hosts the licence panel by creating a LicenceContentViewModel and setting it as the data
 * context, which starts loading licence details at once.
 */
using crystal.erp.desktop.Helpers;
using Notification.Wpf;
using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Views.Dashboard.Contents
{
    /// <summary>
    /// Interaction logic for LicenceContentView.xaml
    /// </summary>
    public partial class LicenceContentView : UserControl
    {
        public LicenceContentViewModel _vm;

        public LicenceContentView()
        {
            InitializeComponent();
            DataContext = _vm = new LicenceContentViewModel();
        }
    }
}
