/*
 * Lays out a restaurant bill on a thermal-style receipt with System.Drawing printing. The
 * constructor stores the invoice, company, table, customer, preformatted date strings and payment
 * list, and wires a PrintDocument to PrintPage. Print checks the printer name and starts the job,
 * which raises PrintPage once. PrintPage draws every section top to bottom through a shared
 * BillPrinterExtension, which holds the Graphics and the vertical cursor. DrawTableTitle and
 * PrintRow draw the item grid from the same four column widths. Dispose detaches the handler and
 * releases the document.
 */
using Crystal.Erp.Contracts.ApiModel;
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Common.Auth;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using Crystal.ERP.Desktop.Helpers;
using Crystal.ERP.Desktop.PrintUtils;


namespace crystal.erp.desktop.Modules.Restaurant.Print
{
    /// <summary>
    /// Wraps one printable bill; each instance owns its own PrintDocument and layout helper, so it
    /// should be disposed after printing.
    /// </summary>
    public class Receipt : IDisposable
    {
        /// <summary>
        /// Created once in the constructor and reused for every Print call on this instance.
        /// </summary>
        protected PrintDocument Doc;
        /// <summary>
        /// Carries the current Graphics and the Y cursor between PrintPage, DrawTableTitle and
        /// PrintRow, so those methods must run against the same instance in order.
        /// </summary>
        private BillPrinterExtension _billPrinterExtension;
        public RestaurantInvoiceResponseApiModel BillApiModel { get; set; }
        public CompanyResponseApiModel Company { get; set; }
        public LoginResponseApiModel User { get; set; }
        /// <summary>
        /// PrintPage replaces this list with a filtered copy, so a second Print on the same Receipt
        /// starts from the already filtered payments.
        /// </summary>
        private List<RestaurantInvoicePaymentMethodItemResponseApiModel> PaymentMethods { get; set; }
        public RestaurantTable RestaurantTable { get; set; }
        public CustomerResponseApiModel Customer { get; set; }
        public string NepPrintedDateAndTime { get; set; }
        public string NepTransactionDate { get; set; }

        /// <summary>
        /// Column widths in points, because PrintPage switches the page unit to Point. With a
        /// 2-point gap after QTY and after RATE, the grid spans 100+20+2+40+2+50 = 214 points from
        /// the left margin.
        /// </summary>
        protected int ParticularWidth = 100;
        protected int QtyWidth = 20;
        protected int RateWidth = 40;
        protected int AmtWidth = 50;

        /// <summary>
        /// Only stores the inputs and prepares the document; nothing is drawn until Print is
        /// called.
        /// </summary>
        public Receipt(RestaurantInvoiceResponseApiModel billApiModel, CompanyResponseApiModel company, RestaurantTable cafeTable,
            CustomerResponseApiModel customerResponseApiModel, string nepPrintedDateAndTime, string nepTransactionDate,
            List<RestaurantInvoicePaymentMethodItemResponseApiModel> paymentMethods)

        {

            BillApiModel = billApiModel;
            Company = company;
            PaymentMethods = paymentMethods;
            User = User;
            RestaurantTable = cafeTable;
            Customer = customerResponseApiModel;
            NepPrintedDateAndTime = nepPrintedDateAndTime;
            NepTransactionDate = nepTransactionDate;
            _billPrinterExtension = new BillPrinterExtension();
            Doc = new PrintDocument();
            Doc.PrinterSettings.PrintToFile = false;
            // StandardPrintController sends pages straight to the printer with no progress dialog.
            PrintController printController = new StandardPrintController();
            Doc.PrintController = printController;
            // The handler is removed again in Dispose.
            Doc.PrintPage += PrintPage;
        }

        /// <summary>
        /// Returns quietly for the PrinterHelper.NoPrint name, throws IncorrectPrinterException for
        /// an invalid printer, and otherwise prints synchronously on the named printer.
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
            // Raises PrintPage; HasMorePages is never set, so the whole receipt goes on a single
            // page.
            Doc.Print();
        }

