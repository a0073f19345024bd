/*
 * Prints a one-page cashier shift-closing report from an InventoryShiftClosingResponseApiModel to
 * a named printer. The constructor wires a PrintDocument to PrintPage, and Print checks the
 * printer name and then starts the job. During printing, PrintPage writes the report from top to
 * bottom through a shared BillPrinterExtension. That object holds the page Graphics and the
 * running vertical position that every line advances. PrintDenominations and PrintRow are helpers
 * that draw through the same object, so they work only after PrintPage has set its Graphics.
 */
using System.Drawing;
using System.Drawing.Printing;
using Crystal.Erp.Contracts.ApiModel.Inventory;
using Crystal.ERP.Desktop.Helpers;
using Crystal.ERP.Desktop.PrintUtils;

namespace crystal.erp.desktop.Modules.Restaurant.Print
{
    public class CashierReportInventory
    {
        /// <summary>
        /// Shift-closing figures read by PrintPage; the code here only reads them and never changes
        /// them.
        /// </summary>
        private readonly InventoryShiftClosingResponseApiModel inventoryShiftClosingResponse;
        protected PrintDocument doc;
        /// <summary>
        /// Created once per report and reused for every page event; it carries the Graphics and the
        /// CurrentY write position that each PrintString, Offset and DrawDivider call relies on.
        /// </summary>
        private readonly BillPrinterExtension billPrinterExtension;

        /// <summary>
        /// Column widths for PrintRow, in millimetres once PrintPage sets the page unit; PrintRow
        /// puts a 2 mm gap before the rate and amount columns but none before quantity.
        /// </summary>
        protected int particularWidth = 100;
        protected int qtyWidth = 20;
        protected int rateWidth = 40;
        protected int amtWidth = 50;
        public CashierReportInventory(InventoryShiftClosingResponseApiModel inventoryShiftClosingResponse)
        {
            this.inventoryShiftClosingResponse = inventoryShiftClosingResponse;
            this.billPrinterExtension = new BillPrinterExtension();
            doc = new PrintDocument();
            // StandardPrintController sends pages straight to the printer without showing a
            // progress dialog.
            doc.PrinterSettings.PrintToFile = false;
            PrintController controller = new StandardPrintController();
            doc.PrintController = controller;
            // doc.Print raises this event, so PrintPage is where all report content is drawn.
            doc.PrintPage += new PrintPageEventHandler(this.PrintPage);
        }

        public void Print(string printerName)
        {
            // The check runs before PrinterName is assigned, so a rejected name throws and leaves
            // the document settings unchanged.
            if (!PrinterHelper.IsValidPrinter(printerName))
            {
                throw new IncorrectPrinterException(printerName, "Printer is invalid");
            }
            doc.PrinterSettings.PrinterName = printerName;
            doc.Print();
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // The Graphics is only valid inside this event, so it is handed to the extension here
            // before anything is drawn.
            billPrinterExtension.G = e.Graphics;
            // Millimetre units make the column widths and the extension's margins and line heights
            // physical sizes on the paper.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            billPrinterExtension.G.PageUnit = GraphicsUnit.Millimeter;
            billPrinterExtension.G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            billPrinterExtension.G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            billPrinterExtension.G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            //Title
            billPrinterExtension.PrintInMiddle(inventoryShiftClosingResponse.CompanyName ?? "", billPrinterExtension.TitleFont, billPrinterExtension.DefaultBrush);
            billPrinterExtension.PrintInMiddle(inventoryShiftClosingResponse.CompanyAddress, billPrinterExtension.TitleFont, billPrinterExtension.DefaultBrush);

            // A blank line is offset above and below the underlined title so it stands apart from
            // the address and the divider.
            billPrinterExtension.Offset(1);
            billPrinterExtension.PrintInMiddle("CASHIER'S SALES REPORT", billPrinterExtension.TitleFontUnderline, Brushes.Black);
            billPrinterExtension.Offset(1);
            billPrinterExtension.DrawDivider();

            //Cashier Info
            billPrinterExtension.PrintString("Name : " + inventoryShiftClosingResponse.UserName);
            // Each PrintString starts below the previous line, so the order of these calls is the
            // order on paper.
            billPrinterExtension.PrintString("Date: " + inventoryShiftClosingResponse.NepaliDate);
            billPrinterExtension.PrintString("Printed On : " + inventoryShiftClosingResponse.PrintedOn.ToString());
            billPrinterExtension.PrintString("Shift From : " + inventoryShiftClosingResponse.ShiftDuration);
            billPrinterExtension.PrintString("Location : " + inventoryShiftClosingResponse.StoreName);
            billPrinterExtension.PrintString("Counter: " + inventoryShiftClosingResponse.CounterNo.ToString());

            //Sales Summary
            billPrinterExtension.PrintString("Total Units Sold :  "
                + inventoryShiftClosingResponse.TotalSoldUnits.ToString());
            billPrinterExtension.PrintString("Total Transaction: "
                + inventoryShiftClosingResponse.TotalTransactionCount.ToString());
            // The average uses default ToString formatting, while the amounts below are fixed to
            // two decimals.
            billPrinterExtension.PrintString("Average Sales Amount :   Rs."
                + inventoryShiftClosingResponse.AverageSalesAmount.ToString());
            billPrinterExtension.DrawDivider();

            //Sales Details
            billPrinterExtension.PrintString("Sales Details:");
            billPrinterExtension.DrawDivider();
            // "#0.00" always prints two decimals and at least one integer digit: 1234.5 prints as
            // 1234.50 and 0.5 as 0.50.
            billPrinterExtension.PrintString("Cash : "
                + inventoryShiftClosingResponse.TotalCashTransactionAmount.ToString("#0.00"));
            billPrinterExtension.PrintString("Credit : "
                + inventoryShiftClosingResponse.TotalCreditTransactionAmount.ToString("#0.00"));
            billPrinterExtension.PrintString("Card : "
                + inventoryShiftClosingResponse.TotalCardTransactionAmount.ToString("#0.00"));
            billPrinterExtension.PrintString("Voucher : "
                + inventoryShiftClosingResponse.TotalVoucherTransactionAmount.ToString("#0.00"));
            billPrinterExtension.PrintString("Total Sales : "
                + inventoryShiftClosingResponse.TotalSalesAmount.ToString("#0.00"));
            billPrinterExtension.DrawDivider();

            //Cash Balance
            billPrinterExtension.PrintString("Cash Balance : "
                + inventoryShiftClosingResponse.TotalCashBalance.ToString("#0.00"));
            billPrinterExtension.PrintString("Initial Cash : "
                + inventoryShiftClosingResponse.InitialCashBalance.ToString("#0.00"));
            billPrinterExtension.PrintString("Final Cash : "
                + inventoryShiftClosingResponse.FinalCashBalance.ToString("#0.00"));
            billPrinterExtension.DrawDivider();

            //Cash Denominations
            billPrinterExtension.PrintString("Denominations:");
            billPrinterExtension.DrawDivider();
            // Denominations are listed from highest to lowest; each becomes a blank line for the
            // cashier to count by hand.
            PrintDenominations([1000, 500, 100, 50, 20, 10, 5, 2, 1]);
            billPrinterExtension.Offset(1);
            // The total and the signature fields are printed as blanks so they can be filled in on
            // paper.
            billPrinterExtension.PrintString("Total Rs. _________");
            billPrinterExtension.Offset(1);
            billPrinterExtension.PrintString("Signature. ________ verified By:");
            billPrinterExtension.PrintString("           Name:");
            billPrinterExtension.PrintString("           Signature:");
            // HasMorePages is never set, so the whole report is produced as a single page.
            billPrinterExtension.DrawDivider();
        }

