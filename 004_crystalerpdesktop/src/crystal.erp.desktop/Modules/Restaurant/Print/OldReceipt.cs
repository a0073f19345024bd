/*
 * Prints an abbreviated tax invoice for a settled table bill on a single page of a named printer.
 * The constructor receives the invoice, company, table, customer, preformatted date strings and
 * payment methods, and wires a PrintDocument to PrintPage through a standard print controller.
 * Print checks the printer name and starts the job. PrintPage draws from top to bottom through one
 * BillPrinterExtension, whose Graphics and CurrentY cursor are shared with DrawTableTitle and
 * PrintRow. Every amount is printed as stored on the invoice model; none is computed here except
 * the layout.
 */
using Crystal.ERP.Desktop.Helpers;
using Crystal.ERP.Desktop.PrintUtils;
using Crystal.Erp.Contracts.ApiModel;
using Crystal.Erp.Contracts.ApiModel.Adapter;
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Common.Auth;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Checkout;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Flavour;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;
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
    public class Receipt : IDisposable
    {
        protected PrintDocument doc;
        private BillPrinterExtension billPrinterExtension;
        public InvoiceResponseApiModel BillApiModel { get; set; }
        public CompanyResponseApiModel company { get; set; }
        public LoginResponseApiModel user { get; set; }
        /// <summary>
        /// Set only by the constructor. PrintPage replaces it with the filtered list, so after a
        /// page is drawn the field no longer holds the methods with no tendered amount.
        /// </summary>
        private List<PaymentMethodResponseApiModel> paymentMethods { get; set; }
        public CafeTable cafeTable { get; set; }
        public CustomerResponseApiModel customer { get; set; }
        /// <summary>
        /// Printed verbatim in the footer; nothing in this class formats or checks these date
        /// strings.
        /// </summary>
        public string nepPrintedDateAndTime { get; set; }
        public string nepTransactionDate { get; set; }

        /// <summary>
        /// Column widths in millimetres, since PrintPage sets the page unit to Millimeter:
        /// particulars 100, quantity 20, rate 40, amount 50.
        /// </summary>
        protected int particularWidth = 100;
        protected int qtyWidth = 20;
        protected int rateWidth = 40;
        protected int amtWidth = 50;

        /// <summary>
        /// After storing its inputs, it builds the print document. StandardPrintController prints
        /// without PrintDocument's default progress dialog, and PrintToFile is off so output goes
        /// to the device.
        /// </summary>
        public Receipt(InvoiceResponseApiModel billApiModel, CompanyResponseApiModel company, CafeTable cafeTable, CustomerResponseApiModel customerResponseApiModel, string nepPrintedDateAndTime, string nepTransactionDate, List<PaymentMethodResponseApiModel> paymentMethods)
        {
            this.BillApiModel = billApiModel;
            this.company = company;
            this.paymentMethods = paymentMethods;
            this.user = user;
            this.cafeTable = cafeTable;
            this.customer = customerResponseApiModel;
            this.nepPrintedDateAndTime = nepPrintedDateAndTime;
            this.nepTransactionDate = nepTransactionDate;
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
        /// Returns without printing for the PrinterHelper.NoPrint value. It throws
        /// IncorrectPrinterException for a name PrinterHelper.IsPrinter rejects, before any setting
        /// changes. Otherwise it selects the printer and calls doc.Print, which raises PrintPage.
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
        /// Draws the receipt in order: the optional company block, store, title, bill identifiers,
        /// item table, amount summary, amount in words, payment methods, footer and bill messages.
        /// HasMorePages is never set, so the receipt is one page whatever its length. Branch,
        /// InvoiceDataResponseDto, AmountInWords, company, cafeTable and paymentMethods are read
        /// without null checks and must be present.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            billPrinterExtension.G = e.Graphics;

            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            billPrinterExtension.G.PageUnit = GraphicsUnit.Millimeter;
            billPrinterExtension.G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            billPrinterExtension.G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            billPrinterExtension.G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Default;

            billPrinterExtension.Offset(1);

            // The setting is parsed from text case-insensitively, and the company block prints
            // only when it reads true. The slogan, when present, is wrapped in literal double
            // quotes.
            var showCompanyInfo = bool.TryParse(company.ShowCompanyInfoInBillReceipt, out bool showInfo) && showInfo;
            if (showCompanyInfo)
            {
                // top section
                if (!string.IsNullOrEmpty(company.Slogan))
                {
                    billPrinterExtension.PrintInMiddle("\"" + company.Slogan + "\"", billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
                }
                billPrinterExtension.PrintInMiddle(company.Name ?? "", billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
                billPrinterExtension.PrintInMiddle(company.Address, billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
                billPrinterExtension.PrintInMiddle("PHONE NO: " + company.PhoneNumber, billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
                billPrinterExtension.PrintInMiddle("PAN NO: " + company.PanNumber, billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
            }
            // The store line prints whether or not the company block does, and it appears again in
            // the footer.
            billPrinterExtension.PrintInMiddle("STORE : " + BillApiModel.Branch.Name.ToUpper(), billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
            //core section
            billPrinterExtension.Offset(1);
            billPrinterExtension.PrintInMiddle("ABBREVIATED TAX INVOICE", billPrinterExtension.TitleFontUnderline, Brushes.Black);
            billPrinterExtension.Offset(1);

            string printedTimeText = "";
            // A PrintedTime above 1 marks a reprint. For example, 3 appends " (copy of original
            // #3)" after the bill number, while 0 or 1 appends nothing.
            if (BillApiModel.PrintedTime > 1)
            {
                printedTimeText = " (copy of original  #" + BillApiModel.PrintedTime + ")";
            }
            billPrinterExtension.PrintString("BILL NO : " + BillApiModel.BillNo.ToString() + " " + printedTimeText);
            billPrinterExtension.PrintString("ORDER NO : #" + BillApiModel.TableOrderId.ToString());
            billPrinterExtension.PrintString("TABLE NAME: " + cafeTable.Name);
            // The customer line is skipped when there is no customer or the customer has an empty
            // name.
            if (customer is not null && !string.IsNullOrEmpty(customer.FullName))
            {
                billPrinterExtension.PrintString("CUSTOMER : " + customer.FullName);
            }

            billPrinterExtension.DrawDivider();
            DrawTableTitle();
            billPrinterExtension.DrawDivider();
            // Items print in alphabetical order of OrderItemName, not in order sequence. OrderBy
            // is stable, so items with equal names keep their incoming order.
            foreach (var orderItem in BillApiModel.InvoiceDataResponseDto.OrderBy(o => o.OrderItemName))
            {
                PrintRow(orderItem.OrderItemName, orderItem.Quantity, orderItem.Rate, orderItem.Amount);
            }
            billPrinterExtension.Offset(1);
            billPrinterExtension.DrawDivider();
            billPrinterExtension.PrintString($"GROSS AMOUNT :  {BillApiModel.OrderTotal.ToString("#0.00")}");
            // Discount prints with ActualDiscount beside it in parentheses, both with two
            // decimals, for example "50.00  (48.75)".
            billPrinterExtension.PrintString($"DISCOUNT AMOUNT : {BillApiModel.Discount.ToString("#0.00")}  ({BillApiModel.ActualDiscount.ToString("#0.00")})");
            billPrinterExtension.DrawDivider();
            // Net payable, tendered, returned, due and advance amounts come straight from the
            // invoice model; none is recomputed from the printed rows.
            billPrinterExtension.PrintString($"NET PAYABLE AMOUNT : {BillApiModel.NetPayableAmount.ToString("#0.00")}");
            billPrinterExtension.DrawDivider();
            billPrinterExtension.PrintString($"TENDERED AMOUNT :  {BillApiModel.TenderedAmount.ToString("#0.00")}");
            billPrinterExtension.PrintString($"RETURNED AMOUNT : {BillApiModel.ReturnAmount.ToString("#0.00")}");
            billPrinterExtension.PrintString($"DUE AMOUNT :  {BillApiModel.DueAmount.ToString("#0.00")}");
            billPrinterExtension.PrintString($"ADVANCE AMOUNT : {BillApiModel.AdvanceAmount.ToString("#0.00")}");
            billPrinterExtension.DrawDivider();
            billPrinterExtension.PrintString($"{BillApiModel.AmountInWords.ToUpper()}");
            billPrinterExtension.PrintString($"PAYMENT METHOD(s)");

            // Keeps only methods with a positive TenderedAmount and stores the result back into
            // the field. A non-cash method therefore appears only when its TenderedAmount is
            // positive, even though its line shows PaidAmount.
            paymentMethods = paymentMethods.Where(p => p.TenderedAmount > 0).ToList();

            foreach (var paymentMethod in paymentMethods)
            {
                // Type is compared exactly, so only "CASH" gets the three-line tendered and
                // returned layout, and every other type gets one name and paid-amount line. These
                // amounts use default decimal formatting rather than "#0.00", so 500 prints as
                // Rs.500.
                if (paymentMethod.Type == "CASH")
                {
                    billPrinterExtension.PrintString($"{paymentMethod.Name}");
                    billPrinterExtension.PrintString($" Tendered: Rs.{paymentMethod.TenderedAmount}");
                    billPrinterExtension.PrintString($" Returned: Rs.{paymentMethod.ReturnAmount}");
                } else
                {
                    billPrinterExtension.PrintString($"{paymentMethod.Name}: Rs.{paymentMethod.PaidAmount}");
                }
            }
            billPrinterExtension.DrawDivider();
            billPrinterExtension.PrintString("STORE : " + BillApiModel.Branch.Name.ToUpper());
            // The terminal label is fixed text and is not read from any setting.
            billPrinterExtension.PrintString("TERMINAL : TERMINAL 1");
            billPrinterExtension.PrintString("USER : " + UserSettings.UserName.ToUpperInvariant());
            billPrinterExtension.PrintString("PRINTED ON : " + nepPrintedDateAndTime);
            billPrinterExtension.PrintString("TRANSACTION DATE : " + nepTransactionDate);
            billPrinterExtension.DrawDivider();
            // A null or empty message becomes an empty string, and ToUpper runs only on non-empty
            // text, so a missing message does not throw here.
            billPrinterExtension.PrintString(!string.IsNullOrEmpty(BillApiModel.TopBillMessage) ? BillApiModel.TopBillMessage.ToUpper() : "");
            billPrinterExtension.PrintString(!string.IsNullOrEmpty(BillApiModel.BottomBillMessage) ? BillApiModel.BottomBillMessage.ToUpper() : "");
            billPrinterExtension.DrawDivider();
        }

        /// <summary>
        /// Heads the four columns at LeftMargin, +100, +122 and +164. Each x adds the previous
        /// width, plus a 2-unit gap after QTY and after RATE. PrintRow steps x the same way, so the
        /// values sit under their headers.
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
        /// Draws one item in which each cell is LineHeight times the row count GetRowCount gives
        /// for its text at its width. Quantity uses "#0", so 2.00 prints as 2 and a fraction is
        /// rounded to a whole number. Rate and amount use two decimals, so 120.5 prints as 120.50.
        /// </summary>
        protected void PrintRow(string p, decimal q, decimal r, decimal a)
        {
            int lftMargin = billPrinterExtension.LeftMargin;

            // p is not null-checked, so a null item name fails on ToString before anything is
            // drawn.
            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(p.ToString(), particularWidth);
            billPrinterExtension.G.DrawString(p, billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, new Rectangle(lftMargin, billPrinterExtension.CurrentY, particularWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));
            // The local value keeps the running maximum, because the helper's PrintedRowCount is
            // overwritten by each later column. The quantity count is never compared against it.
            int printedRowCount = billPrinterExtension.PrintedRowCount;

            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(string.Format("{0}", q.ToString("#0")), qtyWidth);
            lftMargin = lftMargin + particularWidth;
            billPrinterExtension.G.DrawString(string.Format("{0}", q.ToString("#0")),
                              billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, new Rectangle(lftMargin, billPrinterExtension.CurrentY, qtyWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));

            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(string.Format("{0:0.00}", r), rateWidth);
            lftMargin = lftMargin + qtyWidth + 2;
            if (printedRowCount < billPrinterExtension.PrintedRowCount)
            {
                printedRowCount = billPrinterExtension.PrintedRowCount;
            }

            billPrinterExtension.G.DrawString(string.Format("{0:0.00}", r),
                                                      billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, new Rectangle(lftMargin, billPrinterExtension.CurrentY, rateWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));

            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(string.Format("{0:0.00}", a), amtWidth);
            if (printedRowCount < billPrinterExtension.PrintedRowCount)
            {
                printedRowCount = billPrinterExtension.PrintedRowCount;
            }

            lftMargin = lftMargin + rateWidth + 2;
            billPrinterExtension.G.DrawString(string.Format("{0:0.00}", a),
                                            billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, new Rectangle(lftMargin, billPrinterExtension.CurrentY, amtWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));

            // For example, a name needing 2 rows beside 1-row numbers gives Offset(2), so the next
            // item starts below the wrapped name.
            billPrinterExtension.Offset(printedRowCount);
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
