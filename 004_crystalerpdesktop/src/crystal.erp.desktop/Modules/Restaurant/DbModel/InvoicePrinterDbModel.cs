using SQLite;

namespace crystal.erp.desktop.Modules.Restaurant.Models.Database;

public class InvoicePrinterModel
{
    [PrimaryKey]
    public int Id { get; set; }
    public string? PrinterName { get; set; }
}
