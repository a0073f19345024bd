/*
 * Prints a restaurant invoice as a receipt using System.Drawing printing. The constructor stores
 * the invoice, company and customer data and sets up a PrintDocument whose PrintPage event runs
 * PrintPage. Print chooses the printer and starts the job. PrintPage sizes the four item columns
 * from how many characters fit on a line, then writes the header, the item rows grouped by
 * section, the totals, the payment methods and the footer in that order. Each call moves down the
 * vertical position held by the shared BillPrinterExtension. DrawTableTitle and PrintRow use the
 * same column x positions, so the header lines up with the rows.
 */
using crystal.erp.desktop.Helpers;
using Crystal.ERP.Desktop.Helpers;
using Crystal.ERP.Desktop.PrintUtils;
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Invoice;
using Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantCustomer;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;

namespace crystal.erp.desktop.Modules.Restaurant.Print
{
    public class RestaurantInvoicePrint
    {
        /// <summary>
        /// Created and wired in the constructor, so one instance can be printed more than once, and
        /// each Print call raises PrintPage again.
        /// </summary>
        protected PrintDocument Doc;
        private readonly BillPrinterExtension _billPrinterExtension;
        public bool IsCopyOfOriginal { get; set; }
        public RestaurantInvoiceResponseApiModel BillApiModel { get; }
        public CompanyResponseApiModel Company { get; }
        public RestaurantCustomerResponseApiModel Customer { get; }
        public string NepPrintedDateAndTime { get; }
        public string NepTransactionDate { get; }
        public DateOnly TransactionDate { get; }
        public DateTime PrintedOn { get; }

        /// <summary>
        /// These starting widths in points are replaced on every PrintPage run, once the real
        /// characters per line is known.
        /// </summary>
        protected int ParticularWidth = 95;
        protected int QtyWidth = 20;
        protected int RateWidth = 45;
        protected int AmtWidth = 50;

        /// <summary>
        /// Recomputed in PrintPage from the current font and printable width before any column
        /// width is derived from it.
        /// </summary>
        protected int charsPerLine = 42;


        /// <summary>
        /// The transaction date and printed-on properties are not assigned here, so they keep their
        /// default values.
        /// </summary>
        public RestaurantInvoicePrint(
            RestaurantInvoiceResponseApiModel billApiModel,
            CompanyResponseApiModel company,
            RestaurantCustomerResponseApiModel customerResponseApiModel,
            string nepPrintedDateAndTime,
            string nepTransactionDate,
            bool isCopyOfOrigianl = false)
        {
            IsCopyOfOriginal = isCopyOfOrigianl;
            BillApiModel = billApiModel;
            Company = company;
            Customer = customerResponseApiModel;
            NepPrintedDateAndTime = nepPrintedDateAndTime;
            NepTransactionDate = nepTransactionDate;

            _billPrinterExtension = new BillPrinterExtension();

            Doc = new PrintDocument();
            Doc.PrinterSettings.PrintToFile = false;
            // StandardPrintController sends the job without the progress dialog that PrintDocument
            // shows by default.
            var printController = new StandardPrintController();
            Doc.PrintController = printController;
            // PrintPage never sets HasMorePages, so each print job outputs exactly one page,
            // however long the receipt is.
            Doc.PrintPage += PrintPage;
        }

        /// <summary>
        /// Prints all the data
        /// </summary>
        /// <param name="printerName"></param>
        /// <exception cref="IncorrectPrinterException"></exception>
        public void Print(string printerName)
        {
            // The NoPrint choice skips printing quietly instead of being treated as an invalid
            // printer name.
            if (printerName == PrinterHelper.NoPrint)
            {
                return;
            }

            // The name is checked before it is assigned to PrinterSettings, so an unknown printer
            // raises IncorrectPrinterException rather than a printing error.
            if (!PrinterHelper.IsValidPrinter(printerName))
            {
                throw new IncorrectPrinterException(printerName, "Printer is invalid");
            }

            Doc.PrinterSettings.PrinterName = printerName;
            Doc.Print();
        }




        /// <summary>
        /// Every Print, DrawDivider and Offset call below advances the extension's CurrentY, so
        /// moving or removing a line shifts everything drawn after it.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // The extension draws with this page's Graphics, so it must be set before any drawing.
            // Setting the unit to points means all widths and margins below are in points.
            _billPrinterExtension.G = e.Graphics;
            e.Graphics.PageUnit = GraphicsUnit.Point;
            _billPrinterExtension.G.PageUnit = GraphicsUnit.Point;
            _billPrinterExtension.G.SmoothingMode = SmoothingMode.AntiAlias;
            _billPrinterExtension.G.InterpolationMode = InterpolationMode.HighQualityBicubic;
            _billPrinterExtension.G.PixelOffsetMode = PixelOffsetMode.HighQuality;

