/*
 * Prints a single-page receipt for one due payment: an optional company header, the slip details,
 * one row per payment method, the totals, and the current user. The constructor wires a
 * PrintDocument to PrintPage, and Print sends it to one named printer, which raises PrintPage.
 * PrintPage and its row helpers draw through a shared BillPrinterExtension whose CurrentY moves
 * down as each line is written. Dispose unhooks the handler and releases the document.
 */
using Crystal.ERP.Desktop.Helpers;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Models;
using crystal.erp.desktop.Modules.Restaurant.Models.PrintingModels;
using crystal.erp.desktop.Modules.Restaurant.Print;
using Crystal.ERP.Desktop.PrintUtils;
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace Crystal.ERP.Desktop.Modules.Restaurant.Print
{
    public class PaymentSlip : IDisposable
    {
        private readonly PaymentBillPrintingModel _duePayment;
        protected PrintDocument doc;
        private BillPrinterExtension billPrinterExtension;
        protected int particularWidth = 100;
        protected int qtyWidth = 20;
        protected int rateWidth = 40;
        protected int amtWidth = 50;


        /// <summary>
        /// Only stores the payment and company and prepares the document; printing starts in Print.
        /// </summary>
        public PaymentSlip(PaymentBillPrintingModel duePayment, CompanyResponseApiModel company)
        {
            billPrinterExtension = new BillPrinterExtension();
            _duePayment = duePayment;
            this.company = company;
            doc = new PrintDocument();
            doc.PrinterSettings.PrintToFile = false;
            // StandardPrintController prints without the progress dialog that
            // PrintControllerWithStatusDialog would show.
            PrintController printController = new StandardPrintController();
            doc.PrintController = printController;
            doc.PrintPage += PrintPage;
        }

        public CompanyResponseApiModel company { get; set; }
        public CafeTable cafeTable { get; set; }
        public Crystal.Erp.Contracts.ApiModel.CustomerResponseApiModel customer { get; set; }
        public IEnumerable<OrderCreateRequestItemApiModel> Orders { get; set; }
        public decimal Discount { get; set; }

        public void Print(string printerName)
        {
            // The NoPrint marker means this slip is turned off, so the method returns silently
            // instead of failing.
            if (printerName == PrinterHelper.NoPrint)
            {
                return;
            }

            // Any other name must be an installed printer, otherwise the method throws before
            // anything is sent.
            if (!PrinterHelper.IsPrinter(printerName))
            {
                throw new IncorrectPrinterException(printerName, "Printer is invalid");
            }
            doc.PrinterSettings.PrinterName = printerName;
            doc.Print();
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            billPrinterExtension.G = e.Graphics;
            // After this, every coordinate and width passed to the helpers is read in millimetres.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            billPrinterExtension.G.PageUnit = GraphicsUnit.Millimeter;
            billPrinterExtension.G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            billPrinterExtension.G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            billPrinterExtension.G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            billPrinterExtension.Offset(1);

            // The header prints only when the setting parses as a boolean and is true;
            // bool.TryParse ignores case, and null or any other text leaves the header out.
            var showBillPrintHeaders = bool.TryParse(company.ShowCompanyInfoInBillReceipt, out var showBillPrintHeadersResult);

            if (showBillPrintHeaders && showBillPrintHeadersResult)
            {
                billPrinterExtension.PrintInMiddle(company.Name ?? "", billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
                billPrinterExtension.PrintInMiddle(company.Address, billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
                billPrinterExtension.PrintInMiddle("PHONE NO:" + company.PhoneNumber, billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
                billPrinterExtension.PrintInMiddle("PAN NO: " + company.PanNumber, billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
            }

            billPrinterExtension.PrintInMiddle("Payment SLIP", billPrinterExtension.TitleFontUnderline, Brushes.Black);

            billPrinterExtension.Offset(1);

            billPrinterExtension.PrintString("Slip no : " + _duePayment.SlipNo.ToString());
            billPrinterExtension.PrintString("Branch : " + _duePayment.BranchName);
            billPrinterExtension.PrintString("Payment Date : " + _duePayment.PaymentDate.ToString("yyyy-MM-dd"));
            // ToUpperInvariant throws if CustomerName is null, so the payment model must carry a
            // name.
            billPrinterExtension.PrintString("CUSTOMER  : " + _duePayment.CustomerName.ToUpperInvariant());

            billPrinterExtension.Offset(1);

            DrawTableTitle();
            billPrinterExtension.DrawDivider();



            // Each method becomes one row with its amount to two decimals, so 12.5 prints as
            // "12.50"; an empty list leaves only the two dividers.
            foreach (var method in _duePayment.PaymentMethods)
            {
                DrawRow(method.Name, method.Amount.ToString("#0.00"));
            }

            billPrinterExtension.DrawDivider();

            billPrinterExtension.PrintString("TOTAL TENDERED : " + _duePayment.TenderedAmount.ToString("#0.00"));
            billPrinterExtension.PrintString("DISCOUNT AMOUNT :  " + _duePayment.Discount.ToString("#0.00"));
            billPrinterExtension.PrintString("RETURNED AMOUNT :  " + _duePayment.ReturnAmount.ToString("#0.00"));
            billPrinterExtension.PrintString("TOTAL AMOUNT :  " + _duePayment.TotalAmount.ToString("#0.00"));
            billPrinterExtension.DrawDivider();

            billPrinterExtension.PrintString("USER ID : " + UserSettings.UserId.ToUpperInvariant());
            billPrinterExtension.PrintString("USER NAME: " + UserSettings.UserName.ToUpperInvariant());
            // "H" is the 24-hour hour while "tt" still adds the AM/PM marker, so 2:05 in the
            // afternoon prints as "14:05 PM".
            billPrinterExtension.PrintString("PRINTED ON : " + DateTime.Now.ToString("yyyy/MM/dd H:mm tt"));

            billPrinterExtension.DrawDivider();
        }

        /// <summary>
        /// Draws two headings, each particularWidth wide, the second starting one particularWidth
        /// right of the margin, so the headings line up with the columns DrawRow writes.
        /// </summary>
        protected void DrawTableTitle()
        {
            var x = billPrinterExtension.LeftMargin;
            billPrinterExtension.G.DrawString("Payment Method".ToUpperInvariant(), billPrinterExtension.TextFont, billPrinterExtension.TitleBrush,
                new Rectangle(x, billPrinterExtension.CurrentY, particularWidth, billPrinterExtension.LineHeight));
            x += particularWidth;
            billPrinterExtension.G.DrawString("Tendered Amount".ToUpperInvariant(), billPrinterExtension.TextFont, billPrinterExtension.TitleBrush,
              new Rectangle(x, billPrinterExtension.CurrentY, particularWidth, billPrinterExtension.LineHeight));
            x = x + particularWidth + 2;
            billPrinterExtension.Offset(1);
        }
        /// <summary>
        /// Writes the method name and the preformatted amount in the same two columns as the
        /// headings, on a single line each, then moves down one line; text longer than the column
        /// is limited to one line's height.
        /// </summary>
        protected void DrawRow(string methodName, string amount)
        {
            var x = billPrinterExtension.LeftMargin;
            billPrinterExtension.G.DrawString(methodName, billPrinterExtension.TextFont, billPrinterExtension.TitleBrush,
                new Rectangle(x, billPrinterExtension.CurrentY, particularWidth, billPrinterExtension.LineHeight));
            x += particularWidth;
            billPrinterExtension.G.DrawString(amount, billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, new Rectangle(x, billPrinterExtension.CurrentY, particularWidth, billPrinterExtension.LineHeight));
            x = x + particularWidth + 2;
            billPrinterExtension.Offset(1);
        }

        /// <summary>
        /// Detaching PrintPage before disposing keeps the document from calling back into this
        /// slip.
        /// </summary>
        public void Dispose()
        {
            doc.PrintPage -= PrintPage;
            doc.Dispose();
        }
    }
}
