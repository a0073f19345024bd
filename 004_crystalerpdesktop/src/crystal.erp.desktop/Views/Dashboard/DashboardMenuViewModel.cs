/*
 * Holds a dashboard menu entry's display name and image, plus a tap command that runs the action
 * passed to the constructor.
 */
using System.Windows.Input;

namespace crystal.erp.desktop.Views.Dashboard
{
    public class DashboardMenuViewModel : ObservableBase
    {
        public ICommand TapCommand { get; }
        public string Name { get; set; }
        public string Image { get; set; }
        public DashboardMenuViewModel(Action action)
        {
            TapCommand = new Command(action);
        }
    }
}
