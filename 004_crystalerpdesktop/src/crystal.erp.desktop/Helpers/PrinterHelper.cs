using System.Drawing.Printing;

namespace Crystal.ERP.Desktop.Helpers
{
  public static class PrinterHelper
  {
    // The choice that turns printing off.
    public const string NoPrint = "No Print";

    // The printers installed on this computer (local and network).
    public static List<string> GetNetworkPrinters()
    {
      return PrinterSettings.InstalledPrinters.Cast<string>().ToList();
    }

    public static bool IsValidPrinter(string printerName)
    {
      return !string.IsNullOrWhiteSpace(printerName) && GetNetworkPrinters().Contains(printerName);
    }

    // The saved printer while it is installed (or "No Print"), else the default printer.
    public static string GetSelectedPrinter(string savedPrinter)
    {
      if (savedPrinter == NoPrint || IsValidPrinter(savedPrinter))
        return savedPrinter;

      var defaultPrinter = new PrinterSettings().PrinterName;
      return IsValidPrinter(defaultPrinter) ? defaultPrinter : NoPrint;
    }
  }
}
