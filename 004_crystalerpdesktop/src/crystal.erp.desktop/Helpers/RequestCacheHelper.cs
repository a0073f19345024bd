using System.Security.Cryptography;
using System.Text;

namespace crystal.erp.desktop.Helpers
{
  public static class RequestCacheHelper
  {
    // MD5 of the text as lower-case hex: a signature to recognise the same request or print again.
    public static string GetHashString(string text)
    {
      return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
    }
  }
}
