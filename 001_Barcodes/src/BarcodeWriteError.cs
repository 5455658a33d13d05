using System;
using System.Drawing;
using Valrozo.Barcodes;

/// <summary>
/// Image drawn in place of a barcode that cannot be written: the error message on the barcode's
/// background.
/// </summary>
internal sealed class BarcodeWriteError : IDisposable
{
    private readonly BarcodeObject barcode;
    private readonly Exception error;
    private Font font = new Font(FontFamily.GenericSansSerif, 8f);

    internal BarcodeWriteError(BarcodeObject barcode, Exception error)
    {
        this.barcode = barcode;
        this.error = error;
    }

    internal void Render(IPainter painter, Point p)
    {
        string text = error.Message;
        SizeF size;
        using (Bitmap bitmap = new Bitmap(1, 1))
        using (Graphics g = Graphics.FromImage(bitmap))
            size = g.MeasureString(text, font);
        RectangleF area = new RectangleF(0, 0, (float)Math.Ceiling(size.Width) + 4, (float)Math.Ceiling(size.Height) + 4);
        ITransform surface = painter.Surface;
        painter.OnEvent(new BarcodeRenderEventArgs(null, new MeasureInfo(area.Size, 96f, 96f)));
        object state = surface.Save();
        try
        {
            surface.TranslateTransform(p.X, p.Y);
            Color back = barcode != null ? barcode.BarcodeStyle.BackgroundColor : Color.White;
            Color fore = barcode != null ? barcode.BarcodeStyle.ForeColor : Color.Black;
            surface.FillRectangle(back.IsEmpty ? Color.White : back, area);
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                surface.DrawString(text, font, fore.IsEmpty ? Color.Black : fore, area, format);
            }
        }
        finally
        {
            surface.Restore(state);
        }
    }

    public void Dispose()
    {
        if (font != null)
        {
            font.Dispose();
            font = null;
        }
    }
}
