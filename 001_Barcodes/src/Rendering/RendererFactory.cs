using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Valrozo.Barcodes;

namespace Rendering
{
    /// <summary>
    /// Chooses the renderer that draws a barcode of the given type.
    /// </summary>
    internal static class RendererFactory
    {
        internal static BarcodeRenderer CreateRenderer(BarcodeType type, BarcodeObject barcode)
        {
            switch (type.Value)
            {
                case BarcodeTypeEnum.EAN13:
                case BarcodeTypeEnum.BooklandEAN:
                case BarcodeTypeEnum.ISSN:
                case BarcodeTypeEnum.ISMN:
                    return new Ean13Renderer(barcode);
                case BarcodeTypeEnum.UPCA:
                    return new Ean11Renderer(barcode);
                case BarcodeTypeEnum.EAN8:
                    return new ModulePatternRenderer(barcode, new Ean8Barcode(barcode.Code));
                case BarcodeTypeEnum.UPCE:
                    return new ModulePatternRenderer(barcode, new ZXing.OneD.UPCEWriter().encode(barcode.Code.Length == 6 ? "0" + barcode.Code : barcode.Code));
                case BarcodeTypeEnum.Supplement:
                    return new ModulePatternRenderer(barcode, LinearEncoders.Supplement(barcode.Code));
                case BarcodeTypeEnum.ITF14:
                    return new Itf14Renderer(barcode);
                case BarcodeTypeEnum.Interleaved2Of5:
                    return new Interleaved2Of5Renderer(barcode);
                case BarcodeTypeEnum.DeutschePostIdentcode:
                    return new Interleaved2Of5Renderer(LinearEncoders.WithCode(barcode, LinearEncoders.IdentcodeText(barcode.Code)));
                case BarcodeTypeEnum.Matrix2Of5:
                    return new Matrix2Of5Renderer(barcode);
                case BarcodeTypeEnum.Standard2Of5:
                case BarcodeTypeEnum.IATA2Of5:
                    return new ModulePatternRenderer(barcode, LinearEncoders.TwoOfFive(barcode.Code, type.Value == BarcodeTypeEnum.IATA2Of5));
                case BarcodeTypeEnum.Code39Standard:
                case BarcodeTypeEnum.Code39Extended:
                    return new ModulePatternRenderer(barcode, new ZXing.OneD.Code39Writer().encode(type.Value == BarcodeTypeEnum.Code39Standard ? LinearEncoders.Code39Text(barcode.Code) : barcode.Code));
                case BarcodeTypeEnum.PZN:
                    return new ModulePatternRenderer(barcode, new ZXing.OneD.Code39Writer().encode(LinearEncoders.PznText(barcode.Code)));
                case BarcodeTypeEnum.Code93Standard:
                    return new Code93Barcode(barcode);
                case BarcodeTypeEnum.Code93Extended:
                    return new ModulePatternRenderer(barcode, new ZXing.OneD.Code93Writer().encode(barcode.Code));
                case BarcodeTypeEnum.Code128:
                    return new ModulePatternRenderer(barcode, new ZXing.OneD.Code128Writer().encode(barcode.Code));
                case BarcodeTypeEnum.EAN128:
                case BarcodeTypeEnum.EAN14:
                case BarcodeTypeEnum.SSCC18:
                    return new ModulePatternRenderer(barcode, new ZXing.OneD.Code128Writer().encode(LinearEncoders.Gs1Text(barcode, type.Value)));
                case BarcodeTypeEnum.Codabar:
                    return new ModulePatternRenderer(barcode, new ZXing.OneD.CodaBarWriter().encode(LinearEncoders.CodabarText(barcode)));
                case BarcodeTypeEnum.MSI:
                    return new ModulePatternRenderer(barcode, new ZXing.OneD.MSIWriter().encode(LinearEncoders.MsiText(barcode)));
                case BarcodeTypeEnum.Code11:
                    return new ModulePatternRenderer(barcode, LinearEncoders.Code11(barcode));
                case BarcodeTypeEnum.PatchCode:
                    return new ModulePatternRenderer(barcode, LinearEncoders.Patch(barcode));
                case BarcodeTypeEnum.Postnet:
                case BarcodeTypeEnum.Planet:
                    return new Valrozo.Barcodes.Writing.WindowsForms.BarcodeRenderer(barcode);
                case BarcodeTypeEnum.IntelligentMail:
                case BarcodeTypeEnum.OneCode:
                case BarcodeTypeEnum.USPSMailLabel:
                    return new CaptionedBarRenderer(barcode);
                case BarcodeTypeEnum.AustraliaPost:
                    return new HumanReadableText(barcode);
                case BarcodeTypeEnum.DataBar:
                case BarcodeTypeEnum.DataBarTruncated:
                    return new DataBarRenderer(barcode);
                case BarcodeTypeEnum.DataBarLimited:
                    return new DataBarLimitedRenderer(barcode);
                case BarcodeTypeEnum.DataMatrix:
                    return new WrappedTextRenderer(barcode);
                case BarcodeTypeEnum.PDF417:
                case BarcodeTypeEnum.MacroPDF417:
                case BarcodeTypeEnum.QRCode:
                    return new BarcodeTextRenderer(barcode);
                default:
                    throw new BarcodeException("Barcode type " + type + " is not supported.");
            }
        }
    }
}
