using CommunityToolkit.Mvvm.ComponentModel;
using crystal.erp.desktop.Helpers;

namespace crystal.erp.desktop
{
  // Base of the view models: busy and loaded flags, a refresh command and a dispose hook for the views.
  public partial class ObservableBase : ObservableObject, IDisposable
  {
    [ObservableProperty]
    private bool isBusy;

    [ObservableProperty]
    private bool dataLoaded;

    public Command RefreshCommand { get; set; }

    public virtual void Dispose()
    {
    }
  }
}
