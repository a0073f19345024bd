using Microsoft.AspNetCore.SignalR.Client;

namespace crystal.erp.desktop.Helpers
{
  // Keeps reconnecting to the hub: at once, then after 2, 4, 8... seconds, at most every 30 seconds, never giving up.
  public class ContinuousRetryPolicy : IRetryPolicy
  {
    public TimeSpan? NextRetryDelay(RetryContext retryContext)
    {
      if (retryContext.PreviousRetryCount == 0)
        return TimeSpan.Zero;

      return TimeSpan.FromSeconds(Math.Min(Math.Pow(2, retryContext.PreviousRetryCount), 30));
    }
  }
}
