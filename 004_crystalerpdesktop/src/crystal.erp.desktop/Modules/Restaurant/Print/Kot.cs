/*
 * Prints a kitchen order ticket for a table order on the printer set up for the order's restaurant
 * section and the table's area. Print picks the one matching PrinterSetting and returns quietly
 * when it names the no-print sentinel. Otherwise it checks the name and calls doc.Print, which
 * raises PrintPage. PrintPage writes a header and then groups the order items by course and by
 * order-item id. It prints each course with PrintMenuCourseHeader and each item with
 * PrintMenuItemAndQuantityWithRemarks, then adds a footer with user names and the print time. All
 * drawing goes through one BillPrinterExtension, whose Graphics is set per page and whose CurrentY
 * each helper moves down.
 */
using System.Drawing;
using System.Drawing.Printing;
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Table;
using Crystal.ERP.Desktop.Helpers;
using Crystal.ERP.Desktop.PrintUtils;
using crystal.erp.desktop.Modules.Restaurant.Models;

namespace crystal.erp.desktop.Modules.Restaurant.Print;

public class Kot
{
    /// <summary>
    /// Shared drawing state: G is assigned in PrintPage, and every helper reads and advances its
    /// CurrentY, so helpers must run inside a page event.
    /// </summary>
    private readonly BillPrinterExtension billPrinterExtension;
    protected PrintDocument doc;

    /// <summary>
    /// Column widths in millimetres used by DrawTableTitle and PrintRow; the item lines in
    /// PrintPage use fixed 150 and 50 widths instead.
    /// </summary>
    protected int amtWidth = 50;
    protected int particularWidth = 100;
    protected int qtyWidth = 20;
    protected int rateWidth = 40;

    /// <summary>
    /// departmentId is stored as RestaurantSectionId and compared against BusinessSectionId when
    /// choosing a printer. cafeTable supplies the table and branch names, and tableArea supplies
    /// the area id and area name.
    /// </summary>
    public Kot(
        List<TableOrderItemResponseApiModel> tableOrderItems,
        long tableOrderId,
        RestaurantTableResponseApiModel tableArea,
        CompanyResponseApiModel company,
        RestaurantTable cafeTable,
        List<PrinterSetting> printerSettings,
        long departmentId,
        long batchNo,
        bool isOrderItemCanceled = false
    )
    {
        this.tableOrderItems = tableOrderItems;
        this.tableOrderId = tableOrderId;
        this.company = company;
        this.RestaurantTable = cafeTable;
        this.printerSettings = printerSettings;
        this.RestaurantSectionId = departmentId;
        this.isOrderItemCanceled = isOrderItemCanceled;
        this.batchNo = batchNo;
        this.TableWithAreaInfo = tableArea;
        this.billPrinterExtension = new BillPrinterExtension();
        doc = new PrintDocument();
        doc.PrinterSettings.PrintToFile = false;
        PrintController controller = new StandardPrintController();
        doc.PrintController = controller;
        doc.PrintPage += new PrintPageEventHandler(this.PrintPage);
    }

    public List<TableOrderItemResponseApiModel> tableOrderItems { get; }

    public CompanyResponseApiModel company { get; }

    public RestaurantTable RestaurantTable { get; }

    public List<PrinterSetting> printerSettings { get; }
    public long RestaurantSectionId { get; }
    public RestaurantTableResponseApiModel TableWithAreaInfo { get; }
    /// <summary>
    /// Becomes true only after doc.Print returns; a validation throw or the no-print sentinel
    /// leaves it false.
    /// </summary>
    public bool isPrinted { get; protected set; }
    public bool isOrderItemCanceled { get; }
    public long tableOrderId { get; }
    public long batchNo { get; }