        /// <summary>
        /// Draws the receipt in one pass. Each PrintString, PrintInMiddle, DrawDivider and Offset
        /// call advances the helper's cursor, so reordering lines reorders the printed sections.
        /// </summary>
        void PrintPage(object sender, PrintPageEventArgs e)
        {
            // The Graphics from the event is valid only during this callback, so the helper is
            // repointed to it on every page.
            _billPrinterExtension.G = e.Graphics;
            e.Graphics.PageUnit = GraphicsUnit.Point;
            _billPrinterExtension.G.PageUnit = GraphicsUnit.Point;
            _billPrinterExtension.G.SmoothingMode = SmoothingMode.AntiAlias;
            _billPrinterExtension.G.InterpolationMode = InterpolationMode.HighQualityBicubic;
            _billPrinterExtension.G.PixelOffsetMode = PixelOffsetMode.HighQuality;
            _billPrinterExtension.Offset(1);
            // The company header appears only when the setting parses as a boolean true, with any
            // casing of "true"; null or other text skips it.
            if (bool.TryParse(Company.ShowCompanyInfoInBillReceipt, out bool showCompanyInfo) && showCompanyInfo)
            {
                if (!string.IsNullOrEmpty(Company.Slogan))
                {
                    _billPrinterExtension.PrintInMiddle("\"" + Company.Slogan + "\"", _billPrinterExtension.TitleFont, _billPrinterExtension.DefaultBrush);
                }
                _billPrinterExtension.PrintInMiddle(Company.Name ?? "", _billPrinterExtension.TitleFont, _billPrinterExtension.DefaultBrush);
                _billPrinterExtension.PrintInMiddle(Company.Address, _billPrinterExtension.TitleFont, _billPrinterExtension.DefaultBrush);
                _billPrinterExtension.PrintInMiddle("PHONE NO: " + Company.PhoneNumber, _billPrinterExtension.TitleFont, _billPrinterExtension.DefaultBrush);
                _billPrinterExtension.PrintInMiddle("PAN NO: " + Company.PanNumber, _billPrinterExtension.TitleFont, _billPrinterExtension.DefaultBrush);
            }

            _billPrinterExtension.PrintInMiddle("STORE : " + BillApiModel.Branch.Name.ToUpper(), _billPrinterExtension.TitleFont, _billPrinterExtension.DefaultBrush);
            _billPrinterExtension.Offset(1);
            _billPrinterExtension.PrintInMiddle("ABBREVIATED TAX INVOICE", _billPrinterExtension.TitleFontUnderline, System.Drawing.Brushes.Black);

            _billPrinterExtension.Offset(1);
            string copyText = "";
            // A first print shows no suffix; for PrintCount 3 the line reads "BILL NO : 123  (copy
            // of original  #3)".
            if (BillApiModel.PrintCount > 1)
            {
                copyText = " (copy of original  #" + BillApiModel.PrintCount.ToString() + ")";
            }

            _billPrinterExtension.PrintString("BILL NO : " + BillApiModel.InvoiceNo.ToString() + " " + copyText);
            _billPrinterExtension.PrintString("ORDER NO : #" + BillApiModel.OrderId.ToString());
            _billPrinterExtension.PrintString("TABLE NAME: " + RestaurantTable.Name);
            if (Customer is not null && !string.IsNullOrEmpty(Customer.FullName)) { _billPrinterExtension.PrintString("CUSTOMER : " + Customer.FullName); }
            _billPrinterExtension.DrawDivider();
            DrawTableTitle();
            _billPrinterExtension.DrawDivider();
            // Items are printed in alphabetical order of ItemName, not in invoice order.
            foreach (var item in BillApiModel.InvoiceItems.OrderBy(o => o.ItemName))
            {
                PrintRow(item.ItemName, item.Quantity, item.Rate, item.Amount);
            }
            _billPrinterExtension.Offset(1);
            _billPrinterExtension.DrawDivider();

            // The "#0.00" format always gives two decimals and at least one integer digit, for
            // example 1234.5 becomes "1234.50" and 0 becomes "0.00".
            _billPrinterExtension.PrintString("GROSS AMOUNT :  " + BillApiModel.OrderTotal.ToString("#0.00"));
            // Shows DiscountWithVat first and ActualDiscount in brackets after it.
            _billPrinterExtension.PrintString("DISCOUNT AMOUNT : " + BillApiModel.DiscountWithVat.ToString("#0.00") + "  (" + BillApiModel.ActualDiscount.ToString("#0.00") + ")");
            _billPrinterExtension.DrawDivider();
            _billPrinterExtension.PrintString("NET PAYABLE AMOUNT : " + BillApiModel.NetPayableAmount.ToString("#0.00"));
            _billPrinterExtension.DrawDivider();
            _billPrinterExtension.PrintString("TENDERED AMOUNT :  " + BillApiModel.TenderedAmount.ToString("#0.00"));
            _billPrinterExtension.PrintString("RETURNED AMOUNT : " + BillApiModel.ReturnAmount.ToString("#0.00"));
            _billPrinterExtension.PrintString("DUE AMOUNT :  " + BillApiModel.DueAmount.ToString("#0.00"));
            _billPrinterExtension.PrintString("ADVANCE AMOUNT : " + BillApiModel.AdvanceAmount.ToString("#0.00"));
            _billPrinterExtension.DrawDivider();
            _billPrinterExtension.PrintString(BillApiModel.AmountInWords.ToUpper());

            _billPrinterExtension.PrintString("PAYMENT METHOD(s)");
            // Drops payment lines with no tendered money, so methods the customer did not use are
            // left off.
            PaymentMethods = PaymentMethods.Where(p => p.TenderedAmount > 0).ToList();
            foreach (var payment in PaymentMethods)
            {
                // Cash lines show tendered and returned amounts on separate lines. Every other
                // method shows one "name: Rs.amount" line built from PaidAmount.
                if (payment.PaymentMethodType == "CASH")
                {
                    _billPrinterExtension.PrintString(payment.Name ?? "");
                    _billPrinterExtension.PrintString($" Tendered: Rs.{payment.TenderedAmount}");
                    _billPrinterExtension.PrintString($" Returned: Rs.{payment.ReturnAmount}");
                }
                else
                {
                    _billPrinterExtension.PrintString($"{payment.Name}: Rs.{payment.PaidAmount}");
                }
            }

            _billPrinterExtension.DrawDivider();
            _billPrinterExtension.PrintString("STORE : " + BillApiModel.Branch.Name.ToUpper());
            _billPrinterExtension.PrintString("TERMINAL : TERMINAL 1");
            // Takes the user name from UserSettings, not from the User property.
            _billPrinterExtension.PrintString("USER : " + UserSettings.UserName.ToUpperInvariant());
            _billPrinterExtension.PrintString("PRINTED ON : " + NepPrintedDateAndTime);
            _billPrinterExtension.PrintString("TRANSACTION DATE : " + NepTransactionDate);
            _billPrinterExtension.DrawDivider();
            // The messages are upper-cased when present, and an empty string is passed when they
            // are null or empty.
            _billPrinterExtension.PrintString(!string.IsNullOrEmpty(BillApiModel.TopBillMessage) ? BillApiModel.TopBillMessage.ToUpper() : "");
            _billPrinterExtension.PrintString(!string.IsNullOrEmpty(BillApiModel.BottomBillMessage) ? BillApiModel.BottomBillMessage.ToUpper() : "");
            _billPrinterExtension.DrawDivider();
        }


