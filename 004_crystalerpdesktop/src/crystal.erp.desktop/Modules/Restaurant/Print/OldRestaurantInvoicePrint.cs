/*
 * Prints a restaurant bill as a single receipt page. The constructor stores the invoice, company
 * and customer data and wires a PrintDocument to PrintPage. Print picks the printer and starts the
 * job, and the job raises PrintPage. PrintPage draws the receipt through the shared
 * BillPrinterExtension from top to bottom: the header, the bill details, the item table, the
 * totals, the payment methods and the footer. The extension's Graphics and current position are
 * shared state, so every draw call depends on the offsets made before it.
 */
using Crystal.ERP.Desktop.Helpers;
using Crystal.ERP.Desktop.PrintUtils;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Print;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;

namespace Crystal.ERP.Desktop.Modules.Restaurant.Print
{
    public class RestaurantInvoicePrint
    {
        protected PrintDocument doc;
        /// <summary>
        /// Holds the Graphics, fonts, margins and running vertical position that all drawing
        /// methods write through; PrintPage must set its G before any other method here draws.
        /// </summary>
        BillPrinterExtension billPrinterExtension;
        public bool IsCopyOfOriginal { get; set; }
        public Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice.RestaurantInvoiceResponseApiModel BillApiModel { get; }
        public Crystal.Erp.Contracts.ApiModel.Common.CompanyResponseApiModel company { get; }
        public Crystal.Erp.Contracts.ApiModel.CustomerResponseApiModel customer { get; }
        public string nepPrintedDateAndTime { get; }
        public string nepTransactionDate { get; }

        /// <summary>
        /// Column widths are in millimetres because PrintPage sets PageUnit to Millimeter.
        /// DrawTableTitle and PrintRow both place columns from LeftMargin at +0, +100, +122 and
        /// +164, which puts a 2 mm gap after qty and after rate, so the headers line up with the
        /// rows.
        /// </summary>
        protected int particularWidth = 100;
        protected int qtyWidth = 20;
        protected int rateWidth = 40;
        protected int amtWidth = 50;

        public RestaurantInvoicePrint(RestaurantInvoiceResponseApiModel billApiModel, Crystal.Erp.Contracts.ApiModel.Common.CompanyResponseApiModel company,
            Crystal.Erp.Contracts.ApiModel.CustomerResponseApiModel customerResponseApiModel,
            string nepPrintedDateAndTime,
            string nepTransactionDate,
            bool isCopyOfOrigianl = false)
        {
            IsCopyOfOriginal = isCopyOfOrigianl;
            BillApiModel = billApiModel;
            this.company = company;
            this.customer = customerResponseApiModel;
            this.nepPrintedDateAndTime = nepPrintedDateAndTime;
            this.nepTransactionDate = nepTransactionDate;
            billPrinterExtension = new BillPrinterExtension();
            doc = new PrintDocument();
            doc.PrinterSettings.PrintToFile = false;
            // StandardPrintController sends pages to the printer without showing the default
            // printing-progress dialog.
            PrintController pc = new StandardPrintController();
            doc.PrintController = pc;
            // The receipt content is produced only when doc.Print raises this event; nothing is
            // drawn in the constructor.
            doc.PrintPage += new PrintPageEventHandler(this.PrintPage);
        }

        public void Print(string printerName)
        {
            // The NoPrint sentinel skips printing without error, while any other name that is not
            // a known printer raises IncorrectPrinterException before the document is touched.
            if (printerName == PrinterHelper.NoPrint)
            {
                return;
            }
            else if (!PrinterHelper.IsPrinter(printerName))
            {
                throw new IncorrectPrinterException(printerName, "Printer is invalid");
            }
            doc.PrinterSettings.PrinterName = printerName;
            doc.Print();
        }

        /// <summary>
        /// e.HasMorePages is never set, so the whole receipt is drawn on one page regardless of its
        /// length.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // The Graphics object is only valid during this event, so the extension is rebound to
            // it on each page before anything is drawn.
            billPrinterExtension.G = e.Graphics;
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            billPrinterExtension.G.PageUnit = GraphicsUnit.Millimeter;
            billPrinterExtension.G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            billPrinterExtension.G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            billPrinterExtension.G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            billPrinterExtension.Offset(1);

