using System.Drawing;
using System.Drawing.Drawing2D;

namespace Crystal.ERP.Desktop.PrintUtils
{
  // Lays out a slip line by line on a page: the print classes set G in their PrintPage handler and its PageUnit,
  // then print from the top (CurrentY) down. Widths and positions are in the page's units.
  public class BillPrinterExtension
  {
    private Graphics _g;

    public Graphics G
    {
      get => _g;
      set
      {
        _g = value;
        CurrentY = 0;
      }
    }

    public Font TextFont { get; } = new Font("Arial", 8);

    public Font TitleFont { get; } = new Font("Arial", 9, FontStyle.Bold);

    public Font TitleFontUnderline { get; } = new Font("Arial", 10, FontStyle.Bold | FontStyle.Underline);

    public Brush DefaultBrush { get; } = Brushes.Black;

    public Brush TitleBrush { get; } = Brushes.Black;

    public int LeftMargin { get; } = 5;

    public int PrintableWidth { get; } = 190;

    // Height of a line of TextFont.
    public int LineHeight => (int)Math.Ceiling(TextFont.GetHeight(G));

    public int CurrentY { get; set; }

    // Lines taken by the last cell a print class measured with GetRowCount.
    public int PrintedRowCount { get; set; }

    public void Offset(int lines)
    {
      CurrentY += lines * LineHeight;
    }

    public void PrintString(string text)
    {
      G.DrawString(text, TextFont, DefaultBrush, LeftMargin, CurrentY);
      Offset(1);
    }

    public void PrintInMiddle(string text, Font font, Brush brush)
    {
      var width = G.MeasureString(text, font).Width;
      G.DrawString(text, font, brush, LeftMargin + Math.Max(0, (PrintableWidth - width) / 2), CurrentY);
      CurrentY += (int)Math.Ceiling(font.GetHeight(G));
    }

    public void DrawDivider()
    {
      using var pen = new Pen(Color.Black, 0) { DashStyle = DashStyle.Dash };
      var y = CurrentY + LineHeight / 2f;
      G.DrawLine(pen, LeftMargin, y, LeftMargin + PrintableWidth, y);
      Offset(1);
    }

    // Prints the text across the printable width, wrapped over as many lines as it needs.
    public void PrintAmountInWords(string text)
    {
      var rows = GetRowCount(text, PrintableWidth);
      G.DrawString(text, TextFont, DefaultBrush, new RectangleF(LeftMargin, CurrentY, PrintableWidth, rows * LineHeight));
      Offset(rows);
    }

    // Lines the text takes in TextFont when wrapped at the width.
    public int GetRowCount(string text, int width)
    {
      G.MeasureString(text, TextFont, new SizeF(width, LineHeight * 1000), StringFormat.GenericDefault, out _, out var lines);
      return Math.Max(1, lines);
    }

    // Characters of the font that fit on a line of the printable width, from the average width of the sample's characters.
    public int FindCharLimitPerLine(string sample, Font font)
    {
      var averageWidth = G.MeasureString(sample, font).Width / sample.Length;
      return (int)(PrintableWidth / averageWidth);
    }
  }
}