            // The sample string gives an average character width for TextFont, and the extension
            // turns it into the number of characters that fit across the printable width.
            charsPerLine = _billPrinterExtension.FindCharLimitPerLine(
                "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789",
                _billPrinterExtension.TextFont);

            // Amount and rate each get 8 character widths and quantity gets 4, and particulars
            // take the rest. For example, with 42 characters and a printable width of 210: amount
            // = ceil(8/42*210) = 40, rate = 40, quantity = ceil(4/42*210) = 20, and particulars =
            // 210 - 100 = 110. DrawTableTitle and PrintRow add 2 more points before the rate
            // column and before the amount column.
            AmtWidth = (int)Math.Ceiling((8f / charsPerLine * _billPrinterExtension.PrintableWidth));
            RateWidth = (int)Math.Ceiling((8f / charsPerLine * _billPrinterExtension.PrintableWidth));
            QtyWidth = (int)Math.Ceiling((4f / charsPerLine * _billPrinterExtension.PrintableWidth));
            ParticularWidth = _billPrinterExtension.PrintableWidth - (AmtWidth + RateWidth + QtyWidth);

            _billPrinterExtension.Offset(1);

            // The setting is a string, so the company header is printed only when it parses as a
            // boolean true, for example "true" in any letter case. Any other value or an
            // unparsable value hides it.
            if (bool.TryParse(Company.ShowCompanyInfoInBillReceipt, out bool showCompanyDetails) && showCompanyDetails)
            {
                if (!string.IsNullOrEmpty(Company.Slogan))
                    _billPrinterExtension.PrintInMiddle("\"" + Company.Slogan + "\"", _billPrinterExtension.TitleFont, _billPrinterExtension.DefaultBrush);

                _billPrinterExtension.PrintInMiddle(Company.Name.ToUpperInvariant() ?? "", _billPrinterExtension.TitleFont, _billPrinterExtension.DefaultBrush);
                _billPrinterExtension.PrintInMiddle(Company.Address, _billPrinterExtension.TitleFont, _billPrinterExtension.DefaultBrush);
                _billPrinterExtension.PrintInMiddle("PHONE NO: " + Company.PhoneNumber, _billPrinterExtension.TitleFont, _billPrinterExtension.DefaultBrush);
                _billPrinterExtension.PrintInMiddle("PAN NO: " + Company.PanNumber, _billPrinterExtension.TitleFont, _billPrinterExtension.DefaultBrush);
            }

            _billPrinterExtension.PrintInMiddle("BRANCH : " + BillApiModel.BranchName.ToUpper(), _billPrinterExtension.TitleFont, _billPrinterExtension.DefaultBrush);

            _billPrinterExtension.Offset(1);
            _billPrinterExtension.PrintInMiddle("ABBREVIATED TAX INVOICE", _billPrinterExtension.TitleFontUnderline, _billPrinterExtension.DefaultBrush);

            _billPrinterExtension.Offset(1);
            string copyOfOriginal = "";
            // A reprint, or a caller-flagged copy, adds a marker with the print count; for
            // example, a PrintCount of 3 gives " (copy of original  #3)".
            if (BillApiModel.PrintCount > 1 || IsCopyOfOriginal)
            {
                copyOfOriginal = " (copy of original  #" + BillApiModel.PrintCount + ")";
            }
            _billPrinterExtension.PrintString("Invoice No : " + BillApiModel.InvoiceNo + " " + copyOfOriginal);
            _billPrinterExtension.PrintString("Transaction Date: " + BillApiModel.TransactionDate);
            _billPrinterExtension.PrintString("Transaction Miti: " + BillApiModel.TransactionDateNp);
            // The invoice date and miti lines print the same TransactionDate and TransactionDateNp
            // values as the two transaction lines above them.
            _billPrinterExtension.PrintString("Invoice Date: " + BillApiModel.TransactionDate);
            _billPrinterExtension.PrintString("Invoice Miti: " + BillApiModel.TransactionDateNp);

            // The customer block is printed only when a customer is supplied and has a name;
            // address and PAN then print even if they are empty.
            if (Customer != null && !string.IsNullOrEmpty(Customer.Name))
            {
                _billPrinterExtension.PrintString("Customer : " + Customer.Name);
                _billPrinterExtension.PrintString("Customer Address : " + Customer.AddressLine1);
                _billPrinterExtension.PrintString("Customer PAN : " + Customer.PanNumber);
            }

            _billPrinterExtension.DrawDivider();

            DrawTableTitle();

            _billPrinterExtension.DrawDivider();

