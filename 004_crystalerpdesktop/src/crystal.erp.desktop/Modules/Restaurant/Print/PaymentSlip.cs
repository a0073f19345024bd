/*
 * Prints a customer payment slip on a receipt printer through System.Drawing printing. The
 * constructor ties a PrintDocument to the PrintPage handler, and Print chooses the printer and
 * starts the job. PrintPage draws everything from top to bottom: an optional company header, the
 * slip details, a two-column table of payment methods built by DrawTableTitle and DrawRow, then
 * totals and user details. All drawing goes through one shared BillPrinterExtension that holds the
 * Graphics and the current vertical position. Dispose unhooks the handler and releases the
 * document.
 */
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Models;
using crystal.erp.desktop.Modules.Restaurant.Models.PrintingModels;
using Crystal.ERP.Desktop.Helpers;
using Crystal.ERP.Desktop.PrintUtils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace crystal.erp.desktop.Modules.Restaurant.Print
{
    public class PaymentSlip : IDisposable
    {

        #region private fields 
        /// <summary>
        /// Source of every slip value drawn in PrintPage; it is set once in the constructor.
        /// </summary>
        private readonly PaymentBillPrintingModel _duePayment;
        protected PrintDocument Doc;
        /// <summary>
        /// PrintPage gives it the page's Graphics before any drawing call uses it.
        /// </summary>
        private BillPrinterExtension _billPrinterExtension;
        #endregion

        #region Properties 

        /// <summary>
        /// PrintPage reads this without a null check, so it must be set before printing.
        /// </summary>
        public Crystal.Erp.Contracts.ApiModel.Common.CompanyResponseApiModel Company { get; set; }
        public RestaurantTable RestaurantTable { get; set; }
        public Crystal.Erp.Contracts.ApiModel.CustomerResponseApiModel Customer { get; set; }
        public IEnumerable<Crystal.Erp.Contracts.ApiModel.Restaurant.Order.CreateOrUpdate.TableOrderCreateRequestItemApiModel> Orders { get; set; }
        public decimal Discount { get; set; }
        #endregion

        /// <summary>
        /// DrawTableTitle and DrawRow use this width for both columns. Because PrintPage switches
        /// the page unit to millimetres, each column is 100 mm wide and the second starts 100 mm
        /// past LeftMargin.
        /// </summary>
        protected int ParticularWidth = 100;
        protected int QtyWidth = 20;
        protected int RateWidth = 40;
        protected int AmtWidth = 50;
        
        public PaymentSlip(PaymentBillPrintingModel duePayment, Crystal.Erp.Contracts.ApiModel.Common.CompanyResponseApiModel company)
        {
            _billPrinterExtension = new BillPrinterExtension();
            _duePayment = duePayment;
            Company = company;
            Doc = new PrintDocument();
            Doc.PrinterSettings.PrintToFile = false;
            // StandardPrintController sends the job without the progress dialog that
            // PrintDocument's default controller shows.
            PrintController standardPrintController = new StandardPrintController();
            Doc.PrintController = standardPrintController;
            // Every Doc.Print call renders through PrintPage; Dispose removes this subscription
            // again.
            Doc.PrintPage += PrintPage;
        }

        public void Print(string printerName)
        {
            // The NoPrint value skips printing silently instead of being treated as a printer
            // name.
            if (printerName == PrinterHelper.NoPrint)
            {
                return;
            }

            // An unknown printer raises IncorrectPrinterException before the document's settings
            // are changed.
            if (!PrinterHelper.IsValidPrinter(printerName))
            {
                throw new IncorrectPrinterException(printerName, "Printer is invalid");
            }

            Doc.PrinterSettings.PrinterName = printerName;
            // PrintPage never sets HasMorePages, so exactly one page is produced, and content past
            // the page end is not carried over.
            Doc.Print();
        }
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            _billPrinterExtension.G = e.Graphics;
            // Millimetre units make every width, margin and offset in this class a length in mm.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            _billPrinterExtension.G.PageUnit = GraphicsUnit.Millimeter;

            _billPrinterExtension.G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            _billPrinterExtension.G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            _billPrinterExtension.G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            _billPrinterExtension.Offset(1);
            bool canConvertToBoolean;
            // The header is shown only when the setting parses as true, in any letter case. Null,
            // empty or any other text hides it.
            bool showHeader = bool.TryParse(Company.ShowCompanyInfoInBillReceipt, out canConvertToBoolean) && canConvertToBoolean;
            if (showHeader)
            {
                //Print company name
                _billPrinterExtension.PrintInMiddle((Company.Name ?? ""),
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
            _billPrinterExtension.PrintInMiddle("Payment SLIP",
                _billPrinterExtension.TitleFontUnderline,
                Brushes.Black);

            _billPrinterExtension.Offset(1);

            //print slip details 

            _billPrinterExtension.PrintString("Slip no : " + _duePayment.SlipNo.ToString());

            _billPrinterExtension.PrintString("Branch : " + _duePayment.BranchName);

            _billPrinterExtension.PrintString("Payment Date : " + _duePayment.PaymentDate.ToString("yyyy-MM-dd"));
            
            

            // CustomerName must not be null, because ToUpperInvariant is called on it directly.
            _billPrinterExtension.PrintString("CUSTOMER  : " + _duePayment.CustomerName.ToUpperInvariant());

            _billPrinterExtension.Offset(1);

            //print title 
            DrawTableTitle();
            _billPrinterExtension.DrawDivider();


            //print payment methods 
            foreach (var item in _duePayment.PaymentMethods)
            {
                // The "#0.00" format always shows at least one integer digit and two decimals,
                // with no thousands separator, so 5 prints as 5.00 and 0.5 as 0.50.
                DrawRow(item.Name, item.Amount.ToString("#0.00"));
            }

            _billPrinterExtension.DrawDivider();

            // These totals are printed exactly as stored in the model; nothing is recalculated
            // here.
            _billPrinterExtension.PrintString("TOTAL TENDERED : " + _duePayment.TenderedAmount.ToString("#0.00"));
            _billPrinterExtension.PrintString("DISCOUNT AMOUNT :  " + _duePayment.Discount.ToString("#0.00"));
            _billPrinterExtension.PrintString("RETURNED AMOUNT :  " + _duePayment.ReturnAmount.ToString("#0.00"));
            _billPrinterExtension.PrintString("TOTAL AMOUNT :  " + _duePayment.TotalAmount.ToString("#0.00"));


            _billPrinterExtension.DrawDivider();

            //USER Details 
            _billPrinterExtension.PrintString("USER ID : " + UserSettings.UserId.ToUpperInvariant());
            _billPrinterExtension.PrintString("USER NAME: " + UserSettings.UserName.ToUpperInvariant());
            // H gives a 24-hour hour, and tt still adds the AM/PM designator, so 2:05 in the
            // afternoon prints as 14:05 PM.
            _billPrinterExtension.PrintString("PRINTED ON : " + DateTime.Now.ToString("yyyy/MM/dd H:mm tt"));

            _billPrinterExtension.DrawDivider();
        }

        protected void DrawTableTitle()
        {
            int x = _billPrinterExtension.LeftMargin;
            // Both header cells use the same CurrentY, which keeps them on one line until Offset
            // is called.
            _billPrinterExtension.G.DrawString("Payment Method".ToUpperInvariant(), _billPrinterExtension.TextFont,
                _billPrinterExtension.DefaultBrush, new Rectangle(x, _billPrinterExtension.CurrentY, ParticularWidth, _billPrinterExtension.LineHeight));

            x = x + ParticularWidth;

            _billPrinterExtension.G.DrawString("Tendered Amount".ToUpperInvariant(), _billPrinterExtension.TextFont,
                 _billPrinterExtension.DefaultBrush, new Rectangle(x, _billPrinterExtension.CurrentY, ParticularWidth, _billPrinterExtension.LineHeight));

            x = x + ParticularWidth + 2;

            _billPrinterExtension.Offset(1);
        }
        /// <summary>
        /// Draws one payment method and its amount in the same two columns as the header. Text that
        /// does not fit a ParticularWidth by LineHeight rectangle is clipped by DrawString.
        /// </summary>
        protected void DrawRow(string methodName, string amount)
        {
            int x = _billPrinterExtension.LeftMargin;
            _billPrinterExtension.G.DrawString(methodName, _billPrinterExtension.TextFont,
                _billPrinterExtension.DefaultBrush, new Rectangle(x, _billPrinterExtension.CurrentY, ParticularWidth, _billPrinterExtension.LineHeight));

            x = x + ParticularWidth;

            // The amount is placed at the left of the second column, so it lines up with the
            // "TENDERED AMOUNT" heading rather than being right-aligned.
            _billPrinterExtension.G.DrawString(amount, _billPrinterExtension.TextFont,
                 _billPrinterExtension.DefaultBrush, new Rectangle(x, _billPrinterExtension.CurrentY, ParticularWidth, _billPrinterExtension.LineHeight));

            x = x + ParticularWidth + 2;

            _billPrinterExtension.Offset(1);
        }
        public void Dispose()
        {
            // The handler is detached before the document is disposed, so the disposed document
            // keeps no reference back to this slip.
            Doc.PrintPage -= PrintPage;
            Doc.Dispose();
        }
    }
}
