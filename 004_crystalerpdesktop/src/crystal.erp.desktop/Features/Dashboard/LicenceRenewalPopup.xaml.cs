/*
 * Shows a modal popup with the days left before licence expiry and the renewal contacts. Clicking
 * a number hands it to the system as a tel: link, and OK closes the window.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace crystal.erp.desktop.Features.Dashboard
{
    /// <summary>
    /// Interaction logic for LicenceRenewalPopup.xaml
    /// </summary>
    public partial class LicenceRenewalPopup : Window
    {
        public LicenceRenewalPopup()
        {
            InitializeComponent();
            // The window binds to itself once loaded. Its properties raise no change
            // notifications, so they must be assigned before Loaded fires.
            Loaded += (s, e) => this.DataContext = this;
        }

        public double DaysToExpire { get; set; }
        public IList<string> ContactNumbers { get; set; }

        private void NumberClicked(object sender, MouseButtonEventArgs e)
        {
            var textBlock = sender as TextBlock;

            var number = $"tel:{textBlock.Text}";
            var process = new ProcessStartInfo()
            {
                FileName = number,
                UseShellExecute = true
            };
            // UseShellExecute lets the operating system open the tel: URI with whatever handler is
            // registered for it.
            Process.Start(process);
        }

        private void OkClicked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
