/*
 * Prints a restaurant order slip for one table on a single page of a named printer, using a
 * TableOrderResponseApiModel and its item list. Callers set the public properties and then call
 * Print, which checks the printer name and starts the job that raises PrintPage. They dispose the
 * object afterwards to detach the handler. PrintPage draws from top to bottom through one
 * BillPrinterExtension, whose Graphics and CurrentY cursor are shared by PrintSectionHeader,
 * PrintMenuItem and DrawTableTitle. Items are grouped by restaurant section with cancelled ones
 * left out, and the printed total is OrderTotal minus Discount.
 */
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Models;
using Crystal.Erp.Contracts.ApiModel;
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.ERP.Desktop.Helpers;
using Crystal.ERP.Desktop.PrintUtils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace crystal.erp.desktop.Modules.Restaurant.Print
{
    public class PreInvoice : IDisposable
    {

        #region private fields 
        /// <summary>
        /// Created once in the constructor and reused by each Print call; only PrinterName changes
        /// between calls.
        /// </summary>
        protected PrintDocument Doc;
        private BillPrinterExtension _billPrinterExtension;
        #endregion

        #region Properties 
        /// <summary>
        /// Must be set before Print, as must Company, RestaurantTable and Orders, because PrintPage
        /// reads them without null checks. Customer alone may be null.
        /// </summary>
        public TableOrderResponseApiModel TableOrder { get; set; }
        public CompanyResponseApiModel Company { get; set; }
        public RestaurantTable RestaurantTable { get; set; }
        public CustomerResponseApiModel Customer { get; set; }
        public IEnumerable<TableOrderItemResponseApiModel> Orders { get; set; }
        /// <summary>
        /// Subtracted from TableOrder.OrderTotal with no bounds check; an OrderTotal of 500 and a
        /// Discount of 50 print a total of 450.00.
        /// </summary>
        public decimal Discount { get; set; }
        #endregion

        /// <summary>
        /// Column widths in millimetres once PrintPage sets the Millimeter page unit: particulars
        /// 100, quantity 20, rate 40, amount 50.
        /// </summary>
        protected int ParticularWidth = 100;
        protected int QtyWidth = 20;
        protected int RateWidth = 40;
        protected int AmtWidth = 50;

        /// <summary>
        /// StandardPrintController prints without PrintDocument's default progress dialog, and
        /// PrintToFile is off so output goes to the device.
        /// </summary>
        public PreInvoice()
        {
            _billPrinterExtension = new BillPrinterExtension();
            Doc = new PrintDocument();
            Doc.PrinterSettings.PrintToFile = false;
            PrintController standardPrintController = new StandardPrintController();
            Doc.PrintController = standardPrintController;
            Doc.PrintPage += PrintPage;
        }

        /// <summary>
        /// Returns without printing for the PrinterHelper.NoPrint value. It throws
        /// IncorrectPrinterException for a name IsValidPrinter rejects, before any setting changes.
        /// Otherwise it selects the printer and prints, which raises PrintPage.
        /// </summary>
        public void Print(string printerName)
        {
            if (printerName == PrinterHelper.NoPrint)
            {
                return;
            }

            if (!PrinterHelper.IsValidPrinter(printerName))
            {
                throw new IncorrectPrinterException(printerName, "Printer is invalid");
            }

            Doc.PrinterSettings.PrinterName = printerName;
            Doc.Print();
        }
        /// <summary>
        /// Draws the slip in order: the optional company block, title, customer, order and table
        /// lines, column titles, grouped items, totals, and then the user and times. HasMorePages
        /// is never set, so the output is always one page.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            _billPrinterExtension.G = e.Graphics;
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            _billPrinterExtension.G.PageUnit = GraphicsUnit.Millimeter;

            _billPrinterExtension.G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            _billPrinterExtension.G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            _billPrinterExtension.G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            _billPrinterExtension.Offset(1);
            bool showHeader;
            // TryParse reads the text case-insensitively; null, empty or anything other than true
            // hides the company block.
            if (bool.TryParse(Company.ShowCompanyInfoInBillReceipt, out showHeader) && showHeader)
            {
                //Print company name
                _billPrinterExtension.PrintInMiddle(Company.Name ?? "",
                    _billPrinterExtension.TitleFont,
                    _billPrinterExtension.DefaultBrush);

                //print address 
                _billPrinterExtension.PrintInMiddle(Company.Address,
                    _billPrinterExtension.TitleFont,
                    _billPrinterExtension.DefaultBrush);

                //print contact 
                _billPrinterExtension.PrintInMiddle("PHONE NO:" + Company.PhoneNumber,
                    _billPrinterExtension.TitleFont,
                    _billPrinterExtension.DefaultBrush);

                //print pan 
                _billPrinterExtension.PrintInMiddle("PAN NO: " + Company.PanNumber,
                    _billPrinterExtension.TitleFont,
                    _billPrinterExtension.DefaultBrush);
            }

            //print title 
            _billPrinterExtension.PrintInMiddle("ORDER SLIP",
                _billPrinterExtension.TitleFontUnderline,
                Brushes.Black);

            _billPrinterExtension.Offset(1);

            //print customer, table 
            if (!string.IsNullOrEmpty(Customer?.FullName))
            {
                _billPrinterExtension.PrintString("CUSTOMER  : " + Customer.FullName);
            }

            _billPrinterExtension.PrintString("ORDER NO :   #" + TableOrder.TableOrderId.ToString());
            _billPrinterExtension.PrintString("TABLE NAME: " + RestaurantTable.Name);
            _billPrinterExtension.DrawDivider();

            //print title 
            DrawTableTitle();
            _billPrinterExtension.DrawDivider();


            //print order items 
            Orders
                .GroupBy(item => item.RestaurantSectionName)
                .Select(item => new { SectionName = item.Key, OrderItems = item.Where(x => x.Status != "Cancelled").ToList() }).ToList()
                .ForEach(item =>
                {
                    PrintSectionHeader(item.SectionName);
                    item.OrderItems.ForEach(x =>
                    {
                        PrintMenuItem(x.MenuItemName, x.Quantity, x.Rate, x.Amount);
                    });
                });

            _billPrinterExtension.DrawDivider();

            // Totals come from TableOrder.OrderTotal rather than a sum of the rows, and they use
            // two decimals while the rows use one.
            _billPrinterExtension.PrintString("BILL AMOUNT : " + TableOrder.OrderTotal.ToString("#0.00"));
            _billPrinterExtension.PrintString("DISCOUNT AMOUNT :  " + Discount.ToString("#0.00"));
            var totalAmount = TableOrder.OrderTotal - Discount;
            _billPrinterExtension.PrintString("TOTAL AMOUNT :  " + totalAmount.ToString("#0.00"));


            _billPrinterExtension.DrawDivider();

            //USER Details 
            _billPrinterExtension.PrintString("USER : " + UserSettings.UserName.ToUpperInvariant());
            // H is the 24-hour hour while tt still adds AM/PM, so 2:05 in the afternoon prints as
            // 14:05 PM.
            _billPrinterExtension.PrintString("ORDERED ON:  " + TableOrder.OrderStartedOn.ToString("yyyy/MM/dd H:mm tt"));
            _billPrinterExtension.PrintString("PRINTED ON : " + DateTime.Now.ToString("yyyy/MM/dd H:mm tt"));

            _billPrinterExtension.DrawDivider();
        }
        /// <summary>
        /// Places the name at LeftMargin + 5, the quantity at x 106, the rate at 122 (106 + 10 + 6)
        /// and the amount at 165 (100 + 40 + 20 + 5). The last three are absolute positions, not
        /// offsets from LeftMargin.
        /// </summary>
        private void PrintMenuItem(string item, decimal qty, decimal rate, decimal amount)
        {
            //print item name 
            RectangleF rectItem = new RectangleF
            {
                Location = new Point(@x: _billPrinterExtension.LeftMargin + 5, y: _billPrinterExtension.CurrentY)
            };
            // The measured float height is truncated to int, and only this name height advances
            // CurrentY at the end. A wrapped name therefore pushes the next row down, while the
            // numbers stay beside its first line.
            int heightItem = (int)_billPrinterExtension.G.MeasureString(item, _billPrinterExtension.TextFont, ParticularWidth, StringFormat.GenericTypographic).Height;

            rectItem.Size = new Size(ParticularWidth, heightItem);

            _billPrinterExtension.G.DrawString(item, _billPrinterExtension.TextFont, Brushes.Black, rectItem);

            int xposition = ParticularWidth + 6;


            //print qty 
            RectangleF rectQty = new RectangleF
            {
                Location = new Point(@x: xposition, y: _billPrinterExtension.CurrentY)
            };

            // F1 gives one decimal, so a quantity of 2 prints as 2.0 and a rate of 120.76 prints
            // as 120.8.
            int heightQty = (int)_billPrinterExtension.G.MeasureString(qty.ToString("F1"), _billPrinterExtension.TextFont, QtyWidth, StringFormat.GenericTypographic).Height;

            rectQty.Size = new Size(QtyWidth, heightQty);

            _billPrinterExtension.G.DrawString(
                qty.ToString("F1"), _billPrinterExtension.TextFont, Brushes.Black, rectQty);

            //print rate 
            xposition = xposition + 10 + 6;
            RectangleF rectRate = new RectangleF
            {
                Location = new Point(@x: xposition, y: _billPrinterExtension.CurrentY)
            };

            int heightRate = (int)_billPrinterExtension.G.MeasureString(rate.ToString("F1"), _billPrinterExtension.TextFont, RateWidth, StringFormat.GenericTypographic).Height;

            rectRate.Size = new Size(RateWidth, heightRate);

            _billPrinterExtension.G.DrawString(
                rate.ToString("F1"), _billPrinterExtension.TextFont, Brushes.Black, rectRate);

            //print amount 
            int xAmountPosition = ParticularWidth + RateWidth + QtyWidth + 5;
            RectangleF rectAmount = new RectangleF
            {
                Location = new Point(@x: xAmountPosition, y: _billPrinterExtension.CurrentY)
            };
            int heightAmount = (int)_billPrinterExtension.G.MeasureString(amount.ToString("F1"), _billPrinterExtension.TextFont, AmtWidth, StringFormat.GenericTypographic).Height;

            rectAmount.Size = new Size(AmtWidth, heightAmount);

            _billPrinterExtension.G.DrawString(
                amount.ToString("F1"), _billPrinterExtension.TextFont, Brushes.Black, rectAmount);


            _billPrinterExtension.CurrentY += heightItem;
        }

        /// <summary>
        /// Draws the section name at LeftMargin, 5 mm left of the item names under it, and moves
        /// CurrentY down by its measured and truncated height.
        /// </summary>
        private void PrintSectionHeader(string menuCourseHeader)
        {
            RectangleF rectHeader = new RectangleF
            {
                Location = new Point(_billPrinterExtension.LeftMargin, _billPrinterExtension.CurrentY)
            };
            int heightHeader = (int)_billPrinterExtension.G.MeasureString(menuCourseHeader, _billPrinterExtension.TextFont, ParticularWidth, StringFormat.GenericTypographic).Height;

            rectHeader.Size = new Size(ParticularWidth, heightHeader);

            _billPrinterExtension.G.DrawString(menuCourseHeader, _billPrinterExtension.TextFont, Brushes.Black, rectHeader);


            _billPrinterExtension.CurrentY += heightHeader;
        }

        /// <summary>
        /// Heads the columns at LeftMargin, +100, +122 and +164. Each x adds the previous width,
        /// plus a 2-unit gap after QTY and after RATE. Each title cell is one LineHeight tall.
        /// </summary>
        protected void DrawTableTitle()
        {
            int x = _billPrinterExtension.LeftMargin;
            _billPrinterExtension.G.DrawString("PARTICULARS", _billPrinterExtension.TextFont,
                _billPrinterExtension.DefaultBrush, new Rectangle(x, _billPrinterExtension.CurrentY, ParticularWidth, _billPrinterExtension.LineHeight));

            x = x + ParticularWidth;
            _billPrinterExtension.G.DrawString("QTY", _billPrinterExtension.TextFont,
                 _billPrinterExtension.DefaultBrush, new Rectangle(x, _billPrinterExtension.CurrentY, QtyWidth, _billPrinterExtension.LineHeight));
            x = x + QtyWidth + 2;

            _billPrinterExtension.G.DrawString("RATE", _billPrinterExtension.TextFont,
                 _billPrinterExtension.DefaultBrush, new Rectangle(x, _billPrinterExtension.CurrentY, RateWidth, _billPrinterExtension.LineHeight));
            x = x + RateWidth + 2;

            _billPrinterExtension.G.DrawString("AMOUNT", _billPrinterExtension.TextFont,
                 _billPrinterExtension.DefaultBrush, new Rectangle(x, _billPrinterExtension.CurrentY, AmtWidth, _billPrinterExtension.LineHeight));

            _billPrinterExtension.Offset(1);
        }
        /// <summary>
        /// Detaches the PrintPage handler first, then releases the PrintDocument.
        /// </summary>
        public void Dispose()
        {
            Doc.PrintPage -= PrintPage;
            Doc.Dispose();
        }
    }
}
