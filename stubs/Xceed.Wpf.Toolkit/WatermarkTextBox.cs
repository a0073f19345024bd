// Small stand-in for the Extended WPF Toolkit package (Xceed.Wpf.Toolkit), written for this project:
// only WatermarkTextBox, a TextBox that shows its Watermark while it is empty.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit;

public class WatermarkTextBox : TextBox
{
    public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register(nameof(Watermark), typeof(object),
        typeof(WatermarkTextBox), new PropertyMetadata(null, (d, _) => ((WatermarkTextBox)d)._adorner.InvalidateVisual()));

    private readonly WatermarkAdorner _adorner;
    private AdornerLayer _layer;

    public WatermarkTextBox()
    {
        _adorner = new WatermarkAdorner(this);
        Loaded += (_, _) => { _layer?.Remove(_adorner); _layer = AdornerLayer.GetAdornerLayer(this); _layer?.Add(_adorner); };
        Unloaded += (_, _) => { _layer?.Remove(_adorner); _layer = null; };
    }

    public object Watermark
    {
        get => GetValue(WatermarkProperty);
        set => SetValue(WatermarkProperty, value);
    }

    protected override void OnTextChanged(TextChangedEventArgs e)
    {
        base.OnTextChanged(e);
        _adorner.InvalidateVisual();
    }

    private sealed class WatermarkAdorner : Adorner
    {
        private readonly WatermarkTextBox box;

        public WatermarkAdorner(WatermarkTextBox box) : base(box)
        {
            this.box = box;
            IsHitTestVisible = false;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The watermark shows whenever the text is empty, focused or not, as gray text from
            // ToString. The toolkit's control hides it on focus unless KeepWatermarkOnGotFocus is
            // set, and renders it through WatermarkTemplate.
            if (!string.IsNullOrEmpty(box.Text) || box.Watermark == null) return;
            var text = new FormattedText(box.Watermark.ToString(), CultureInfo.CurrentUICulture, box.FlowDirection,
                new Typeface(box.FontFamily, box.FontStyle, box.FontWeight, box.FontStretch), box.FontSize, Brushes.Gray,
                VisualTreeHelper.GetDpi(this).PixelsPerDip);
            drawingContext.DrawText(text, new Point(box.BorderThickness.Left + box.Padding.Left + 2,
                Math.Max(0, (box.ActualHeight - text.Height) / 2)));
        }
    }
}
