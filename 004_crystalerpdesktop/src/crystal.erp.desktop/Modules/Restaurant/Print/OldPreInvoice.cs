/*
 * Prints a restaurant order slip for one table on a single page of a named printer. The
 * constructor wires a PrintDocument to PrintPage through a standard print controller. Callers set
 * the public properties and then call Print, which checks the printer name and starts the job that
 * raises PrintPage. PrintPage draws from top to bottom through one BillPrinterExtension, whose
 * Graphics and CurrentY vertical cursor are shared by every drawing helper in the class. Items are
 * grouped by department with cancelled ones left out, and the printed total is the bill amount
 * minus Discount.
 */
using Crystal.ERP.Desktop.Helpers;
using Crystal.ERP.Desktop.PrintUtils;
using Crystal.Erp.Contracts.ApiModel;
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Models;
using crystal.erp.desktop.Modules.Restaurant.Print;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace Crystal.ERP.Desktop.Modules.Restaurant.Print
{
    /// <summary>
    /// Owns its PrintDocument, so callers dispose it after printing to detach the page handler and
    /// release the document.
    /// </summary>
    public class PreInvoice : IDisposable
    {
        /// <summary>
        /// Created once in the constructor and reused by each Print call; only the printer name
        /// changes between calls.
        /// </summary>
        protected PrintDocument doc;
        /// <summary>
        /// The drawing helper that all methods below write through; PrintPage hands it the page
        /// Graphics, and the helpers draw on that Graphics and move its CurrentY.
        /// </summary>
        private BillPrinterExtension billPrinterExtension;
        /// <summary>
        /// Must be set before Print, as must company, cafeTable and Orders, because PrintPage reads
        /// them without null checks.
        /// </summary>
        public OrderCreateRequestApiModel tableOrder { get; set; }
        public CompanyResponseApiModel company { get; set; }
        public CafeTable cafeTable { get; set; }
        /// <summary>
        /// The only input PrintPage tolerates as null: the customer line is skipped when it, or its
        /// FullName, is null or empty.
        /// </summary>
        public CustomerResponseApiModel customer { get; set; }
        public IEnumerable<OrderCreateRequestItemApiModel> Orders { get; set; }
        /// <summary>
        /// Subtracted from tableOrder.OrderTotal for the printed total with no bounds check, so a
        /// discount larger than the bill prints a negative total.
        /// </summary>
        public decimal Discount { get; set; }

        /// <summary>
        /// Column widths in millimetres, since PrintPage sets the page unit to Millimeter:
        /// particulars 100, quantity 20, rate 40, amount 50.
        /// </summary>
        protected int particularWidth = 100;
        protected int qtyWidth = 20;
        protected int rateWidth = 40;
        protected int amtWidth = 50;

        /// <summary>
        /// StandardPrintController prints without the progress dialog that PrintDocument shows by
        /// default, and PrintToFile is turned off so output goes to the device.
        /// </summary>
        public PreInvoice()
        {
            billPrinterExtension = new BillPrinterExtension();
            doc = new PrintDocument();
            doc.PrinterSettings.PrintToFile = false;
            PrintController printController = new StandardPrintController();
            doc.PrintController = printController;
            // Removed again in Dispose with an equal delegate; it matches because it targets the
            // same instance and method.
            doc.PrintPage += new PrintPageEventHandler(PrintPage);
        }

        /// <summary>
        /// Returns without printing when given the PrinterHelper.NoPrint value. It throws
        /// IncorrectPrinterException for a name PrinterHelper.IsPrinter rejects, before any setting
        /// is changed. Otherwise doc.Print runs and raises PrintPage.
        /// </summary>
        public void Print(string printerName)
        {
            if (printerName == PrinterHelper.NoPrint)
            {
                return;
            }

            if (!PrinterHelper.IsPrinter(printerName))
            {
                throw new IncorrectPrinterException(printerName, "Printer is invalid");
            }

            doc.PrinterSettings.PrinterName = printerName;
            doc.Print();
        }

        /// <summary>
        /// Draws the whole slip in order: the optional company block, the title, the customer,
        /// order and table lines, the column titles, the grouped items, the totals, and then the
        /// user and times. HasMorePages is never set, so the slip is always one page, and content
        /// below the page bottom does not continue onto another page.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            billPrinterExtension.G = e.Graphics;

            // With Millimeter units, every width and x position in this class is a length in
            // millimetres.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            billPrinterExtension.G.PageUnit = GraphicsUnit.Millimeter;
            billPrinterExtension.G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            billPrinterExtension.G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            billPrinterExtension.G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Default;

            billPrinterExtension.Offset(1);

            // The setting arrives as text. bool.TryParse accepts true or false in any letter case,
            // so "True" shows the company block, while null, empty or any other text hides it.
            var showCompanyInfo = bool.TryParse(company.ShowCompanyInfoInBillReceipt, out bool showInfo) && showInfo;
            if (showCompanyInfo)
            {
                // top section
                billPrinterExtension.PrintInMiddle(company.Name ?? "", billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
                billPrinterExtension.PrintInMiddle(company.Address, billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
                billPrinterExtension.PrintInMiddle("PHONE NO:" + company.PhoneNumber, billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
                billPrinterExtension.PrintInMiddle("PAN NO: " + company.PanNumber, billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
            }
            //core section
            billPrinterExtension.PrintInMiddle("ORDER SLIP", billPrinterExtension.TitleFontUnderline, Brushes.Black);
            billPrinterExtension.Offset(1);

            if (!string.IsNullOrEmpty(customer?.FullName))
            {
                billPrinterExtension.PrintString("CUSTOMER  : " + customer.FullName);
            }
            billPrinterExtension.PrintString("ORDER NO :   #" + tableOrder.TableOrderId);
            billPrinterExtension.PrintString("TABLE NAME: " + cafeTable.Name);

            billPrinterExtension.DrawDivider();
            DrawTableTitle();
            billPrinterExtension.DrawDivider();
            // GroupBy keeps departments in the order they first appear in Orders, and keeps items
            // in their original order within each department. Cancelled items are removed inside
            // each group after grouping, so a department whose items are all cancelled still
            // prints its header with no rows. The comparison is exact and case-sensitive, so only
            // the status text "CANCELLED" is excluded.
            var orderItems = Orders.GroupBy(item => item.DepartmentName) // Group by DepartmentName  
                                    .Select(item => new
                                    {
                                        SectionName = item.Key,
                                        OrderItems = item.Where(x => x.Status != "CANCELLED").ToList()
                                    }).ToList();
            orderItems.ForEach(item =>
            {
                PrintSectionHeader(item.SectionName);
                item.OrderItems.ForEach(x => PrintMenuItem(x.MenuItemName, x.Quantity, x.Rate, x.Amount));
            });
            
            billPrinterExtension.DrawDivider();
            // Totals come from tableOrder.OrderTotal, not from a sum of the printed rows. With
            // OrderTotal 500 and Discount 50, the three lines read 500.00, 50.00 and 450.00. The
            // "#0.00" format keeps at least one integer digit, so 0.5 prints as 0.50.
            billPrinterExtension.PrintString("BILL AMOUNT : " + tableOrder.OrderTotal.ToString("#0.00"));
            billPrinterExtension.PrintString("DISCOUNT AMOUNT :  " + Discount.ToString("#0.00"));
            var totalAmount = tableOrder.OrderTotal - Discount;
            billPrinterExtension.PrintString("TOTAL AMOUNT :  " + totalAmount.ToString("#0.00"));
            billPrinterExtension.DrawDivider();
            billPrinterExtension.PrintString("USER : " + UserSettings.UserId.ToUpperInvariant());
            // H is the 24-hour hour while tt still adds the AM/PM designator, so 2:05 in the
            // afternoon prints as 14:05 PM.
            billPrinterExtension.PrintString("ORDER STARTED ON:  " + tableOrder.OrderStartedOn.ToString("yyyy/MM/dd H:mm tt"));
            billPrinterExtension.PrintString("PRINTED ON : " + DateTime.Now.ToString("yyyy/MM/dd H:mm tt"));
            billPrinterExtension.DrawDivider();
        }

        /// <summary>
        /// Draws one item row at the shared CurrentY. The name cell starts at LeftMargin + 5.
        /// Quantity, rate and amount sit at absolute x values 108, 121 and 165 (100 + 40 + 20 + 5),
        /// not at offsets from LeftMargin. Rate and amount use the default decimal ToString, so
        /// they print with whatever scale the value carries, such as 120.5 or 120.50.
        /// </summary>
        private void PrintMenuItem(string item, int qty, decimal rate, decimal amount)
        {
            RectangleF rectangleNameF = new RectangleF();

            rectangleNameF.Location = new Point(billPrinterExtension.LeftMargin + 5, billPrinterExtension.CurrentY);

            // The measured float height is truncated to int, so a height of 4.8 becomes 4.
            int heightNameF = (int)billPrinterExtension.G.MeasureString(item, billPrinterExtension.TextFont, particularWidth, StringFormat.GenericTypographic).Height;
            rectangleNameF.Size = new Size(particularWidth, heightNameF);
            billPrinterExtension.G.DrawString(item, billPrinterExtension.TextFont, Brushes.Black, rectangleNameF);

            RectangleF rectangleQtyF = new RectangleF();
            var width = particularWidth + 8;
            rectangleQtyF.Location = new Point(width, billPrinterExtension.CurrentY);
            int heightQtyF = (int)billPrinterExtension.G.MeasureString(qty.ToString(), billPrinterExtension.TextFont, qtyWidth, System.Drawing.StringFormat.GenericTypographic).Height;
            rectangleQtyF.Size = new Size(qtyWidth, heightQtyF);
            billPrinterExtension.G.DrawString(qty.ToString(), billPrinterExtension.TextFont, Brushes.Black, rectangleQtyF);

            RectangleF rectangleRateF = new RectangleF();
            width = width + 13;
            rectangleRateF.Location = new Point(width, billPrinterExtension.CurrentY);
            int heightRateF = (int)billPrinterExtension.G.MeasureString(rate.ToString(), billPrinterExtension.TextFont, rateWidth, System.Drawing.StringFormat.GenericTypographic).Height;
            rectangleRateF.Size = new Size(rateWidth, heightRateF);
            billPrinterExtension.G.DrawString(rate.ToString(), billPrinterExtension.TextFont, Brushes.Black, rectangleRateF);

            RectangleF rectangleAmtF = new RectangleF();
            width = particularWidth + rateWidth + qtyWidth + 5;
            rectangleAmtF.Location = new Point(width, billPrinterExtension.CurrentY);
            int heightAmtF = (int)billPrinterExtension.G.MeasureString(amount.ToString(), billPrinterExtension.TextFont, amtWidth, System.Drawing.StringFormat.GenericTypographic).Height;
            rectangleAmtF.Size = new Size(amtWidth, heightAmtF);
            billPrinterExtension.G.DrawString(amount.ToString(), billPrinterExtension.TextFont, Brushes.Black, rectangleAmtF);

            // Only the name's height advances the cursor, so a name that wraps to two lines moves
            // the next row down two lines while the numeric cells stay beside its first line.
            billPrinterExtension.CurrentY += (int)heightNameF;
        }

        /// <summary>
        /// Draws the department name at LeftMargin, 5 mm left of the item names under it, and moves
        /// CurrentY down by its measured and truncated height.
        /// </summary>
        private void PrintSectionHeader(string menuCourseHeader)
        {
            RectangleF rectangleF = new RectangleF();
            rectangleF.Location = new Point(billPrinterExtension.LeftMargin, billPrinterExtension.CurrentY);
            int heightNameF = (int)billPrinterExtension.G.MeasureString(menuCourseHeader, billPrinterExtension.TextFont, particularWidth, StringFormat.GenericTypographic).Height;
            rectangleF.Size = new Size(particularWidth, heightNameF);
            billPrinterExtension.G.DrawString(menuCourseHeader, billPrinterExtension.TextFont, Brushes.Black, rectangleF);

            billPrinterExtension.CurrentY += (int)heightNameF;
        }

        /// <summary>
        /// Heads the columns at LeftMargin, +100, +122 and +164. Each x adds the previous width,
        /// plus a 2-unit gap after QTY and after RATE. Each title cell is one LineHeight tall.
        /// </summary>
        protected void DrawTableTitle()
        {
            int lftMargin = billPrinterExtension.LeftMargin;

            billPrinterExtension.G.DrawString("PARTICULARS", billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, new Rectangle(lftMargin, billPrinterExtension.CurrentY, particularWidth, billPrinterExtension.LineHeight));

            lftMargin += particularWidth;
            billPrinterExtension.G.DrawString("QTY", billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, new Rectangle(lftMargin, billPrinterExtension.CurrentY, qtyWidth, billPrinterExtension.LineHeight));

            lftMargin = lftMargin + qtyWidth + 2;
            billPrinterExtension.G.DrawString("RATE", billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, new Rectangle(lftMargin, billPrinterExtension.CurrentY, rateWidth, billPrinterExtension.LineHeight));

            lftMargin = lftMargin + rateWidth + 2;
            billPrinterExtension.G.DrawString("AMOUNT", billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, new Rectangle(lftMargin, billPrinterExtension.CurrentY, amtWidth, billPrinterExtension.LineHeight));

            billPrinterExtension.Offset(1);
        }

        /// <summary>
        /// Draws one wrapped row in which each cell is LineHeight times the row count GetRowCount
        /// gives for its text and width. The cursor then moves by the largest count among
        /// particulars, rate and amount; the quantity count is not part of that maximum. For
        /// example, a name needing 2 rows beside 1-row numbers gives Offset(2).
        /// </summary>
        protected void PrintRow(string p, string q, string r, string a)
        {
            int lineOffSetCount = 1;
            int lftMargin = billPrinterExtension.LeftMargin;

            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(p ?? "", particularWidth);
            // A null particulars text is drawn as an empty string.
            billPrinterExtension.G.DrawString(p ?? "", billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, new Rectangle(lftMargin, billPrinterExtension.CurrentY, particularWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));
            lineOffSetCount = billPrinterExtension.PrintedRowCount;

            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(string.Format("{0}", q), qtyWidth);
            lftMargin = lftMargin + particularWidth;
            billPrinterExtension.G.DrawString(string.Format("{0}", q), billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, new Rectangle(lftMargin, billPrinterExtension.CurrentY, qtyWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));

            // r and a arrive as strings, so the 0.00 format leaves them exactly as they were
            // passed in.
            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(string.Format("{0:0.00}", r), rateWidth);
            lftMargin = lftMargin + qtyWidth + 2;
            if (lineOffSetCount < billPrinterExtension.PrintedRowCount)
            {
                lineOffSetCount = billPrinterExtension.PrintedRowCount;
            }

            billPrinterExtension.G.DrawString(string.Format("{0:0.00}", r), billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, new Rectangle(lftMargin, billPrinterExtension.CurrentY, rateWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));

            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(string.Format("{0:0.00}", a), amtWidth);
            if (lineOffSetCount < billPrinterExtension.PrintedRowCount)
            {
                lineOffSetCount = billPrinterExtension.PrintedRowCount;
            }

            lftMargin = lftMargin + rateWidth + 2;
            billPrinterExtension.G.DrawString(string.Format("{0:0.00}", a), billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, new Rectangle(lftMargin, billPrinterExtension.CurrentY, amtWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));

            billPrinterExtension.Offset(lineOffSetCount);
        }

        /// <summary>
        /// Detaches the PrintPage handler first, then releases the PrintDocument.
        /// </summary>
        public void Dispose()
        {
            doc.PrintPage -= new PrintPageEventHandler(this.PrintPage);
            doc.Dispose();
        }
    }
}
