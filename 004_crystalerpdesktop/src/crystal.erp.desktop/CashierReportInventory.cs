/*
 * Prints a cashier's shift-closing report for an inventory store shift, from the response model
 * passed to the constructor. The constructor connects a PrintDocument to PrintPage; Print checks
 * the printer name, then doc.Print raises PrintPage, which lays the report out top to bottom
 * through a BillPrinterExtension holding the Graphics and CurrentY. An invalid printer name raises
 * IncorrectPrinterException, so callers must be ready to catch it. The sales section splits totals
 * into cash, credit, card and voucher, followed by cash balances, hand-filled denomination blanks
 * and signature lines.
 */
using Crystal.Erp.Contracts.ApiModel.Inventory;
using Crystal.ERP.Desktop.Helpers;
using crystal.erp.desktop.Modules.Restaurant.Print;
using Crystal.ERP.Desktop.PrintUtils;
using System.Drawing;
using System.Drawing.Printing;

namespace Crystal.Erp.Desktop
{
	public class CashierReportInventory
	{
		/// <summary>
		/// Holds every value the report prints; assigned once and only read afterwards.
		/// </summary>
		private readonly InventoryShiftClosingResponseApiModel inventoryShiftClosingResponse;
		protected PrintDocument doc;
		private BillPrinterExtension billPrinterExtension;

		/// <summary>
		/// Column widths for PrintRow, measured in the page unit active on G (millimeters after
		/// PrintPage sets it).
		/// </summary>
		protected int particularWidth = 100;
		protected int qtyWidth = 20;
		protected int rateWidth = 40;
		protected int amtWidth = 50;

		#region Constructor

		/// <summary>
		/// Builds the PrintDocument once: StandardPrintController prints without a progress dialog,
		/// output goes to the printer rather than a file, and PrintPage is subscribed so doc.Print
		/// renders the report.
		/// </summary>
		public CashierReportInventory(InventoryShiftClosingResponseApiModel inventoryShiftClosingResponse)
		{
			this.inventoryShiftClosingResponse = inventoryShiftClosingResponse;
			billPrinterExtension = new BillPrinterExtension();
			doc = new PrintDocument();
			doc.PrinterSettings.PrintToFile = false;
			PrintController standardPrintController = new StandardPrintController();
			doc.PrintController = standardPrintController;
			doc.PrintPage += PrintPage;
		}

		#endregion Constructor

		/// <summary>
		/// Throws IncorrectPrinterException when PrinterHelper.IsPrinter rejects the name, so
		/// nothing is sent and the caller learns why; there is no separate no-print name check
		/// before it.
		/// </summary>
		public void Print(string printerName)
		{
			if (!PrinterHelper.IsPrinter(printerName))
			{
				throw new IncorrectPrinterException(printerName, "Printer is invalid");
			}

			doc.PrinterSettings.PrinterName = printerName;
			doc.Print();
		}

		/// <summary>
		/// Renders a single page, as e.HasMorePages stays false. Assigning G and switching it to
		/// millimeters has to come first, because every helper call below draws through G and
		/// measures in that unit.
		/// </summary>
		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			billPrinterExtension.G = e.Graphics;
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;

			billPrinterExtension.G.PageUnit = GraphicsUnit.Millimeter;
			billPrinterExtension.G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			billPrinterExtension.G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			billPrinterExtension.G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

