using System.Drawing;
using System.IO;
using Valrozo.Barcodes;
using Valrozo.Barcodes.Reading;
using Xunit;

public class ReaderTests
{
    [Theory]
    [InlineData(BarcodeTypeEnum.EAN13, "590123412345", "590123412345", "7")]
    [InlineData(BarcodeTypeEnum.UPCA, "03600029145", "036000291452", "")]
    [InlineData(BarcodeTypeEnum.EAN8, "9638507", "9638507", "4")]
    [InlineData(BarcodeTypeEnum.UPCE, "0123456", "012345000065", "")]
    [InlineData(BarcodeTypeEnum.BooklandEAN, "978014300723", "978014300723", "4")]
    [InlineData(BarcodeTypeEnum.ISSN, "977123456700", "977123456700", "3")]
    [InlineData(BarcodeTypeEnum.ISMN, "979000000001", "979000000001", "8")]
    [InlineData(BarcodeTypeEnum.Code39Standard, "CODE39", "CODE39", "")]
    [InlineData(BarcodeTypeEnum.Code39Extended, "Code39 ext", "Code39 ext", "")]
    [InlineData(BarcodeTypeEnum.Code39Extended, "abc+Def", "abc+Def", "")]
    [InlineData(BarcodeTypeEnum.Code93Standard, "CODE93", "CODE93", "")]
    [InlineData(BarcodeTypeEnum.Code93Extended, "Code93e", "Code93e", "")]
    [InlineData(BarcodeTypeEnum.Code128, "Hello128", "Hello128", "")]
    [InlineData(BarcodeTypeEnum.EAN14, "0950110153000", "0109501101530003", "")]
    [InlineData(BarcodeTypeEnum.Codabar, "123456", "123456", "")]
    [InlineData(BarcodeTypeEnum.Code11, "123-45", "123-45", "5")]
    [InlineData(BarcodeTypeEnum.Code11, "1234567890", "1234567890", "19")]
    [InlineData(BarcodeTypeEnum.Interleaved2Of5, "12345670", "12345670", "")]
    [InlineData(BarcodeTypeEnum.ITF14, "1540014128876", "15400141288769", "")]
    [InlineData(BarcodeTypeEnum.Matrix2Of5, "123456", "123456", "")]
    [InlineData(BarcodeTypeEnum.Standard2Of5, "123456", "123456", "1")]
    [InlineData(BarcodeTypeEnum.MSI, "1234", "12344", "")]
    [InlineData(BarcodeTypeEnum.DataBar, "0950110153000", "00950110153007", "")]
    [InlineData(BarcodeTypeEnum.DataBarTruncated, "0950110153000", "00950110153007", "")]
    [InlineData(BarcodeTypeEnum.DataBarTruncated, "0412345678903", "00412345678903", "")]
    [InlineData(BarcodeTypeEnum.DataBarLimited, "0950110153000", "00950110153007", "")]
    [InlineData(BarcodeTypeEnum.DataBarLimited, "1501234567890", "01501234567899", "")]
    [InlineData(BarcodeTypeEnum.DataBarLimited, "0011223344556", "00011223344550", "")]
    [InlineData(BarcodeTypeEnum.Postnet, "12345", "12345", "")]
    [InlineData(BarcodeTypeEnum.Planet, "12345678901", "12345678901", "")]
    [InlineData(BarcodeTypeEnum.QRCode, "hello qr", "hello qr", "")]
    [InlineData(BarcodeTypeEnum.PDF417, "hello pdf417", "hello pdf417", "")]
    [InlineData(BarcodeTypeEnum.MacroPDF417, "hello pdf417", "hello pdf417", "")]
    [InlineData(BarcodeTypeEnum.DataMatrix, "hello datamatrix 2024", "hello datamatrix 2024", "")]
    [InlineData(BarcodeTypeEnum.DataMatrix, "Grüße", "Grüße", "")]
    public void FactoryReadersReadWhatTheWriterDraws(BarcodeTypeEnum type, string code, string expected, string checksum)
    {
        BarcodeObject barcode = Oracle.Make(type, code);
        if (type == BarcodeTypeEnum.QRCode || type == BarcodeTypeEnum.PDF417 || type == BarcodeTypeEnum.DataMatrix)
            barcode.BarcodeStyle.Dimension = new Dimension(1f, 1f);
        using (BarcodeImage image = new BarcodeImage(barcode))
        using (IBarcodeReader reader = BarcodeReaderFactory.Instance.CreateBarcodeReader(type, new Bitmap(image.Canvas)))
        {
            BarcodeObject[] found = reader.Read();
            Assert.Single(found);
            Assert.Equal(expected, found[0].Code);
            Assert.Equal(checksum, found[0].CheckSum ?? "");
        }
    }