            // A missing or unparseable setting leaves showInvoiceInfo false, and the company
            // header block is then skipped.
            bool.TryParse(company.ShowCompanyInfoInBillReceipt, out var showInvoiceInfo);
            if (showInvoiceInfo)
            {
                //Slogan
                if (!string.IsNullOrEmpty(company.Slogan))
                {
                    billPrinterExtension.PrintInMiddle($"\"{company.Slogan}\"", billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
                }
                // Concatenating with "" turns a null company name into an empty line rather than
                // passing null.
                billPrinterExtension.PrintInMiddle("" + company.Name, billPrinterExtension.TitleFont,
               billPrinterExtension.TitleBrush);
                billPrinterExtension.PrintInMiddle(company.Address, billPrinterExtension.TitleFont,
                    billPrinterExtension.TitleBrush);

                billPrinterExtension.PrintInMiddle("PHONE NO: " + company.PhoneNumber, billPrinterExtension.TitleFont,
                billPrinterExtension.TitleBrush);
                billPrinterExtension.PrintInMiddle("PAN NO: " + company.PanNumber, billPrinterExtension.TitleFont,
                    billPrinterExtension.TitleBrush);
            }

            billPrinterExtension.PrintInMiddle("BRANCH : " + BillApiModel.BranchName.ToUpper(), billPrinterExtension.TitleFont,
               billPrinterExtension.TitleBrush);

            billPrinterExtension.Offset(1);

            billPrinterExtension.PrintInMiddle("ABBREVIATED TAX INVOICE", billPrinterExtension.TitleFontUnderline,
                               new SolidBrush(Color.Black));

            billPrinterExtension.Offset(1);

            #region Bill Details with optional customer
            string copy = "";
            // Labels reprints, for example PrintCount 2 gives " (copy of original  #2)"; a first
            // print flagged IsCopyOfOriginal shows "#1".
            if (BillApiModel.PrintCount > 1 || IsCopyOfOriginal)
            {
                copy = " (copy of original  #" + BillApiModel.PrintCount.ToString() + ")";
            }
            billPrinterExtension.PrintString("TRANSACTION DATE: " + nepTransactionDate);
            billPrinterExtension.PrintString("BILL NO : " + BillApiModel.InvoiceNo.ToString() + " " + copy);
            // The customer line appears only when a customer with a non-empty name was supplied;
            // the null check comes first.
            if (customer != null && !string.IsNullOrEmpty(customer.FullName))
            {
                billPrinterExtension.PrintString("CUSTOMER : " + customer.FullName);
            }
            #endregion

            #region Bill Table
            billPrinterExtension.DrawDivider();

            DrawTableTitle();

            billPrinterExtension.DrawDivider();

            // GroupBy keeps sections in order of first appearance, so items in sections bar,
            // kitchen, bar print as BAR: with both bar items, then KITCHEN:.
            foreach (var item in BillApiModel.InvoiceItems.GroupBy(x => x.Section))
            {
                billPrinterExtension.PrintString(item.Key.ToUpper()+ ':');
                foreach (var product in item)
                {
                    PrintRow(product.ItemName, product.Quantity, product.Rate, product.Amount);
                }
            }

            billPrinterExtension.Offset(1);

            #endregion
            #region Summary
            billPrinterExtension.DrawDivider();
            // The "#0.0" format keeps one decimal, for example 1234.56 prints as 1234.6 and 0 as
            // 0.0.
            billPrinterExtension.PrintString("GROSS AMOUNT :  " + BillApiModel.OrderTotal.ToString("#0.0"));
            // Shows the VAT-inclusive discount first and ActualDiscount in parentheses after it.
            billPrinterExtension.PrintString("DISCOUNT AMOUNT : " + BillApiModel.DiscountWithVat.ToString("#0.0") + "  (" + BillApiModel.ActualDiscount.ToString("#0.0") + ")");
            billPrinterExtension.DrawDivider();
            billPrinterExtension.PrintString("NET PAYABLE AMOUNT : " + BillApiModel.NetPayableAmount.ToString("#0.0"));
            billPrinterExtension.PrintString("TAXABLE AMOUNT : " + BillApiModel.TaxableAmount.ToString("#0.0"));
            billPrinterExtension.PrintString("NON TAXABLE AMOUNT : " + BillApiModel.NonTaxableAmount.ToString("#0.0"));
            billPrinterExtension.DrawDivider();
            //TenderedAmount
            billPrinterExtension.PrintString("TENDERED AMOUNT :  " + BillApiModel.TenderedAmount.ToString("#0.0"));
            //ChangedAmount
            billPrinterExtension.PrintString("RETURNED AMOUNT : " + BillApiModel.ReturnAmount.ToString("#0.0"));
            //DueAmount
            billPrinterExtension.PrintString("DUE AMOUNT :  " + BillApiModel.DueAmount.ToString("#0.0"));
            //AdvanceAmount
            billPrinterExtension.PrintString("ADVANCE AMOUNT : " + BillApiModel.AdvanceAmount.ToString("#0.0"));
            //AmountInWords
            billPrinterExtension.DrawDivider();

            billPrinterExtension.PrintAmountInWords("IN WORDS : " + BillApiModel.AmountInWords.ToUpper());
            #endregion
            #region Payment Detail
            billPrinterExtension.PrintString("PAYMENT METHOD(s)");

            // Only methods that received money are listed. A CASH method, matched without regard
            // to case, gets separate name, tendered and returned lines; any other method gets one
            // "name: Rs.amount" line.
            foreach (var p in BillApiModel.PaymentMethods.Where(p => p.TenderedAmount > 0).ToList())
            {
                if (p.Type.ToUpperInvariant() == "CASH")
                {
                    billPrinterExtension.PrintString(p.Name??"");
                    billPrinterExtension.PrintString($" Tendered: Rs.{p.TenderedAmount}");
                    billPrinterExtension.PrintString($" Returned: Rs.{p.ReturnAmount}");
                }
                else
                {
                    billPrinterExtension.PrintString($"{p.Name}: Rs.{p.TenderedAmount}");
                }
            }
            billPrinterExtension.DrawDivider();
            billPrinterExtension.PrintString("BRANCH : " + BillApiModel.BranchName.ToUpper());
            billPrinterExtension.PrintString("USER : " + UserSettings.UserName.ToUpperInvariant());
            billPrinterExtension.DrawDivider();

            // Empty or null messages still print an empty string, so each footer message always
            // takes one PrintString call.
            billPrinterExtension.PrintString(!string.IsNullOrEmpty(BillApiModel.TopBillMessage) ? BillApiModel.TopBillMessage.ToUpper() : "");

            billPrinterExtension.PrintString(!string.IsNullOrEmpty(BillApiModel.BottomBillMessage) ? BillApiModel.BottomBillMessage.ToUpper() : "");
            #endregion
        }

