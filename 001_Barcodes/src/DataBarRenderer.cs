/*
 * For the DataBar type, raises the style's bar height to at least 33 times the module X dimension,
 * changing the barcode object's style. It then rebuilds Layout so the layout sees that height.
 */
using System;
using System.Collections.Generic;
using Valrozo.Barcodes;

internal class DataBarRenderer : BarPatternRenderer
{
    internal DataBarRenderer(BarcodeObject obj)
        : base(obj)
    {
        if (obj.BarcodeType.Equals(BarcodeType.DataBar))
        {
            if (obj.BarcodeStyle.BarHeight < obj.BarcodeStyle.Dimension.X * 33f)
            {
                obj.BarcodeStyle.BarHeight = obj.BarcodeStyle.Dimension.X * 33f;
            }
        }
        this.Layout = new BarcodeRenderer2(obj);
    }

    internal override string TransformText(string code)
    {
        return this.Segments.Pattern;
    }

    /// <summary>
    /// Segments is set here during Prepare, before Render draws the text from its Pattern.
    /// </summary>
    internal override IEnumerable<string> GetEncodedPatterns()
    {
        DataBarEncoder e = new DataBarEncoder(this.Barcode);
        this.Segments = e;
        return (DataBarEncoder)e;
    }
    
    protected internal DataBarEncoder Segments;
}
