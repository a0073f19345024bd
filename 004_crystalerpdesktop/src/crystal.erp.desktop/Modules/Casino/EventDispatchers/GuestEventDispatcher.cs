using crystal.erp.desktop.Modules.Casino.ViewModels;
using System;

namespace crystal.erp.desktop.Modules.Casino.Stores
{
    public class GuestStore
    {
        public event Action<GuestViewModel> GuestTapped;
        public void NotifyGuestTapped(GuestViewModel guest)
        {
            GuestTapped?.Invoke(guest);
        }
    }
}
