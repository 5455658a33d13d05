/*
 * Converts a System.Drawing Pen into a Canvas stroke that keeps the pen width. Solid pens map
 * their color through RgbColor.FromColor. Linear-gradient pens have their brush converted to a
 * GradientBrush. Any other pen type throws ArgumentException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

internal class PenConverter : PenConverter2
{
    public PenConverter() { }
    public override object ConvertFromPen(ITypeDescriptorContext context, CultureInfo culture, Pen value)
    {
        if (value == null)
            throw new ArgumentNullException();

        Canvas stroke = null;
        PenType penType = value.PenType;
        switch(penType)
        {
            case PenType.SolidColor:
        {
        stroke = new Canvas(RgbColor.FromColor(value.Color), value.Width);
        break;
    }
            case PenType.LinearGradient:
            {
        NativeBrushConverter converter = new NativeBrushConverter();
        // The cast throws InvalidCastException if the converter returns anything other than a
        // GradientBrush.
        GradientBrush brush = (GradientBrush)converter.ConvertFrom(value.Brush);
        stroke = new Canvas(brush, value.Width);
        break;
    }
            default:
        throw new ArgumentException("Not supported PenType:" + value.PenType);
        }
        return stroke;
    }
}
