/*
 * Relays a tapped casino guest to every subscriber; with none, nothing happens.
 */
using crystal.erp.desktop.Modules.Casino.ViewModels;
using System;

namespace crystal.erp.desktop.Modules.Casino.EventDispatchers
{
    public class GuestEventDispatcher
    {
        public event Action<GuestViewModel> GuestTapped;
        public void NotifyGuestTapped(GuestViewModel guest)
        {
            GuestTapped?.Invoke(guest);
        }
    }
}
