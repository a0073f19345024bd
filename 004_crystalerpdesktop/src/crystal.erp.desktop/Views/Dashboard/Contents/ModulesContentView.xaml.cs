/*
 * Hosts the module launcher by creating a ModulesContentViewModel and binding it as the data
 * context, so the view shows its module tiles.
 */
using crystal.erp.desktop.Modules.Restaurant.Views;
using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Views.Dashboard.Contents
{
    /// <summary>
    /// Interaction logic for ModulesContentView.xaml
    /// </summary>
    public partial class ModulesContentView : UserControl
    {
        private readonly ModulesContentViewModel _vm;

        public ModulesContentView()
        {
            InitializeComponent();
            DataContext = _vm = new ModulesContentViewModel();
        }
    }
}