        /// <summary>
        /// Draws the column headers at the same x positions PrintRow uses, then moves the cursor
        /// down one line.
        /// </summary>
        protected void DrawTableTitle()
        {
            int x = _billPrinterExtension.LeftMargin;
            _billPrinterExtension.G.DrawString("PARTICULARS", _billPrinterExtension.TextFont, _billPrinterExtension.DefaultBrush, new System.Drawing.Rectangle(x, _billPrinterExtension.CurrentY, ParticularWidth, _billPrinterExtension.LineHeight));
            x += ParticularWidth;
            _billPrinterExtension.G.DrawString("QTY", _billPrinterExtension.TextFont, _billPrinterExtension.DefaultBrush, new System.Drawing.Rectangle(x, _billPrinterExtension.CurrentY, QtyWidth, _billPrinterExtension.LineHeight));
            // The extra 2 points leave a gap between columns; it must match the gaps in PrintRow
            // or the headers will not line up with the values.
            x = x + QtyWidth + 2;
            _billPrinterExtension.G.DrawString("RATE", _billPrinterExtension.TextFont, _billPrinterExtension.DefaultBrush, new System.Drawing.Rectangle(x, _billPrinterExtension.CurrentY, RateWidth, _billPrinterExtension.LineHeight));
            x = x + RateWidth + 2;
            _billPrinterExtension.G.DrawString("AMOUNT", _billPrinterExtension.TextFont, _billPrinterExtension.DefaultBrush, new System.Drawing.Rectangle(x, _billPrinterExtension.CurrentY, AmtWidth, _billPrinterExtension.LineHeight));
            _billPrinterExtension.Offset(1);
        }

