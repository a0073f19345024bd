/*
 * A dashboard menu entry: a name and an image, plus a tap command that runs the action given to
 * the constructor.
 */
using System;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using crystal.erp.desktop.Helpers;

namespace crystal.erp.desktop.Features.Dashboard
{
    public class DashboardMenuViewModel:ObservableBase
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
