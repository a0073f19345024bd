/*
 * Builds and prints a kitchen order ticket for one table order, sending the same page to every
 * printer configured for the order's restaurant section and table area. The constructor stores the
 * order data and wires a PrintDocument to PrintPage. Print picks the printers and calls doc.Print
 * once per printer, and each call raises PrintPage. PrintPage lays the ticket out top to bottom
 * through the shared BillPrinterExtension, whose CurrentY is the running vertical position that
 * every drawing helper reads and then advances.
 */
using Crystal.ERP.Desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Models;
using crystal.erp.desktop.Modules.Restaurant.Print;
using Crystal.ERP.Desktop.PrintUtils;
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Table;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace Crystal.ERP.Desktop.Modules.Restaurant.Print
{
    public class Kot
    {
        private readonly BillPrinterExtension billPrinterExtension;
        protected PrintDocument doc;
        protected int amtWidth = 50;
        /// <summary>
        /// Column widths for DrawTableTitle and PrintRow; PrintPage sets the page unit to
        /// millimetres, so they are measured in millimetres when drawn.
        /// </summary>
        protected int particularWidth = 100;
        protected int qtyWidth = 20;
        protected int rateWidth = 40;



        /// <summary>
        /// Only stores its arguments and prepares the PrintDocument; nothing is printed until Print
        /// is called.
        /// </summary>
        public Kot(List<OrderCreateRequestItemApiModel> tableOrderItems, long tableOrderId, RestaurantTableWithAreaInfo tableArea, CompanyResponseApiModel company, CafeTable cafeTable, List<PrinterSetting> printerSettings, long departmentId, long batchNo, bool isOrderItemCanceled = false)
        {
            this.tableOrderItems = tableOrderItems;
            this.tableOrderId = tableOrderId;
            this.company = company;
            this.cafeTable = cafeTable;
            this.printersettings = printerSettings;
            this.RestaurantSectionId = departmentId;
            this.isOrderItemCanceled = isOrderItemCanceled;
            this.batchNo = batchNo;
            this.TableWithAreaInfo = tableArea;


            billPrinterExtension = new BillPrinterExtension();
            doc = new PrintDocument();
            doc.PrinterSettings.PrintToFile = false;
            // StandardPrintController sends the job straight to the spooler without the progress
            // dialog that PrintControllerWithStatusDialog would show.
            PrintController printController = new StandardPrintController();
            doc.PrintController = printController;
            doc.PrintPage += PrintPage;
        }

        public List<OrderCreateRequestItemApiModel> tableOrderItems { get; }
        public CompanyResponseApiModel company { get; }
        public CafeTable cafeTable { get; }
        public List<PrinterSetting> printersettings { get; }
        public long RestaurantSectionId { get; }
        public RestaurantTableWithAreaInfo TableWithAreaInfo { get; }
        /// <summary>
        /// Set after each successful doc.Print, so it stays true even if a later printer in the
        /// same Print call throws.
        /// </summary>
        public bool isPrinted { get; protected set; } = false;
        public bool isOrderItemCanceled { get; }
        public long tableOrderId { get; }
        public long batchNo { get; }

        public void Print()
        {
            // A printer qualifies only when both its section and its area match this ticket, so a
            // section with printers in other areas still yields an empty list.
            var printers = printersettings
                .Where(a => a.RestaurantSection.BusinessSectionId == RestaurantSectionId)
                .Where(a => a.Area.RestaurantAreaId == TableWithAreaInfo.RestaurantAreaId)
                .ToList();

            if (!printers.Any())
            {
                throw new NoMatchingPrintersFoundException(RestaurantSectionId, TableWithAreaInfo.RestaurantAreaId, "No matching printer is found.");
            }

            foreach (var printer in printers)
            {
                // A printer set to the NoPrint marker is skipped without error, so a section can
                // opt out of tickets while still counting as a match.
                if (printer.PrinterName == PrinterHelper.NoPrint)
                {
                    continue;
                }

                // A name that fails IsPrinter stops the loop with an exception, and any printers
                // after it in the list get nothing.
                if (!PrinterHelper.IsPrinter(printer.PrinterName))
                {
                    throw new IncorrectPrinterException(printer.PrinterName, "Printer is invalid");
                }
                doc.PrinterSettings.PrinterName = printer.PrinterName;
                // The same document is reused for each printer, so every matching printer gets an
                // identical ticket; PrintPage never sets HasMorePages, so each job is one page.
                doc.Print();
                isPrinted = true;
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            billPrinterExtension.G = e.Graphics;
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            billPrinterExtension.G.PageUnit = GraphicsUnit.Millimeter;
            billPrinterExtension.G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            billPrinterExtension.G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            billPrinterExtension.G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            billPrinterExtension.Offset(1);


            // The header prints only when the company setting parses as a boolean and is true;
            // bool.TryParse ignores case, so "True" and "true" both enable it, and null or any
            // other text disables it.
            var showBillPrintHeaders = bool.TryParse(company.ShowCompanyInfoInBillReceipt, out var showBillPrintHeadersResult);

            if (showBillPrintHeaders && showBillPrintHeadersResult)
            {
                billPrinterExtension.PrintInMiddle(company.Name ?? "", billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
                billPrinterExtension.PrintInMiddle(company.Address, billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
            }

            // Repeats Print's filter and takes the first match to choose the ticket title; Print
            // has already thrown when nothing matches, so this is not null during a normal print.
            var printer = printersettings.FirstOrDefault(a => a.RestaurantSection.BusinessSectionId == RestaurantSectionId && TableWithAreaInfo.RestaurantAreaId == a.Area.RestaurantAreaId);
            var cancelMsg = "";
            if (isOrderItemCanceled)
            {
                cancelMsg = "[ CANCELLED ]";
            }
            // A blank section title falls back to "KOT / BOT", and a cancellation ticket gets "[
            // CANCELLED ]" appended to the title.
            billPrinterExtension.PrintInMiddle($"{(string.IsNullOrWhiteSpace(printer.RestaurantSection.Title) ? "KOT / BOT" : printer.RestaurantSection.Title)} {cancelMsg}", billPrinterExtension.TitleFontUnderline, Brushes.Black);

            billPrinterExtension.Offset(1);

            billPrinterExtension.PrintString($"ORDER NO: {tableOrderId}  KOT NO: {batchNo}");
            billPrinterExtension.PrintString($"TABLE:  {cafeTable.Name}");
            billPrinterExtension.PrintString($"BRANCH: {cafeTable.BranchName}");
            billPrinterExtension.PrintString($"Area: {TableWithAreaInfo.RestaurantAreaName}");
            billPrinterExtension.DrawDivider();

            // Items are sorted by course position, and GroupBy keeps groups in first-seen order,
            // so courses print in position order; a null position throws. Within a course, lines
            // sharing a MenuItemGuid merge into one row that takes its name, remarks and
            // complementary flag from the first line and sums the quantities. For example, two
            // lines for the same item with quantities 2 and 3 print once with 5.
            var menuCourses = tableOrderItems
                .OrderBy(item => item.MenuItemCoursePosition.Value)
                .GroupBy(item => item.MenuItemCourseName)
                .Select(item => new { MenuCourseName = item.Key, MenuItems = item.GroupBy(menuItem => menuItem.MenuItemGuid).Select(menuItem => new { MenuItemName = menuItem.First().MenuItemName + ((menuItem.First().IsComplementary) ? "(Comp)" : string.Empty), Remarks = menuItem.First().Remarks, Quantity = menuItem.Sum(x => x.Quantity) }).ToList() }).ToList();

            menuCourses.ForEach(menuCourse =>
            {
                PrintMenuCourseHeader(menuCourse.MenuCourseName);
                menuCourse.MenuItems.ForEach(menuItem =>
                {
                    PrintMenuItemAndQuantityWithRemarks(menuItem.MenuItemName, menuItem.Quantity, menuItem.Remarks);
                });
            });

            billPrinterExtension.DrawDivider();
            if (isOrderItemCanceled)
            {
                // Receiver and canceller names come from the first item only, and First throws if
                // the item list is empty.
                billPrinterExtension.PrintString($"RECEIVED BY: {tableOrderItems.First().ReceiverName}");
                billPrinterExtension.PrintString($"CANCELLED BY: {tableOrderItems.First().CancelledByUserName}");
            }
            else
            {
                billPrinterExtension.PrintString($"RECEIVED BY: {tableOrderItems.First().ReceiverName}");
            }
            billPrinterExtension.PrintString($"PRINTED ON: {DateTime.Now}");
            billPrinterExtension.DrawDivider();
        }

        /// <summary>
        /// Draws an ITEM heading at the left margin and a QTY heading one particularWidth to the
        /// right, then moves down one line.
        /// </summary>
        protected void DrawTableTitle()
        {
            var x = billPrinterExtension.LeftMargin;
            billPrinterExtension.G.DrawString("ITEM", billPrinterExtension.TextFont, billPrinterExtension.TitleBrush,
                new Rectangle(x, billPrinterExtension.CurrentY, particularWidth, billPrinterExtension.LineHeight));
            x += particularWidth;
            billPrinterExtension.G.DrawString("QTY", billPrinterExtension.TextFont, billPrinterExtension.TitleBrush,
                new Rectangle(x, billPrinterExtension.CurrentY, qtyWidth, billPrinterExtension.LineHeight));
            x = x + qtyWidth + 2;
            billPrinterExtension.Offset(1);
        }
        /// <summary>
        /// Draws the item name in a 150-wide box indented 5 from the margin and the quantity in a
        /// 50-wide box at a fixed x of 153, both on the same top line. Only the item's measured
        /// height advances CurrentY, so a wrapped name pushes the next row down.
        /// </summary>
        private void PrintMenuItemAndQuantityWithRemarks(string item, int qty, string remarks = null)
        {
            var temprect = new Rectangle
            {
                Location = new Point(billPrinterExtension.LeftMargin + 5, billPrinterExtension.CurrentY)
            };
            var height = (int)billPrinterExtension.G.MeasureString(item, billPrinterExtension.TextFont, 150, StringFormat.GenericTypographic).Height;
            temprect.Size = new Size(150, height);
            billPrinterExtension.G.DrawString(item, billPrinterExtension.TextFont, Brushes.Black, temprect);

            var qtyRect = new Rectangle
            {
                Location = new Point(153, billPrinterExtension.CurrentY)
            };
            var qtyHeight = (int)billPrinterExtension.G.MeasureString(qty.ToString(), billPrinterExtension.TextFont, 50, StringFormat.GenericTypographic).Height;
            qtyRect.Size = new Size(50, qtyHeight);
            billPrinterExtension.G.DrawString(qty.ToString(), billPrinterExtension.TextFont, Brushes.Black, qtyRect);
            // With remarks, a gap of 5 is added before them. For example, an item height of 4 and
            // a remarks height of 4 move CurrentY by 4 + 5 + 4 + 5 = 18 in total.
            if (remarks is null)
            {
                billPrinterExtension.CurrentY = billPrinterExtension.CurrentY + height;
            }
            else
            {
                billPrinterExtension.CurrentY = billPrinterExtension.CurrentY + height + 5;

            }

            // Only null skips the remarks line; an empty string still prints as "()".
            if (remarks is not null)
            {

                // Remarks are indented a further 5 past the item name and wrapped within 150.
                var tempRemarksRect = new Rectangle
                {
                    Location = new Point(billPrinterExtension.LeftMargin + 5 + 5, billPrinterExtension.CurrentY)
                };
                var remarksHeight = (int)billPrinterExtension.G.MeasureString("(" + remarks + ")", billPrinterExtension.TextFont, 150, StringFormat.GenericTypographic).Height;
                tempRemarksRect.Size = new Size(150, remarksHeight);
                billPrinterExtension.G.DrawString("(" + remarks + ")", billPrinterExtension.TextFont, Brushes.Black, tempRemarksRect);
                billPrinterExtension.CurrentY = billPrinterExtension.CurrentY + remarksHeight + 5;
            }

        }

        /// <summary>
        /// Draws the course name flush with the margin in a 150-wide box, then moves CurrentY down
        /// by its measured height so the items start below it.
        /// </summary>
        private void PrintMenuCourseHeader(string menuCourseHeader)
        {
            var menuCourseHeaderRect = new Rectangle
            {
                Location = new Point(billPrinterExtension.LeftMargin, billPrinterExtension.CurrentY)
            };
            var height = (int)billPrinterExtension.G.MeasureString(menuCourseHeader, billPrinterExtension.TextFont, 150, StringFormat.GenericTypographic).Height;
            menuCourseHeaderRect.Size = new Size(150, height);
            billPrinterExtension.G.DrawString(menuCourseHeader, billPrinterExtension.TextFont, Brushes.Black, menuCourseHeaderRect);
            billPrinterExtension.CurrentY = billPrinterExtension.CurrentY + height;

        }

        /// <summary>
        /// Draws the item, prefixed by three spaces, in a box tall enough for the number of lines
        /// GetRowCount reports at width 150. It then draws the remarks from the same top-left point
        /// and moves CurrentY down by the remarks height. The quantity is drawn one column to the
        /// right at the new CurrentY.
        /// </summary>
        protected void PrintRow(string item, decimal quantity, string remarks)
        {
            var x = billPrinterExtension.LeftMargin;
            var width = 150;
            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(item, width);
            billPrinterExtension.G.DrawString($"   {item}", billPrinterExtension.TextFont,
                  billPrinterExtension.TitleBrush, new Rectangle(x, billPrinterExtension.CurrentY, width, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));
            var tempRect = new Rectangle
            {
                Location = new Point(x, billPrinterExtension.CurrentY)
            };
            var height = (int)billPrinterExtension.G.MeasureString(remarks, billPrinterExtension.TextFont, width, StringFormat.GenericTypographic).Height;
            tempRect.Size = new Size(width, height);
            billPrinterExtension.G.DrawString(remarks, billPrinterExtension.TextFont, Brushes.Black, tempRect);
            billPrinterExtension.CurrentY += height;
            // PrintedRowCount is overwritten by the quantity measurement below, so the item's line
            // count is kept here for the final Offset.
            var oldRowCount = billPrinterExtension.PrintedRowCount;
            // The "#0" format rounds the quantity to a whole number with no decimals, for example
            // 2.4 prints as "2".
            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(string.Format($"{quantity.ToString("#0")}"), qtyWidth);
            x += width;
            billPrinterExtension.G.DrawString(string.Format($"{quantity.ToString("#0")}"), billPrinterExtension.TextFont, billPrinterExtension.TitleBrush,
               new Rectangle(x, billPrinterExtension.CurrentY, qtyWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));
            // Moves down by as many lines as the item name used.
            billPrinterExtension.Offset(oldRowCount);
        }
    }
}
