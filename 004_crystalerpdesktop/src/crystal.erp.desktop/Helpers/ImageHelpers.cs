/*
 * System.Drawing image tools: stretching or fitting an image to a size, drawing a white inner
 * border, and turning a Bitmap into a frozen WPF ImageSource. The resize methods return a new
 * Bitmap, keep the source resolution, and leave the source image untouched.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Crystal.ERP.Desktop.Helpers
{
  public static class ImageHelpers
  {
    // The image stretched to the given size.
    public static Bitmap ResizeImage(Image image, int width, int height)
    {
      // Proportions are not kept: a 200x100 image resized to 100x100 is squeezed horizontally.
      var result = new Bitmap(width, height);
      result.SetResolution(image.HorizontalResolution, image.VerticalResolution);
      using var graphics = Graphics.FromImage(result);
      graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
      graphics.SmoothingMode = SmoothingMode.HighQuality;
      graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
      graphics.DrawImage(image, 0, 0, width, height);
      return result;
    }

    // The image scaled to fit the given size, keeping its proportions, centred on a white background.
    public static Bitmap FixedSize(Image image, int width, int height)
    {
      // The smaller ratio makes the whole image fit: 400x200 into 100x100 gives min(0.25, 0.5) =
      // 0.25, so 100x50.
      var scale = Math.Min((float)width / image.Width, (float)height / image.Height);
      var scaledWidth = (int)(image.Width * scale);
      var scaledHeight = (int)(image.Height * scale);

      var result = new Bitmap(width, height);
      result.SetResolution(image.HorizontalResolution, image.VerticalResolution);
      using var graphics = Graphics.FromImage(result);
      graphics.Clear(System.Drawing.Color.White);
      graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
      // Centres the scaled image: 100x50 in 100x100 is drawn at (0, 25), and the rest stays white.
      graphics.DrawImage(image, (width - scaledWidth) / 2, (height - scaledHeight) / 2, scaledWidth, scaledHeight);
      return result;
    }

    // Draws a white border of the given thickness inside the edges of the bitmap.
    public static void DrawBitmapWithBorder(Bitmap bitmap, int borderSize)
    {
      using var graphics = Graphics.FromImage(bitmap);
      // Inset alignment keeps the full stroke inside the edges instead of half of it falling
      // outside the bitmap.
      using var pen = new System.Drawing.Pen(System.Drawing.Color.White, borderSize) { Alignment = PenAlignment.Inset };
      graphics.DrawRectangle(pen, 0, 0, bitmap.Width, bitmap.Height);
    }

    public static ImageSource BitmapToImageSource(Bitmap bitmap)
    {
      using var memory = new MemoryStream();
      bitmap.Save(memory, ImageFormat.Png);
      memory.Position = 0;
      var image = new BitmapImage();
      image.BeginInit();
      // OnLoad reads the whole stream during EndInit, so the stream can be disposed when the
      // method returns.
      image.CacheOption = BitmapCacheOption.OnLoad;
      image.StreamSource = memory;
      image.EndInit();
      // Frozen, so the image can be used from any thread.
      image.Freeze();
      return image;
    }
  }
}
