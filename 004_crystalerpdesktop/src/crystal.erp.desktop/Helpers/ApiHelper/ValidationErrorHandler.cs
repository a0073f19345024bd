/*
 * Turns an API response's field validation errors into a single error notification. Nothing is
 * shown unless the status is BadRequest and the error list is non-null.
 */
using System.Text;

namespace crystal.erp.desktop.Helpers.ApiHelper
{
  public class ValidationError
  {
    public string Field { get; set; }
    public string Message { get; set; }
  }

  public static class ValidationErrorHandler
  {
    public static void Handle<T>(ApiResponse<T> response)
    {
      if (response.Status == ApiStatus.BadRequest && response.ValidationErrors != null)
      {
        var message = new StringBuilder();
        message.AppendLine("Validation errors:");
        // Each error adds one "Field: Message" line under the heading.
        foreach (var err in response.ValidationErrors)
          message.AppendLine($"{err.Field}: {err.Message}");

        App.Notification.Show(message.ToString(), Notification.Wpf.NotificationType.Error);
      }
    }
  }
}
