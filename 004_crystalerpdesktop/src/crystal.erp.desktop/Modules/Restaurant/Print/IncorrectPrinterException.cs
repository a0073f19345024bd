/*
 * Exception for a rejected printer name, whose Message adds that name after the base message.
 */
namespace crystal.erp.desktop.Modules.Restaurant.Print;

public class IncorrectPrinterException(
    string printerName,
    string message = "Printer is invalid") 
    : Exception(message)
{
    public string PrinterName { get; } = printerName;

    public override string Message => base.Message + ", Printer Name : " + this.PrinterName;
}
