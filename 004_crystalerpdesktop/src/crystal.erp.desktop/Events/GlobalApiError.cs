/*
 * Static event that passes API error messages from any caller to every subscriber.
 */
using System;

namespace crystal.erp.desktop.Events
{
    public static class GlobalApiError
    {
        public static event Action<string> OnError;

        public static void Raise(string message)
        {
            OnError?.Invoke(message);
        }
    }
}
