/*
 * SQLite row holding the printer name for invoices, keyed by Id.
 */
using SQLite;

namespace crystal.erp.desktop.Modules.Restaurant.DbModel;

public class InvoicePrinterDbModel
{
    [PrimaryKey]
    public int Id { get; set; }
    public string? PrinterName { get; set; }
}
