/*
 * Popup window that binds to its own expiry and contact-number properties, dials a clicked number
 * through the shell, and closes on OK.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Views.Dashboard
{
    /// <summary>
    /// Interaction logic for LicenceRenewalPopup.xaml
    /// </summary>
    public partial class LicenceRenewalPopup : Window
    {
        public LicenceRenewalPopup()
        {
            InitializeComponent();
            // Bindings resolve against this window's properties, which raise no change
            // notification, so set them before the window loads.
            this.DataContext = this;
        }

        public double DaysToExpire { get; set; }
        public IList<string> ContactNumbers { get; set; }


        private void NumberClicked(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var ctrl = sender as TextBlock;
            // A clicked "12345" becomes "tel:12345".
            var callNo = "tel:" + ctrl.Text;

            // Shell execution lets the handler registered for tel: links open the number.
            Process.Start(new ProcessStartInfo()
            {
                FileName = callNo,
                UseShellExecute = true

            });
        }

        private void OkClicked(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
