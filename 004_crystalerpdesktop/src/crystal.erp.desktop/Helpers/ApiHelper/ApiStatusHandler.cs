/*
 * Turns a finished ApiResponse into user feedback based on its mapped status. ApiClient calls it
 * for every response. Most failures raise Events.GlobalApiError with a fixed message. A 400 lists
 * each field error, and a server error shows an alert built from the server's description. Success
 * and any status not listed here pass through silently.
 */
using Crystal.Erp.Contracts.ApiModel;

using System.Text;
using System.Text.Json;

namespace crystal.erp.desktop.Helpers.ApiHelper
{
  public static class ApiStatusHandler
  {
    public static void Handle<T>(ApiResponse<T> response)
    {
      switch (response.Status)
      {
        case ApiStatus.Unauthorized:
          Events.GlobalApiError.Raise("Your login session is expired or not yet logged in. Please login and try again");
          break;

        case ApiStatus.Forbidden:
          Events.GlobalApiError.Raise("You are not allowed to access this feature. Please contact System Administrator or IT Administrator of your organization.");
          break;

        case ApiStatus.NotFound:
          Events.GlobalApiError.Raise("The resource is not found.");
          break;

        case ApiStatus.MethodNotAllowed:
          Events.GlobalApiError.Raise("The method is not found.");
          break;

        case ApiStatus.UnsupportedMedia:
          Events.GlobalApiError.Raise("The media is not supported.");
          break;

        // The message is raised even when there are no validation errors, and in that case it
        // holds only the "Validation errors:" heading.
        case ApiStatus.BadRequest:
          var message = new StringBuilder();
          message.AppendLine("Validation errors:");
          if (response.ValidationErrors != null)
          {
            foreach (var err in response.ValidationErrors)
              message.AppendLine($"{err.Field}: {err.Message}");
          }
          Events.GlobalApiError.Raise(message.ToString());
          break;

        case ApiStatus.TooManyRequests:
          // A 429 is only written to the console, and the user sees nothing.
          Console.WriteLine("Too many requests (429): Retry later.");
          break;

        case ApiStatus.Error:
          ExceptionResponseApiModel error = null;
          try
          {
            // If the body is not valid JSON, the exception is swallowed and error stays null, so
            // the generic message shown below is used.
            error = JsonSerializer.Deserialize<ExceptionResponseApiModel>(response.RawContent, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
          }
          catch (JsonException)
          {
          }
          UserInterfaceHelpers.Alert("Error", error?.Description ?? "The server returned an error.", "OK", null, "Cancel", null, false, Controls.AlertType.Error);

          break;
      }
    }
  }
}