			billPrinterExtension.PrintInMiddle($"{inventoryShiftClosingResponse.CompanyName ?? ""}", billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
			billPrinterExtension.PrintInMiddle($"{inventoryShiftClosingResponse.CompanyAddress}", billPrinterExtension.TitleFont, billPrinterExtension.TitleBrush);
			billPrinterExtension.Offset(1);
			billPrinterExtension.PrintInMiddle($"CASHIER'S SALES REPORT", billPrinterExtension.TitleFontUnderline, new SolidBrush(Color.Black));
			billPrinterExtension.Offset(1);
			billPrinterExtension.DrawDivider();
			billPrinterExtension.PrintString($"Name : {inventoryShiftClosingResponse.UserName}");
			billPrinterExtension.PrintString($"Date: {inventoryShiftClosingResponse.NepaliDate}");
			billPrinterExtension.PrintString($"Printed On : {inventoryShiftClosingResponse.PrintedOn}");
			billPrinterExtension.PrintString($"Shift From : {inventoryShiftClosingResponse.ShiftDuration}");
			billPrinterExtension.PrintString($"Location : {inventoryShiftClosingResponse.StoreName}");
			billPrinterExtension.PrintString($"Counter: {inventoryShiftClosingResponse.CounterNo}");
			billPrinterExtension.PrintString($"Total Units Sold :  {inventoryShiftClosingResponse.TotalSoldUnits}");
			billPrinterExtension.PrintString($"Total Transaction: {inventoryShiftClosingResponse.TotalTransactionCount}");
			billPrinterExtension.PrintString($"Average Sales Amount :   Rs.{inventoryShiftClosingResponse.AverageSalesAmount}");
			billPrinterExtension.DrawDivider();

			billPrinterExtension.PrintString("Sales Details:");
			billPrinterExtension.DrawDivider();
			// Each amount uses "#0.00", so 250 prints as 250.00 and 0.5 as 0.50; TotalSalesAmount
			// is printed as supplied, not summed from these lines.
			billPrinterExtension.PrintString($"Cash : {inventoryShiftClosingResponse.TotalCashTransactionAmount.ToString("#0.00")}");
			billPrinterExtension.PrintString($"Credit : {inventoryShiftClosingResponse.TotalCreditTransactionAmount.ToString("#0.00")}");
			billPrinterExtension.PrintString($"Card : {inventoryShiftClosingResponse.TotalCardTransactionAmount.ToString("#0.00")}");
			billPrinterExtension.PrintString($"Voucher : {inventoryShiftClosingResponse.TotalVoucherTransactionAmount.ToString("#0.00")}");
			billPrinterExtension.PrintString($"Total Sales : {inventoryShiftClosingResponse.TotalSalesAmount.ToString("#0.00")}");
			billPrinterExtension.DrawDivider();


			// TotalCashBalance, InitialCashBalance and FinalCashBalance are printed as supplied by
			// the response, with no arithmetic between them here.
			billPrinterExtension.PrintString($"Cash Balance : {inventoryShiftClosingResponse.TotalCashBalance.ToString("#0.00")}");
			billPrinterExtension.PrintString($"Initial Cash : {inventoryShiftClosingResponse.InitialCashBalance.ToString("#0.00")}");
			billPrinterExtension.PrintString($"Final Cash : {inventoryShiftClosingResponse.FinalCashBalance.ToString("#0.00")}");
			
			billPrinterExtension.DrawDivider();
			billPrinterExtension.PrintString("Denominations:");
			billPrinterExtension.DrawDivider();
			// Passes nine note values, largest first, so the blanks appear in that order on paper.
			PrintDenominations([1000,500, 100, 50, 20, 10, 5, 2, 1]);
			billPrinterExtension.Offset(1);
			billPrinterExtension.PrintString($"Total Rs. _________");

			billPrinterExtension.Offset(1);
			billPrinterExtension.PrintString($"Signature. ________ verified By:");
			billPrinterExtension.PrintString($"           Name:");
			billPrinterExtension.PrintString($"           Signature:");

			billPrinterExtension.DrawDivider();
		}
		/// <summary>
		/// Writes one "Rs. value x ______ =" line per entry in array order; the count and the
		/// figures come entirely from the caller.
		/// </summary>
		private void PrintDenominations(int[] amounts)
		{
			for (int i = 0; i < amounts.Length; i++)
			{
				billPrinterExtension.PrintString($"  Rs. {amounts[i]} x ______ =");
			}
		}

		/// <summary>
		/// Draws one four-column row at CurrentY with columns at LeftMargin, +100, +122 and +164
		/// (the rate and amount steps include a 2-unit gap). Each cell's height is LineHeight times
		/// the wrapped row count of its text, and the largest count among particular, rate and
		/// amount is passed to Offset to move below the row.
		/// </summary>
		protected void PrintRow(string p, decimal q, decimal r, decimal a)
		{
			var maxrows = 1;
			//Print Particular
			int XPosR0 = billPrinterExtension.LeftMargin;
			RectangleF r0 = new(XPosR0, billPrinterExtension.CurrentY, particularWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount);
			// The rectangle above used the previous PrintedRowCount for its height; this count for
			// the particular text replaces it before the rectangle is drawn.
			billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(p.ToString(), particularWidth);
			r0.Height = billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount;
			billPrinterExtension.G.DrawString(p, billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, r0);
			maxrows = billPrinterExtension.PrintedRowCount;

			//Print Qty
			billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount($"{q.ToString("#0")}", qtyWidth);
			XPosR0 = XPosR0 + particularWidth;
			var r1 = new RectangleF(XPosR0, billPrinterExtension.CurrentY, qtyWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount);
			billPrinterExtension.G.DrawString(string.Format("{0}", q.ToString("#0")), billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, r1);

			//Print Rate
			billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount($"{r.ToString("#0.00")}", rateWidth);
			XPosR0 = XPosR0 + qtyWidth + 2;

			if (maxrows < billPrinterExtension.PrintedRowCount)
				maxrows = billPrinterExtension.PrintedRowCount;

			var r2 = new RectangleF(XPosR0, billPrinterExtension.CurrentY, rateWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount);
			billPrinterExtension.G.DrawString(string.Format("{0:0.00}", r), billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, r2);

			billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount($"{a.ToString("#0.00")}", amtWidth);
			if (maxrows < billPrinterExtension.PrintedRowCount)
				maxrows = billPrinterExtension.PrintedRowCount;

			//Print Amount
			XPosR0 = XPosR0 + rateWidth + 2;
			var r3 = new RectangleF(XPosR0, billPrinterExtension.CurrentY, amtWidth, billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount);
			billPrinterExtension.G.DrawString(string.Format("{0:0.00}", a), billPrinterExtension.TextFont, billPrinterExtension.TitleBrush, r3);

			billPrinterExtension.Offset(maxrows);
		}
	}
}
