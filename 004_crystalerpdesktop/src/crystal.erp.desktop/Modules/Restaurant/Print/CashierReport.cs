/*
 * Prints a cashier's shift-closing report from one shift response model through a single
 * PrintDocument. The constructor stores the model, creates the drawing helper and attaches
 * PrintPage to the document once. Print chooses the printer and starts the job, and the job calls
 * back into PrintPage. PrintPage gives the page Graphics to the shared BillPrinterExtension and
 * writes, in order, a header, shift summary, sales and cash totals, a blank denomination tally and
 * signature lines. The column-width fields size the four cells that PrintRow draws side by side.
 */
using System.Drawing;
using System.Drawing.Printing;
using Crystal.ERP.Desktop.PrintUtils;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantOrderShift;
using Crystal.ERP.Desktop.Helpers;

namespace crystal.erp.desktop.Modules.Restaurant.Print;

public class CashierReport
{
    /// <summary>
    /// Shift data that PrintPage reads when the page is drawn, so it has to be the same object for
    /// the whole print job.
    /// </summary>
    private readonly RestaurantOrderShiftResponseApiModel _shiftClosingresponseApiModel;
    /// <summary>
    /// Built once per instance and reused by every Print call; it is protected so derived reports
    /// can reach it.
    /// </summary>
    protected PrintDocument doc;
    /// <summary>
    /// Holds the Graphics, fonts, brushes and current vertical position that PrintPage and PrintRow
    /// draw with.
    /// </summary>
    private readonly BillPrinterExtension billPrinterExtension;
    /// <summary>
    /// Cell widths in points for the name, quantity, rate and amount columns of PrintRow. With the
    /// 2-point gaps PrintRow adds, a row is 100 + 20 + 2 + 40 + 2 + 50 = 214 points wide from the
    /// left margin.
    /// </summary>
    protected int particularWidth = 100, qtyWidth = 20, rateWidth = 40, amtWidth = 50;

    public CashierReport(RestaurantOrderShiftResponseApiModel shiftClosingresponseApiModel)
    {
        _shiftClosingresponseApiModel = shiftClosingresponseApiModel;

        billPrinterExtension = new BillPrinterExtension();

        doc = new PrintDocument();
        doc.PrinterSettings.PrintToFile = false;
        // StandardPrintController sends pages to the printer with no status dialog of its own.
        PrintController p = new StandardPrintController();
        doc.PrintController = p;
        // PrintPage never sets HasMorePages, so each job is one page.
        doc.PrintPage += new PrintPageEventHandler(PrintPage);
    }

    /// <summary>
    /// Does nothing when the name is the NoPrint choice or PrinterHelper rejects it, so a missing
    /// printer skips the report with no error. Otherwise it starts the print job, which raises
    /// PrintPage.
    /// </summary>
    public void Print(string printerName)
    {
        if (printerName == PrinterHelper.NoPrint)
            return;

        if (!PrinterHelper.IsValidPrinter(printerName)) return;

        // Set on every call because the same document can go to a different printer next time.
        doc.PrinterSettings.PrinterName = printerName;

        doc.Print();
    }

    /// <summary>
    /// Draws the report from top to bottom, so the order of the calls below is the order of the
    /// lines on paper.
    /// </summary>
    private void PrintPage(object sender, PrintPageEventArgs e)
    {
        billPrinterExtension.G = e.Graphics;
        // Puts the Graphics into point units, so every width, margin and line height used here and
        // in PrintRow is measured in points.
        e.Graphics.PageUnit = GraphicsUnit.Point;
        billPrinterExtension.G.PageUnit = GraphicsUnit.Point;
        billPrinterExtension.G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        billPrinterExtension.G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
        billPrinterExtension.G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

        // A null CompanyName becomes an empty string here, while CompanyAddress is passed on as it
        // is.
        billPrinterExtension.PrintInMiddle(_shiftClosingresponseApiModel.CompanyName ?? "", billPrinterExtension.TitleFont,
            billPrinterExtension.DefaultBrush);
        billPrinterExtension.PrintInMiddle(_shiftClosingresponseApiModel.CompanyAddress, billPrinterExtension.TitleFont, billPrinterExtension.DefaultBrush);
        billPrinterExtension.Offset(1);
        billPrinterExtension.PrintInMiddle("CASHIER'S SALES REPORT", billPrinterExtension.TitleFontUnderline, new SolidBrush(Color.Black));
        billPrinterExtension.Offset(1);
        billPrinterExtension.DrawDivider();

        billPrinterExtension.PrintString($"Name : {_shiftClosingresponseApiModel.UserName}");
        billPrinterExtension.PrintString($"Date: {_shiftClosingresponseApiModel.NepaliDate}");
        billPrinterExtension.PrintString($"Printed On : {_shiftClosingresponseApiModel.PrintedOn}");
        billPrinterExtension.PrintString($"Shift From : {_shiftClosingresponseApiModel.ShiftDuration}");
        billPrinterExtension.PrintString($"Location : {_shiftClosingresponseApiModel.BranchName}");
        billPrinterExtension.PrintString($"Counter: {_shiftClosingresponseApiModel.CounterNo}");
        billPrinterExtension.PrintString($"Total Units Sold :  {_shiftClosingresponseApiModel.TotalSoldUnits}");
        billPrinterExtension.PrintString($"Total Transaction: {_shiftClosingresponseApiModel.TotalTransactionCount}");
        billPrinterExtension.PrintString($"Average Sales Amount :   Rs.{_shiftClosingresponseApiModel.AverageSalesAmount}");

        billPrinterExtension.DrawDivider();
        billPrinterExtension.PrintString($"Sales Details:");
        billPrinterExtension.DrawDivider();

        // "#0.00" always prints at least one digit before the point and exactly two after it, so
        // 1234.5 prints as 1234.50 and 0 prints as 0.00.
        billPrinterExtension.PrintString($"Cash : {_shiftClosingresponseApiModel.TotalCashTransactionAmount:#0.00}");
        billPrinterExtension.PrintString($"Credit : {_shiftClosingresponseApiModel.TotalCreditTransactionAmount:#0.00}");
        billPrinterExtension.PrintString($"Total Sales : {_shiftClosingresponseApiModel.TotalSalesAmount:#0.00}");
        billPrinterExtension.DrawDivider();

        billPrinterExtension.PrintString($"Initial Cash : {_shiftClosingresponseApiModel.InitialCashBalance:#0.00}");
        billPrinterExtension.PrintString($"Final Cash : {_shiftClosingresponseApiModel.FinalCashBalance:#0.00}");
        billPrinterExtension.PrintString($"Old Payment : {_shiftClosingresponseApiModel.OldPaymentAmount:#0.00}");
        billPrinterExtension.DrawDivider();
        billPrinterExtension.PrintString($"Denominations:");
        billPrinterExtension.DrawDivider();
        // Note values from largest to smallest. Each one becomes a blank line where the cashier
        // writes the counted quantity by hand.
        PrintDenominations(new[] { 1000, 500, 100, 50, 20, 10, 5, 2, 1 });

        billPrinterExtension.Offset(1);
        billPrinterExtension.PrintString($"Total Rs. _________");
        billPrinterExtension.Offset(1);
        billPrinterExtension.PrintString($"Signature. ________ verified By:");
        billPrinterExtension.PrintString($"           Name:");
        billPrinterExtension.PrintString($"           Signature:");

        billPrinterExtension.DrawDivider();
    }

