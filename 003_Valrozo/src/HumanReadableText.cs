/*
 * Draws a four-state barcode: each string from an AustraliaPostEncoder is read character by
 * character, and each character adds one bar rectangle to the geometry, moving left to right by
 * one dimension width. After drawing, the area is measured and the encoder's display text is
 * stored, which TransformText then returns instead of the base transformation. DrawSymbol must
 * therefore run before TransformText for that text to appear.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using Valrozo.Barcodes;

internal class HumanReadableText : BarcodeRenderer
{
    private string _checksum = "";
    internal HumanReadableText(Valrozo.Barcodes.BarcodeObject obj) : base(obj)
    {
    }
    internal override string TransformText(string dataString)
    {
        // An empty stored text, as before any DrawSymbol call, falls back to the base
        // transformation.
        if (_checksum == string.Empty)
        {
            return base.TransformText(dataString);
        }
        return _checksum;
    }
    internal override BarcodeGeometry DrawSymbol(BarcodeGeometry graphics, BarcodeRenderer2 style)
    {
        string require_new_data = default(string);
        int i = default(int);
        char n = default(char);
        var location = new PointF();
        var width = style.GetDimensionWidth();
        var x_axis = location.X;
        var y_axis = location.Y;
        // With a bar height of 125, height is 43, so y_control is 43 and height_control is 82.
        var height = style.GetBarHeight() * 43f / 125f;
        var y_control = y_axis + height;
        var height_control = style.GetBarHeight() - height;
        var encoder = new AustraliaPostEncoder(Barcode);
        IEnumerator<string> bits_enumerator = encoder.GetEnumerator();
        try
        {
            while (bits_enumerator.MoveNext())
            {
                require_new_data = bits_enumerator.Current;
                i = 0;
                while (i < require_new_data.Length)
                {
                    n = require_new_data[i];
                    // With bar height 125: 'A' spans 0–82, 'D' spans 43–125, 'F' spans 0–125 and
                    // 'T' spans 43–86.
                    if (int.Equals(n, 'A'))
                    {
                        graphics.AddRectangle(new RectangleF(x_axis, location.Y, width, height_control));
                    }
                    else if (int.Equals(n, 'D'))
                    {
                        graphics.AddRectangle(new RectangleF(x_axis, y_control, width, height_control));
                    }
                    else if (int.Equals(n, 'F'))
                    {
                        graphics.AddRectangle(new RectangleF(x_axis, location.Y, width, (float)style.GetBarHeight()));
                    }
                    else if (int.Equals(n, 'T'))
                    {
                        graphics.AddRectangle(new RectangleF(x_axis, y_control, width, height));
                    }

                    // Any other character draws nothing but still takes up one bar position.
                    x_axis = x_axis + width;
                    i = i + 1;
                }
            }
        }
        finally
        {
            if (bits_enumerator != null)
            {
                bits_enumerator.Dispose();
            }
        }

        base.MeasureArea(graphics, style);
        _checksum = encoder.BuildDisplayText(Barcode.BarcodeStyle.DisplayChecksum);
        return graphics;
    }
}