    public void Print()
    {
        // A setting must match both the section and the table's area. SingleOrDefault gives null
        // when none match and throws InvalidOperationException when more than one does.
        var printerSetting = this.printerSettings
            .Where(a => a.RestaurantSection.BusinessSectionId == this.RestaurantSectionId)
            .Where(a => a.Area.RestaurantAreaId == this.TableWithAreaInfo.RestaurantAreaId)
            .SingleOrDefault();
        
        if (printerSetting is null)
        {
            throw new NoMatchingPrintersFoundException(this.RestaurantSectionId,this.TableWithAreaInfo.RestaurantAreaId,  "No matching printer is found.");
        }

        // The sentinel name means this section and area are configured not to print, so the method
        // ends without error and without marking the ticket printed.
        if (printerSetting.PrinterName == PrinterHelper.NoPrint)
        {
            return;
        }
        
        // Unknown printer names are rejected before PrinterName is assigned.
        if (!PrinterHelper.IsValidPrinter(printerSetting.PrinterName))
        {
            throw new IncorrectPrinterException(printerSetting.PrinterName, "Printer is invalid");
        }
        doc.PrinterSettings.PrinterName = printerSetting.PrinterName;
        doc.Print();
        this.isPrinted = true;
    }
    
    private void PrintPage(object sender, PrintPageEventArgs e)
    {
        billPrinterExtension.G = e.Graphics;
        e.Graphics.PageUnit = GraphicsUnit.Millimeter;
        billPrinterExtension.G.PageUnit = GraphicsUnit.Millimeter;
        billPrinterExtension.G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        billPrinterExtension.G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
        billPrinterExtension.G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

        //Title
        billPrinterExtension.Offset(1);
        // Company details print only when the setting parses as the boolean true; null or any
        // non-boolean text fails TryParse and hides them.
        if (
            bool.TryParse(
                this.company.ShowCompanyInfoInBillReceipt,
                out var showCompanyInfoInBillReceipt
            )
            && showCompanyInfoInBillReceipt
        )
        {
            billPrinterExtension.PrintInMiddle(this.company.Name ?? "", billPrinterExtension.TitleFont,
                billPrinterExtension.DefaultBrush);
            billPrinterExtension.PrintInMiddle(this.company.Address, billPrinterExtension.TitleFont,
                billPrinterExtension.DefaultBrush);
        }
        // Finds the same section-and-area setting again, this time to read the section's title for
        // the heading.
        var printerSetting = printerSettings.SingleOrDefault(a =>
            a.RestaurantSection.BusinessSectionId == RestaurantSectionId
            &&
            TableWithAreaInfo.RestaurantAreaId == a.Area.RestaurantAreaId
        );
        var orderItemStatus = string.Empty;
        if (isOrderItemCanceled)
        {
            orderItemStatus = "[ CANCELLED ]";
        }
        // A blank section title falls back to "KOT / BOT". A cancelled ticket reads, for example,
        // "KOT / BOT [ CANCELLED ]".
        billPrinterExtension.PrintInMiddle($"{(string.IsNullOrWhiteSpace(printerSetting.RestaurantSection.Title) ? "KOT / BOT" : printerSetting.RestaurantSection.Title)} {orderItemStatus}", billPrinterExtension.TitleFontUnderline, Brushes.Black);
        billPrinterExtension.Offset(1);
        // The order id and batch number identify which round of the order this ticket belongs to.
        billPrinterExtension.PrintString(
            $"ORDER NO: {tableOrderId}  KOT NO: {batchNo}");
        billPrinterExtension.PrintString($"TABLE:  {this.RestaurantTable.Name}");
        billPrinterExtension.PrintString($"BRANCH: {this.RestaurantTable.BranchName}");
        billPrinterExtension.PrintString($"Area: {this.TableWithAreaInfo.AreaName}");
        billPrinterExtension.DrawDivider();
        // Items are sorted by course position before grouping, so courses print in position order.
        // Within a course, rows sharing an OrderItemGuid merge into one line: two rows of 1 and 2
        // print a quantity of 3, using the first row's name, remarks and complimentary flag.
        var groupedItems = tableOrderItems
            .OrderBy(item => item.MenuItemCoursePosition!.Value)
            .GroupBy(item => item.MenuItemCourseName)
            .Select(item => new
            {
                MenuCourseName = item.Key,
                MenuItems = item.GroupBy(menuItem => menuItem.OrderItemGuid)
                    .Select(menuItem => new
                    {
                        MenuItemName = menuItem.First().MenuItemName +
                                       (menuItem.First().IsComplementary ? "(Comp)" : string.Empty),
                        Remarks = menuItem.First().Remarks,
                        Quantity = menuItem.Sum(x => x.Quantity)
                    })
                    .ToList()
            })
            .ToList();
        groupedItems.ForEach(menuCourse =>
        {
            PrintMenuCourseHeader(menuCourse.MenuCourseName);
            menuCourse.MenuItems.ForEach(menuItem =>
            {
                PrintMenuItemAndQuantityWithRemarks(menuItem.MenuItemName, menuItem.Quantity, menuItem.Remarks);
            });
        });
        billPrinterExtension.DrawDivider();
        if(this.isOrderItemCanceled)
        {
            // First requires tableOrderItems to be non-empty; the user names come from the first
            // item only.
            billPrinterExtension.PrintString($"Taken By: {tableOrderItems.First().EnteredByUserName}");
            billPrinterExtension.PrintString($"Cancelled By: {tableOrderItems.First().CancelledByUserName}");
        }
        else
        {
            billPrinterExtension.PrintString($"Taken By: {tableOrderItems.First().TakenByUserName}");
        }

        // Uses local time; the "t" specifier adds the first letter of the AM/PM designator after
        // the 12-hour time.
        billPrinterExtension.PrintString($"PRINTED ON: {DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss t")}");
        billPrinterExtension.DrawDivider();
    }

    /// <summary>
    /// Draws the ITEM and QTY headings on one line at CurrentY, placed in the same columns PrintRow
    /// uses, then offsets one line.
    /// </summary>
    protected void DrawTableTitle()
    {
        int x = this.billPrinterExtension.LeftMargin;

        billPrinterExtension.G.DrawString(
                 "ITEM",
                 billPrinterExtension.TextFont,
                 billPrinterExtension.DefaultBrush,
                 new Rectangle(x, billPrinterExtension.CurrentY, particularWidth, billPrinterExtension.LineHeight)
                 );

        billPrinterExtension.G.DrawString(
             "QTY",
             billPrinterExtension.TextFont,
             billPrinterExtension.DefaultBrush,
             new Rectangle(x + particularWidth, billPrinterExtension.CurrentY, qtyWidth, billPrinterExtension.LineHeight)
             );
        x += this.particularWidth + this.qtyWidth + 2;

        billPrinterExtension.Offset(1);
    }
    /// <summary>
    /// Draws the item name indented 5 mm in a 150 mm box and the quantity at a fixed x of 153 mm,
    /// both on the same line. The remarks, when present, go on the next line.
    /// </summary>
    private void PrintMenuItemAndQuantityWithRemarks(string item,decimal qty,string? remarks = null)
    {
        var rectItem = new RectangleF
        {
            Location = new Point(billPrinterExtension.LeftMargin + 5, billPrinterExtension.CurrentY),
        };
        
        // MeasureString gives the wrapped height in millimetres, and the cast truncates it: 4.7
        // becomes 4.
        var heightItem = (int)billPrinterExtension.G.MeasureString(item, billPrinterExtension.TextFont,150, StringFormat.GenericTypographic).Height;
        rectItem.Size = new Size(150,heightItem);
        
        billPrinterExtension.G.DrawString(item,billPrinterExtension.TextFont,Brushes.Black,rectItem);
        
        // The quantity column starts at an absolute 153 mm, not relative to LeftMargin.
        var rectQty = new RectangleF
        {
            Location = new Point(153, billPrinterExtension.CurrentY),
        };
        var heightQty = (int)billPrinterExtension.G.MeasureString(qty.ToString(), billPrinterExtension.TextFont,50, StringFormat.GenericTypographic).Height;
        rectQty.Size = new Size(50,heightQty);
        
        billPrinterExtension.G.DrawString(qty.ToString(),billPrinterExtension.TextFont,Brushes.Black,rectQty);
        // Only the item's height moves CurrentY; the quantity's height is measured but not used
        // for spacing. When remarks follow, an extra 5 mm gap is added.
        if (remarks is null)
        {
            billPrinterExtension.CurrentY += heightItem;
        }
        else
        { 
            billPrinterExtension.CurrentY += heightItem + 5;
        }
        
        // Only null skips the remarks, so an empty string still prints as "()".
        if (remarks is not null)
        {
            var rectRemarks = new RectangleF
            {
                Location = new Point(billPrinterExtension.LeftMargin + 5 + 5, billPrinterExtension.CurrentY),
            };
            
            // Remarks are wrapped in parentheses and indented a further 5 mm, for example "(no
            // onion)", followed by a 5 mm gap.
            var heightRemarks = (int)billPrinterExtension.G.MeasureString("("+remarks+")", billPrinterExtension.TextFont,150, StringFormat.GenericTypographic).Height;
            rectRemarks.Size = new Size(150,heightRemarks);
            
            billPrinterExtension.G.DrawString("("+remarks+")",billPrinterExtension.TextFont,Brushes.Black,rectRemarks);
            
            billPrinterExtension.CurrentY += heightRemarks + 5;
        }
    }
    
    /// <summary>
    /// Prints a course name flush at LeftMargin, wrapped to 150 mm, and moves CurrentY down by its
    /// measured height.
    /// </summary>
    private void PrintMenuCourseHeader(string menuCourseHeader)
    {
        var rectMenuCourseName = new RectangleF
        {
            Location = new Point(billPrinterExtension.LeftMargin, billPrinterExtension.CurrentY),
        };
        var heightMenuCourseName = (int)billPrinterExtension.G.MeasureString(menuCourseHeader, billPrinterExtension.TextFont,150, StringFormat.GenericTypographic).Height;
        rectMenuCourseName.Size = new Size(150,heightMenuCourseName);
        
        billPrinterExtension.G.DrawString(menuCourseHeader,billPrinterExtension.TextFont,Brushes.Black,rectMenuCourseName);
        billPrinterExtension.CurrentY += heightMenuCourseName;
    }

    /// <summary>
    /// Draws the item with three leading spaces in a 150 mm box and the remarks from the same
    /// starting point. It then moves down by the remarks' height and draws the quantity at x+150 on
    /// the new line.
    /// </summary>
    protected void PrintRow(string item, decimal quantity, string remarks)
    {
        var x = billPrinterExtension.LeftMargin;

        var itemWidthInBill = 150;
        
        billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount(item, itemWidthInBill);
        billPrinterExtension.G.DrawString(
            $"   {item}",
            billPrinterExtension.TextFont,
            billPrinterExtension.DefaultBrush,
            new Rectangle(x, billPrinterExtension.CurrentY, itemWidthInBill,
                billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount)
        );

        var rectangle = new RectangleF
        {
            Location = new Point(x, billPrinterExtension.CurrentY),
        };
        var height = (int)billPrinterExtension.G.MeasureString(remarks, billPrinterExtension.TextFont,itemWidthInBill, StringFormat.GenericTypographic).Height;
        rectangle.Size = new Size(itemWidthInBill,height);
        
        billPrinterExtension.G.DrawString(remarks,billPrinterExtension.TextFont,Brushes.Black,rectangle);
        billPrinterExtension.CurrentY += height;
        
        // Keeps the item's row count before PrintedRowCount is overwritten for the quantity
        // column.
        var pastHeight = billPrinterExtension.PrintedRowCount;
        
        billPrinterExtension.PrintedRowCount = billPrinterExtension.GetRowCount($"{quantity.ToString("#0")}", qtyWidth);
        x += itemWidthInBill;
        
        billPrinterExtension.G.DrawString(
            $"{quantity.ToString("#0")}",
            billPrinterExtension.TextFont,
            billPrinterExtension.DefaultBrush,
            new Rectangle(x, billPrinterExtension.CurrentY, qtyWidth,
                billPrinterExtension.LineHeight * billPrinterExtension.PrintedRowCount)
        );

        // The final advance uses the item's row count, on top of the remarks' height already added
        // to CurrentY.
        billPrinterExtension.Offset(pastHeight);
    }
}