        /// <summary>
        /// Draws the four column headings on the current line using the same x steps as PrintRow,
        /// then moves down one line.
        /// </summary>
        protected void DrawTableTitle()
        {
            int x = billPrinterExtension.LeftMargin;

            billPrinterExtension.G.DrawString("PARTICULARS", billPrinterExtension.TextFont, billPrinterExtension.TitleBrush,
                new System.Drawing.Rectangle(x, billPrinterExtension.CurrentY, particularWidth, billPrinterExtension.LineHeight));


            x += particularWidth;


            billPrinterExtension.G.DrawString("QTY", billPrinterExtension.TextFont, billPrinterExtension.TitleBrush,
               new System.Drawing.Rectangle(x, billPrinterExtension.CurrentY, qtyWidth, billPrinterExtension.LineHeight));

            x = x + qtyWidth + 2;

            billPrinterExtension.G.DrawString("RATE", billPrinterExtension.TextFont, billPrinterExtension.TitleBrush,
              new System.Drawing.Rectangle(x, billPrinterExtension.CurrentY, rateWidth, billPrinterExtension.LineHeight));

            x = x + rateWidth + 2;

            billPrinterExtension.G.DrawString("AMOUNT", billPrinterExtension.TextFont, billPrinterExtension.TitleBrush,
               new System.Drawing.Rectangle(x, billPrinterExtension.CurrentY, amtWidth, billPrinterExtension.LineHeight));
            billPrinterExtension.Offset(1);
        }

        /// <summary>
        /// Draws one item row. Each cell's height is its wrapped line count times LineHeight, and
        /// the row then advances by the tallest of the name, rate and amount counts.
        /// </summary>
        protected void PrintRow(string p, decimal q, decimal r, decimal a)
        {
            int x = billPrinterExtension.LeftMargin;

            // GetRowCount gives how many lines the text needs in the given width; a long item name
            // in the 100 mm column can wrap onto several lines.
            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(p.ToString(), particularWidth);
            billPrinterExtension.G.DrawString(p,
                billPrinterExtension.TextFont, billPrinterExtension.TitleBrush,
                new System.Drawing.Rectangle(x, billPrinterExtension.CurrentY, particularWidth, (billPrinterExtension.LineHeight) * billPrinterExtension.PrintedRowCount));
            // Starts the row height from the name's line count; the quantity's count is used only
            // for its own cell.
            int maxPrintedRowCount = billPrinterExtension.PrintedRowCount;


            // Quantity is shown without decimals, for example 12.75 prints as 13.
            var s = string.Format("{0}", q.ToString("#0"));
            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(s, qtyWidth);
            x += particularWidth;
            billPrinterExtension.G.DrawString(s,
                billPrinterExtension.TextFont, billPrinterExtension.TitleBrush,
               new System.Drawing.Rectangle(x, billPrinterExtension.CurrentY, qtyWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));

            // Rate and amount keep one decimal, for example 250 prints as 250.0.
            var rs = string.Format("{0:0.0}", r);
            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(rs, rateWidth);
            x = x + qtyWidth + 2;
            if (maxPrintedRowCount < billPrinterExtension.PrintedRowCount)
            {
                maxPrintedRowCount = billPrinterExtension.PrintedRowCount;
            }
            billPrinterExtension.G.DrawString(rs,
                billPrinterExtension.TextFont, billPrinterExtension.TitleBrush,
              new System.Drawing.Rectangle(x, billPrinterExtension.CurrentY, rateWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));


            var amt = string.Format("{0:0.0}", a);
            billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(amt, amtWidth);
            if (maxPrintedRowCount < billPrinterExtension.PrintedRowCount)
            {
                maxPrintedRowCount = billPrinterExtension.PrintedRowCount;
            }

            x = x + rateWidth + 2;
            billPrinterExtension.G.DrawString(amt,
                billPrinterExtension.TextFont, billPrinterExtension.TitleBrush,
               new System.Drawing.Rectangle(x, billPrinterExtension.CurrentY, amtWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount));
            // Advancing by the largest count keeps the next row below the longest wrapped cell.
            // For example, a name needing 2 lines beside single-line rate and amount moves down 2
            // lines.
            billPrinterExtension.Offset(maxPrintedRowCount);
        }
    }
}
