/*
 * Checks user input: a url must be absolute http or https, and an email must parse.
 */
using System.Net.Mail;

namespace crystal.erp.desktop.Helpers
{
  public static class ValidatorHelper
  {
    public static bool IsValidURL(string url)
    {
      return Uri.TryCreate(url, UriKind.Absolute, out var uri)
        && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }

    public static bool IsValidEmail(string email)
    {
      return MailAddress.TryCreate(email, out var address) && address.Address == email;
    }
  }
}