        /// <summary>
        /// Draws one item row where each cell may wrap inside its column rectangle, then moves the
        /// cursor down by the tallest of the particulars, rate and amount cells.
        /// </summary>
        protected void PrintRow(string item, decimal quantity, decimal rate, decimal amount)
        {
            int x = _billPrinterExtension.LeftMargin;
            // GetRowCount gives how many lines the name needs at this width, and the rectangle
            // height is scaled to that count so the text can wrap instead of being clipped.
            _billPrinterExtension.PrintedRowCount = _billPrinterExtension.GetRowCount(item.ToString(), ParticularWidth);
            _billPrinterExtension.G.DrawString(item, _billPrinterExtension.TextFont, _billPrinterExtension.DefaultBrush, new System.Drawing.Rectangle(x, _billPrinterExtension.CurrentY, ParticularWidth, _billPrinterExtension.LineHeight * _billPrinterExtension.PrintedRowCount));
            // Keeps the particulars line count as the starting row height before the rate and
            // amount cells are measured.
            var maxRowCounter = _billPrinterExtension.PrintedRowCount;

            // Quantity is rounded to a whole number by "#0", for example 2.5 prints as "3" under
            // the default midpoint rounding.
            _billPrinterExtension.PrintedRowCount = _billPrinterExtension.GetRowCount(string.Format("{0}", quantity.ToString("#0")), QtyWidth);
            x += ParticularWidth;
            _billPrinterExtension.G.DrawString(string.Format("{0}", quantity.ToString("#0")), _billPrinterExtension.TextFont, _billPrinterExtension.DefaultBrush, new System.Drawing.Rectangle(x, _billPrinterExtension.CurrentY, QtyWidth, _billPrinterExtension.LineHeight * _billPrinterExtension.PrintedRowCount));

            // Rate and amount use "0.00", so 45 prints as "45.00".
            _billPrinterExtension.PrintedRowCount = _billPrinterExtension.GetRowCount(string.Format("{0:0.00}", rate), RateWidth);
            x = x + QtyWidth + 2;
            if (maxRowCounter < _billPrinterExtension.PrintedRowCount)
            {
                maxRowCounter = _billPrinterExtension.PrintedRowCount;
            }

            _billPrinterExtension.G.DrawString(string.Format("{0:0.00}", rate), _billPrinterExtension.TextFont, _billPrinterExtension.DefaultBrush, new System.Drawing.Rectangle(x, _billPrinterExtension.CurrentY, RateWidth, _billPrinterExtension.LineHeight * _billPrinterExtension.PrintedRowCount));
            _billPrinterExtension.PrintedRowCount = _billPrinterExtension.GetRowCount(string.Format("{0:0.00}", amount), AmtWidth);
            if (maxRowCounter < _billPrinterExtension.PrintedRowCount)
            {
                maxRowCounter = _billPrinterExtension.PrintedRowCount;
            }
            x = x + RateWidth + 2;
            _billPrinterExtension.G.DrawString(string.Format("{0:0.00}", amount), _billPrinterExtension.TextFont, _billPrinterExtension.DefaultBrush, new System.Drawing.Rectangle(x, _billPrinterExtension.CurrentY, AmtWidth, _billPrinterExtension.LineHeight * _billPrinterExtension.PrintedRowCount));

            // Moves down by the tallest of the measured cells; a name that wraps to two lines
            // advances the cursor two lines even when the other cells use one.
            _billPrinterExtension.Offset(maxRowCounter);
        }

        /// <summary>
        /// Unsubscribing before disposing drops the document's reference to this instance through
        /// the PrintPage handler.
        /// </summary>
        public void Dispose()
        {
            Doc.PrintPage -= PrintPage;
            Doc.Dispose();
        }
    }
}
