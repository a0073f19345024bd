/*
 * Each property passes straight through to the same-named value in Settings.Default, so a read
 * sees a change at once, even before it is saved.
 */
using crystal.erp.desktop.Properties;

namespace crystal.erp.desktop.Helpers
{
  // The session of the logged-in user, kept in the application settings (saved with Settings.Default.Save()).
  public static class UserSettings
  {
    /// <summary>
    /// A change not followed by Settings.Default.Save() is lost when the application exits.
    /// </summary>
    public static string AccessToken
    {
      get => Settings.Default.AccessToken;
      set => Settings.Default.AccessToken = value;
    }

    public static string BranchId
    {
      get => Settings.Default.BranchId;
      set => Settings.Default.BranchId = value;
    }

    public static string UserId
    {
      get => Settings.Default.UserId;
      set => Settings.Default.UserId = value;
    }

    public static string UserType
    {
      get => Settings.Default.UserType;
      set => Settings.Default.UserType = value;
    }

    public static string UserName
    {
      get => Settings.Default.UserName;
      set => Settings.Default.UserName = value;
    }
  }
}