    [Theory]
    [InlineData("A")]
    [InlineData("hello datamatrix 2024")]
    public void DataMatrixWithSpareSlotsIsReadByZXing(string code)
    {
        // Two or more spare data slots: the pads are 129 and its randomized followers (ISO/IEC 16022).
        BarcodeObject barcode = Oracle.Make(BarcodeTypeEnum.DataMatrix, code);
        barcode.BarcodeStyle.Dimension = new Dimension(1f, 1f);
        using (BarcodeImage image = new BarcodeImage(barcode))
        using (Bitmap bmp = new Bitmap(image.Canvas))
        {
            // The red evaluation lines (2 px) are painted over with the pixels above them.
            for (int y = 2; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                    if (Oracle.IsRed(bmp.GetPixel(x, y)))
                        bmp.SetPixel(x, y, bmp.GetPixel(x, y - 2));
            ZXing.BarcodeReader reader = new ZXing.BarcodeReader();
            reader.Options.PossibleFormats = new[] { ZXing.BarcodeFormat.DATA_MATRIX };
            ZXing.Result result = reader.Decode(bmp);
            Assert.Equal(code, result == null ? null : result.Text);
        }
    }

    [Theory]
    [InlineData(BarcodeTypeEnum.IntelligentMail, "01234567094987654321")]
    [InlineData(BarcodeTypeEnum.AustraliaPost, "5912345678")]
    public void FourStatePostalCodesReadBackAtPostalProportions(BarcodeTypeEnum type, string code)
    {
        BarcodeObject barcode = Oracle.Make(type, code);
        barcode.BarcodeStyle.Dimension = new Dimension(0.5f, 0.5f);
        barcode.BarcodeStyle.BarHeight = 4f;
        using (BarcodeImage image = new BarcodeImage(barcode))
        using (IBarcodeReader reader = BarcodeReaderFactory.Instance.CreateBarcodeReader(type, new Bitmap(image.Canvas)))
            Assert.StartsWith(code, Assert.Single(reader.Read()).Code);
    }

    [Fact]
    public void IntelligentMailScannedOneDegreeOffSquareIsRead()
    {
        BarcodeObject barcode = Oracle.Make(BarcodeTypeEnum.IntelligentMail, "01234567094987654321");
        barcode.BarcodeStyle.Dimension = new Dimension(0.5f, 0.5f);
        barcode.BarcodeStyle.BarHeight = 4f;
        using (BarcodeImage image = new BarcodeImage(barcode))
        using (Bitmap tilted = new Bitmap(image.Canvas.Width + 200, image.Canvas.Height + 200))
        {
            using (Graphics g = Graphics.FromImage(tilted))
            {
                g.Clear(Color.White);
                g.TranslateTransform(tilted.Width / 2f, tilted.Height / 2f);
                g.RotateTransform(1f);
                g.DrawImage(image.Canvas, -image.Canvas.Width / 2f, -image.Canvas.Height / 2f, image.Canvas.Width, image.Canvas.Height);
            }
            using (IBarcodeReader reader = BarcodeReaderFactory.Instance.CreateBarcodeReader(BarcodeTypeEnum.IntelligentMail, tilted))
                Assert.StartsWith("01234567094987654321", Assert.Single(reader.Read()).Code);
        }
    }

    [Fact]
    public void Matrix2Of5WithoutCheckDigitIsRead()
    {
        // "123456" with no check digit, as other makers draw it by default: start, six digits, stop
        // in 3-px modules ('1' a bar module); the library's writer always adds the check digit.
        string modules = "1101010110101101001011011001010101101101101101010011010110101";
        using (Bitmap bmp = new Bitmap(modules.Length * 3 + 60, 100))
        {
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                for (int i = 0; i < modules.Length; i++)
                    if (modules[i] == '1')
                        g.FillRectangle(Brushes.Black, 30 + 3 * i, 10, 3, 80);
            }
            using (Matrix2Of5BarcodeReader reader = new Matrix2Of5BarcodeReader(bmp))
                Assert.Equal("123456", Assert.Single(reader.Read()).Code);
        }
    }

    [Fact]
    public void ReaderClassesReadFilesAndStreamsAndRejectOtherTypes()
    {
        string file = Oracle.SavePng(Oracle.Make(BarcodeTypeEnum.EAN13, "590123412345"), "read");
        using (EAN13BarcodeReader reader = new EAN13BarcodeReader(file))
            Assert.Equal("590123412345", reader.Read()[0].Code);
        using (FileStream stream = File.OpenRead(file))
        using (Code128BarcodeReader reader = new Code128BarcodeReader(stream))
            Assert.Empty(reader.Read());
        Assert.Throws<UnsupportedBarcodeReadingException>(() => BarcodeReaderFactory.Instance.CreateBarcodeReader(BarcodeTypeEnum.PatchCode, file));
    }
}