            // GroupBy keeps sections in the order they first appear and keeps each group's items
            // in their original order, so the input order decides the receipt layout.
            var groups = BillApiModel.InvoiceItems.GroupBy(x => x.Section);
            foreach (var group in groups)
            {
                _billPrinterExtension.PrintString($"{group.Key.ToUpper()}:");

                foreach (var item in group)
                {
                    PrintRow(item.ItemName, item.Quantity, item.Rate, item.Amount);
                }
            }

            _billPrinterExtension.Offset(1);
            _billPrinterExtension.DrawDivider();

            // The "#0.0" format prints one decimal place with at least one integer digit, so
            // 1234.56 prints as 1234.6 and 0.25 prints as 0.3.
            _billPrinterExtension.PrintString($"GROSS AMOUNT :  {BillApiModel.OrderTotal.ToString("#0.0")}");
            // The VAT-inclusive discount comes first, and the discount before VAT follows in
            // parentheses.
            _billPrinterExtension.PrintString($"DISCOUNT AMOUNT : {BillApiModel.DiscountWithVat.ToString("#0.0")}  ({BillApiModel.ActualDiscount.ToString("#0.0")})");

            _billPrinterExtension.DrawDivider();

            _billPrinterExtension.PrintString($"NET PAYABLE AMOUNT : {BillApiModel.NetPayableAmount.ToString("#0.0")}");
            _billPrinterExtension.PrintString($"TAXABLE AMOUNT : {BillApiModel.TaxableAmount.ToString("#0.0")}");
            _billPrinterExtension.PrintString($"NON TAXABLE AMOUNT : {BillApiModel.NonTaxableAmount.ToString("#0.0")}");
            _billPrinterExtension.PrintString($"TAX AMOUNT : {BillApiModel.VatAmount.ToString("#0.0")}");


            _billPrinterExtension.DrawDivider();

            _billPrinterExtension.PrintString($"TENDERED AMOUNT :  {BillApiModel.TenderedAmount.ToString("#0.0")}");
            _billPrinterExtension.PrintString($"RETURNED AMOUNT : {BillApiModel.ReturnAmount.ToString("#0.0")}");
            _billPrinterExtension.PrintString($"DUE AMOUNT :  {BillApiModel.DueAmount.ToString("#0.0")}");
            _billPrinterExtension.PrintString($"ADVANCE AMOUNT : {BillApiModel.AdvanceAmount.ToString("#0.0")}");

            _billPrinterExtension.DrawDivider();

            _billPrinterExtension.PrintAmountInWords("IN WORDS : " + BillApiModel.AmountInWords.ToUpper());

            _billPrinterExtension.PrintString("PAYMENT METHOD(s)");

            // Payment methods with a tendered amount of zero or less are left out. The rest are
            // printed in two passes: non-cash methods first, then cash.
            var paymentMethods = BillApiModel.PaymentMethods.Where(p => p.TenderedAmount > 0).ToList();

            foreach (var pm in paymentMethods)
            {
                if (pm.PaymentMethodType.ToUpperInvariant() != "CASH")
                {
                    // These amounts use default decimal formatting, not the "#0.0" used for the
                    // totals, so they print with the full scale of the stored value.
                    _billPrinterExtension.PrintString($"{pm.Name}: Rs.{pm.TenderedAmount}");
                }
            }

            foreach (var pm in paymentMethods)
            {
                // The check ignores letter case, so any variant of "cash" gets the three-line
                // block with tendered and returned amounts.
                if (pm.PaymentMethodType.ToUpperInvariant() == "CASH")
                {
                    _billPrinterExtension.PrintString(pm.Name.ToUpperInvariant() ?? "");
                    _billPrinterExtension.PrintString($" Tendered: Rs.{pm.TenderedAmount}");
                    _billPrinterExtension.PrintString($" Returned: Rs.{pm.ReturnAmount}");
                }
            }

            _billPrinterExtension.DrawDivider();

            _billPrinterExtension.PrintString("BRANCH : " + BillApiModel.BranchName.ToUpper());
            // The user shown comes from the current UserSettings at print time, not from the
            // invoice data.
            _billPrinterExtension.PrintString("USER : " + UserSettings.UserName.ToUpperInvariant());

            _billPrinterExtension.DrawDivider();

            // A missing message still passes an empty string to PrintString instead of skipping
            // the call.
            _billPrinterExtension.PrintString(!string.IsNullOrEmpty(BillApiModel.TopBillMessage) ? BillApiModel.TopBillMessage.ToUpper() : "");
            _billPrinterExtension.PrintString(!string.IsNullOrEmpty(BillApiModel.BottomBillMessage) ? BillApiModel.BottomBillMessage.ToUpper() : "");
        }

        /// <summary>
        /// Draws the four headers at the current line, using the same x steps as PrintRow:
        /// particulars at the left margin, then quantity, then rate and amount, each after a
        /// 2-point gap. It then moves down one line. A width change here must also be made in
        /// PrintRow, or the columns will no longer line up.
        /// </summary>
        protected void DrawTableTitle()
        {
            int x = _billPrinterExtension.LeftMargin;
            _billPrinterExtension.G.DrawString("PARTICULARS", _billPrinterExtension.TextFont, _billPrinterExtension.DefaultBrush, new Rectangle(x, _billPrinterExtension.CurrentY, ParticularWidth, _billPrinterExtension.LineHeight));
            x += ParticularWidth;
            _billPrinterExtension.G.DrawString("QTY", _billPrinterExtension.TextFont, _billPrinterExtension.DefaultBrush, new Rectangle(x, _billPrinterExtension.CurrentY, QtyWidth, _billPrinterExtension.LineHeight));
            x = x + QtyWidth + 2;
            _billPrinterExtension.G.DrawString("RATE", _billPrinterExtension.TextFont, _billPrinterExtension.DefaultBrush, new Rectangle(x, _billPrinterExtension.CurrentY, RateWidth, _billPrinterExtension.LineHeight));
            x = x + RateWidth + 2;
            _billPrinterExtension.G.DrawString("AMOUNT", _billPrinterExtension.TextFont, _billPrinterExtension.DefaultBrush, new Rectangle(x, _billPrinterExtension.CurrentY, AmtWidth, _billPrinterExtension.LineHeight));
            _billPrinterExtension.Offset(1);
        }

        /// <summary>
        /// Draws each cell in a rectangle whose height is LineHeight times the number of wrapped
        /// rows that text needs at its column width. It then moves down by the largest of the
        /// particulars, rate and amount row counts. For example, a name that wraps to 2 rows next
        /// to one-row rate and amount values moves CurrentY down 2 lines.
        /// </summary>
        protected void PrintRow(string item, decimal quantity, decimal rate, decimal amount)
        {
            int x = _billPrinterExtension.LeftMargin;
            // PrintedRowCount on the extension is reused for each cell's row count in turn. This
            // keeps each rectangle's height in step with its own text, and maxRowCounter keeps the
            // largest count.
            _billPrinterExtension.PrintedRowCount =
                _billPrinterExtension.GetRowCount(item.ToString(), ParticularWidth);
            _billPrinterExtension.G.DrawString(item, _billPrinterExtension.TextFont, _billPrinterExtension.DefaultBrush,
                new Rectangle(x, _billPrinterExtension.CurrentY, ParticularWidth, _billPrinterExtension.LineHeight * _billPrinterExtension.PrintedRowCount));

            int maxRowCounter = _billPrinterExtension.PrintedRowCount;

            // Quantity is rounded to a whole number by "#0", so 2.5 prints as 3 even though rate
            // and amount keep one decimal place.
            _billPrinterExtension.PrintedRowCount = _billPrinterExtension.GetRowCount($"{quantity.ToString("#0")}", QtyWidth);
            x += ParticularWidth;
            _billPrinterExtension.G.DrawString($"{quantity.ToString("#0")}", _billPrinterExtension.TextFont,
                _billPrinterExtension.DefaultBrush,
                new Rectangle(x, _billPrinterExtension.CurrentY, QtyWidth,
                    _billPrinterExtension.LineHeight * _billPrinterExtension.PrintedRowCount));

            _billPrinterExtension.PrintedRowCount = _billPrinterExtension.GetRowCount($"{rate:0.0}", RateWidth);
            x = x + QtyWidth + 2;

            if (maxRowCounter < _billPrinterExtension.PrintedRowCount)
            {
                maxRowCounter = _billPrinterExtension.PrintedRowCount;
            }

            _billPrinterExtension.G.DrawString($"{rate:0.0}", _billPrinterExtension.TextFont,
                _billPrinterExtension.DefaultBrush, new Rectangle(x, _billPrinterExtension.CurrentY, RateWidth,
                    _billPrinterExtension.LineHeight * _billPrinterExtension.PrintedRowCount));

            _billPrinterExtension.PrintedRowCount = _billPrinterExtension.GetRowCount($"{amount:0.0}", AmtWidth);

            if (maxRowCounter < _billPrinterExtension.PrintedRowCount)
            {
                maxRowCounter = _billPrinterExtension.PrintedRowCount;
            }

            x = x + RateWidth + 2;

            _billPrinterExtension.G.DrawString($"{amount:0.0}", _billPrinterExtension.TextFont,
                _billPrinterExtension.DefaultBrush, new Rectangle(x, _billPrinterExtension.CurrentY, AmtWidth,
                                        _billPrinterExtension.LineHeight * _billPrinterExtension.PrintedRowCount));

            // Advancing by the tallest cell keeps the next row from overlapping a name that wraps
            // onto several lines.
            _billPrinterExtension.Offset(maxRowCounter);
        }
    }
}
