using System.Collections;
using System.Collections.Generic;
using Valrozo.Barcodes;
using ZXing;
using ZXing.Common;
using ZXing.PDF417.Internal;
using ZXing.QrCode.Internal;

/// <summary>
/// Modules of a two-dimensional symbol row by row: '1' dark, '0' light, '\n' ends a row. PDF417
/// (each row four modules tall) and QR Code are encoded by ZXing.Net with the barcode's options.
/// </summary>
internal class CharCollection : IEnumerable<char>
{
    private readonly BitMatrix matrix;

    internal CharCollection(BarcodeObject barcode)
    {
        BarcodeItemSchema schema = BarcodeItemSchema.Instance;
        BarcodeDefaults defaults = BarcodeDefaults.GetInstance();
        Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
        hints[EncodeHintType.MARGIN] = 0;
        BarcodeTypeEnum type = barcode.BarcodeType.Value;
        if (type == BarcodeTypeEnum.QRCode)
        {
            QRCodeErrorLevel level = (QRCodeErrorLevel)(barcode[schema.QRCodeErrorLevel] ?? defaults.GetQRCodeErrorLevel());
            hints[EncodeHintType.ERROR_CORRECTION] = new ErrorCorrectionLevel[] { ErrorCorrectionLevel.L, ErrorCorrectionLevel.M, ErrorCorrectionLevel.Q, ErrorCorrectionLevel.H }[(int)level];
            hints[EncodeHintType.CHARACTER_SET] = "UTF-8";
            matrix = new MultiFormatWriter().encode(barcode.Code, BarcodeFormat.QR_CODE, 0, 0, hints);
        }
        else if (type == BarcodeTypeEnum.PDF417 || type == BarcodeTypeEnum.MacroPDF417)
        {
            PDF417ErrorLevel level = (PDF417ErrorLevel)(barcode[schema.PDF417ErrorLevel] ?? defaults.GetPDF417ErrorLevel());
            hints[EncodeHintType.ERROR_CORRECTION] = (PDF417ErrorCorrectionLevel)(int)level;
            hints[EncodeHintType.PDF417_COMPACT] = (bool)(barcode[schema.PDF417Truncate] ?? defaults.GetTruncated());
            PDF417CompactionMode mode = (PDF417CompactionMode)(barcode[schema.PDF417CompactionMode] ?? defaults.GetPDF417CompactionMode());
            hints[EncodeHintType.PDF417_COMPACTION] = mode == PDF417CompactionMode.Text ? Compaction.TEXT
                : mode == PDF417CompactionMode.Numeric ? Compaction.NUMERIC : mode == PDF417CompactionMode.Binary ? Compaction.BYTE : Compaction.AUTO;
            int columns = (int)(barcode[schema.PDF417Columns] ?? defaults.GetColumnCount());
            int rows = (int)(barcode[schema.PDF417Rows] ?? defaults.GetRowCount());
            if (columns > 0 || rows > 0)
                hints[EncodeHintType.PDF417_DIMENSIONS] = new Dimensions(columns > 0 ? columns : 1, columns > 0 ? columns : 30, rows > 0 ? rows : 3, rows > 0 ? rows : 90);
            matrix = new MultiFormatWriter().encode(barcode.Code, BarcodeFormat.PDF_417, 0, 0, hints);
        }
        else
            throw new BarcodeException("No two-dimensional encoder for " + barcode.BarcodeType + ".");
    }

    public IEnumerator<char> GetEnumerator()
    {
        for (int y = 0; y < matrix.Height; y++)
        {
            for (int x = 0; x < matrix.Width; x++)
                yield return matrix[x, y] ? '1' : '0';
            yield return '\n';
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
