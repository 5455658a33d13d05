/*
 * Wraps the renderer's Barcode.Code text in a Code93Encoder, whose enumeration yields the bar
 * patterns.
 */
using System.Collections.Generic;
using Valrozo.Barcodes;

internal class Code93Barcode : BarPatternRenderer
{
    internal Code93Barcode(BarcodeObject data) : base(data)
    {
    }

    internal override IEnumerable<string> GetEncodedPatterns()
    {
        return new Code93Encoder(Barcode.Code);
    }
}