        /// <summary>
        /// Writes one indented line per denomination in the order given, such as "  Rs. 500 x
        /// ______ =". An empty array prints nothing.
        /// </summary>
        private void PrintDenominations(int[] amounts)
        {
            for (int i = 0; i < amounts.Length; i++)
            {
                billPrinterExtension.PrintString("  Rs. " + amounts[i].ToString() + " x ______ =");
            }
        }

        /// <summary>
        /// Draws one four-column row (item, quantity, rate, amount) at CurrentY, with each column
        /// wrapped to its own width. Starting at LeftMargin L, the columns sit at L, L+100, L+122
        /// and L+164.
        /// </summary>
        protected void PrintRow(string item, decimal quantity, decimal rate, decimal amount)
        {
            int height = 1;

            int x = this.billPrinterExtension.LeftMargin;

            // PrintedRowCount is reused as scratch: each column overwrites it with its own row
            // count, and that count sizes the column's drawing rectangle.
            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(item.ToString(), particularWidth);
            billPrinterExtension.G.DrawString(
                item,
                billPrinterExtension.TextFont,
                billPrinterExtension.DefaultBrush,
                new Rectangle(x, billPrinterExtension.CurrentY, particularWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount)
                );
            // The row height starts from the item column, which is the one most likely to wrap.
            height = billPrinterExtension.PrintedRowCount;

            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount($"{quantity.ToString("#0")}", qtyWidth);
            x += particularWidth;
            billPrinterExtension.G.DrawString(
                 $"{quantity.ToString("#0")}",
                 billPrinterExtension.TextFont,
                 billPrinterExtension.DefaultBrush,
                 new Rectangle(x, billPrinterExtension.CurrentY, qtyWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount)
                 );

            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount($"{rate.ToString("0.00")}", rateWidth);
            // 2 mm gap after the quantity column, so the rate column starts 22 mm after it.
            x += qtyWidth + 2;
            // The rate's row count replaces the height only if it is larger, so the height tracks
            // the tallest column compared so far.
            if (height < billPrinterExtension.PrintedRowCount) { height = billPrinterExtension.PrintedRowCount; };
            billPrinterExtension.G.DrawString(
                $"{rate.ToString("0.00")}",
                billPrinterExtension.TextFont,
                billPrinterExtension.DefaultBrush,
                new Rectangle(x, billPrinterExtension.CurrentY,
                rateWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));

            // The amount column is measured the same way, and the row height becomes the largest
            // of the item, rate and amount row counts.
            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount($"{amount.ToString("0.00")}", amtWidth);
            if (height < billPrinterExtension.PrintedRowCount) { height = billPrinterExtension.PrintedRowCount; };
            x += rateWidth + 2;
            billPrinterExtension.G.DrawString(
                $"{amount.ToString("0.00")}",
                billPrinterExtension.TextFont,
                billPrinterExtension.DefaultBrush,
                new Rectangle(x, billPrinterExtension.CurrentY, amtWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));

            // The row's height in text rows is passed to Offset so the next row starts below the
            // tallest column: an item wrapping to 2 rows beside single-row numbers gives
            // Offset(2).
            billPrinterExtension.Offset(height);
        }
    }
}