    /// <summary>
    /// Writes one line per value in the order given, so 500 becomes "  Rs. 500 x ______ =". An
    /// empty array prints nothing.
    /// </summary>
    private void PrintDenominations(int[] amounts)
    {
        for (int i = 0; i < amounts.Length; i++)
        {
            //Print the denomination amounts
            billPrinterExtension.PrintString("  Rs. " + amounts[i] + " x ______ =");
        }
    }

    /// <summary>
    /// Draws one table row as four cells next to each other, starting at the left margin. Long text
    /// wraps inside its own cell. The current position then moves down by the largest line count
    /// among the name, rate and amount cells.
    /// </summary>
    protected void PrintRow(string item, decimal quantity, decimal rate, decimal amount)
    {
        // maxRowHeight counts lines, not points. The name cell's line count replaces its starting
        // value of 1.
        int maxRowHeight = 1, lineStartPos = billPrinterExtension.LeftMargin;

        //Print Particular
        billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(item.ToString(), particularWidth);
        // Each cell is LineHeight times its line count tall, so DrawString wraps text within the
        // column width instead of running into the next column.
        billPrinterExtension.G.DrawString(item, billPrinterExtension.TextFont, billPrinterExtension.DefaultBrush,
                        new Rectangle(lineStartPos, billPrinterExtension.CurrentY, particularWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));

        maxRowHeight = billPrinterExtension.PrintedRowCount;

        //Print Quantity
        billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount($"{quantity:#0}", qtyWidth);
        // Each column starts where the previous one ended, with a 2-point gap before rate and
        // before amount. So name starts at LeftMargin, quantity at +100, rate at +122 and amount
        // at +164.
        lineStartPos += particularWidth;

        // Quantity is shown with no decimal places, while rate and amount keep two.
        billPrinterExtension.G.DrawString($"{quantity:#0}", billPrinterExtension.TextFont, billPrinterExtension.DefaultBrush,
                        new Rectangle(lineStartPos, billPrinterExtension.CurrentY, qtyWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));

        //Print Rate
        billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount($"{rate:0.00}", rateWidth);
        lineStartPos += qtyWidth + 2;
        if (maxRowHeight < billPrinterExtension.PrintedRowCount)
            maxRowHeight = billPrinterExtension.PrintedRowCount;
        billPrinterExtension.G.DrawString($"{rate:0.00}", billPrinterExtension.TextFont, billPrinterExtension.DefaultBrush,
                        new Rectangle(lineStartPos, billPrinterExtension.CurrentY, rateWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));

        //Print Value
        billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount($"{amount:0.00}", amtWidth);
        if (maxRowHeight < billPrinterExtension.PrintedRowCount)
            maxRowHeight = billPrinterExtension.PrintedRowCount;
        lineStartPos += rateWidth + 2;
        billPrinterExtension.G.DrawString($"{amount:0.00}", billPrinterExtension.TextFont, billPrinterExtension.DefaultBrush,
                        new Rectangle(lineStartPos, billPrinterExtension.CurrentY, amtWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));

        //Move to next Row
        billPrinterExtension.Offset(maxRowHeight);
    }
}
