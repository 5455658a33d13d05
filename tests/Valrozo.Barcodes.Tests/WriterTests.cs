using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Valrozo.Barcodes;
using Xunit;

public class WriterTests
{
    [Theory]
    [InlineData(BarcodeTypeEnum.EAN13, "590123412345", "EAN-13:5901234123457")]
    [InlineData(BarcodeTypeEnum.UPCA, "03600029145", "EAN-13:0036000291452")]
    [InlineData(BarcodeTypeEnum.EAN8, "9638507", "EAN-8:96385074")]
    [InlineData(BarcodeTypeEnum.UPCE, "0123456", "EAN-13:0012345000065")]
    [InlineData(BarcodeTypeEnum.ITF14, "1540014128876", "I2/5:15400141288769")]
    [InlineData(BarcodeTypeEnum.Interleaved2Of5, "12345670", "I2/5:12345670")]
    [InlineData(BarcodeTypeEnum.DeutschePostIdentcode, "56310243031", "I2/5:563102430313")]
    [InlineData(BarcodeTypeEnum.Code39Standard, "CODE39", "CODE-39:CODE39")]
    [InlineData(BarcodeTypeEnum.PZN, "123456", "CODE-39:-1234562")]
    [InlineData(BarcodeTypeEnum.Code93Standard, "CODE93", "CODE-93:CODE93")]
    [InlineData(BarcodeTypeEnum.Code93Standard, "4Z", "CODE-93:4Z")]
    [InlineData(BarcodeTypeEnum.Code93Standard, "CODE93CODE93CODE93X", "CODE-93:CODE93CODE93CODE93X")]
    [InlineData(BarcodeTypeEnum.Code93Extended, "Code93e", "CODE-93:Code93e")]
    [InlineData(BarcodeTypeEnum.Code128, "Hello128", "CODE-128:Hello128")]
    [InlineData(BarcodeTypeEnum.EAN128, "(01)09501101530003", "CODE-128:0109501101530003")]
    [InlineData(BarcodeTypeEnum.SSCC18, "10614141000000001", "CODE-128:00106141410000000019")]
    [InlineData(BarcodeTypeEnum.Codabar, "123456", "Codabar:A123456A")]
    [InlineData(BarcodeTypeEnum.DataBar, "0950110153000", "DataBar:0100950110153007")]
    [InlineData(BarcodeTypeEnum.QRCode, "hello qr", "QR-Code:hello qr")]
    public void WrittenSymbolsScanWithZbar(BarcodeTypeEnum type, string code, string expected)
    {
        Assert.Equal(expected, Oracle.Zbar(Oracle.SavePng(Oracle.Make(type, code), type.ToString())));
    }

    [Fact]
    public void EverySymbologySavesInEveryFormat()
    {
        foreach (BarcodeTypeEnum type in Enum.GetValues(typeof(BarcodeTypeEnum)))
        {
            if (type == BarcodeTypeEnum.Unknown)
                continue;
            string code;
            switch (type)
            {
                case BarcodeTypeEnum.PatchCode: code = "T"; break;
                case BarcodeTypeEnum.Supplement: code = "12"; break;
                case BarcodeTypeEnum.AustraliaPost: code = "5912345678"; break;
                case BarcodeTypeEnum.DeutschePostIdentcode: code = "56310243031"; break;
                case BarcodeTypeEnum.IntelligentMail:
                case BarcodeTypeEnum.OneCode:
                case BarcodeTypeEnum.USPSMailLabel: code = "01234567094987654321"; break;
                default: code = "123456"; break;
            }
            BarcodeObject barcode = new BarcodeObject(code, type);
            using (Rendering.RendererFactory.CreateRenderer(barcode.BarcodeType, barcode)) { }
            using (BarcodeImage image = new BarcodeImage(barcode))
            {
                foreach (ImageFormat format in new[] { ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Bmp, ImageFormat.Gif })
                {
                    MemoryStream stream = new MemoryStream();
                    image.Save(stream, format);
                    stream.Position = 0;
                    using (Image read = Image.FromStream(stream))
                        Assert.True(read.Height > 30, type + " " + format);
                }
            }
        }
    }

    [Fact]
    public void UnlicensedSymbolCarriesTwoRedLines()
    {
        using (BarcodeImage image = new BarcodeImage(Oracle.Make(BarcodeTypeEnum.Code128, "Hello128")))
        {
            Bitmap bmp = image.Canvas;
            int x = 0;
            while (!Oracle.IsDark(bmp.GetPixel(x, bmp.Height / 2 + 5)) && !Oracle.IsRed(bmp.GetPixel(x, bmp.Height / 2 + 5)))
                x++;
            x++;
            int top = 0, bottom = bmp.Height - 1;
            while (!Oracle.IsDark(bmp.GetPixel(x, top)) && !Oracle.IsRed(bmp.GetPixel(x, top))) top++;
            while (!Oracle.IsDark(bmp.GetPixel(x, bottom)) && !Oracle.IsRed(bmp.GetPixel(x, bottom))) bottom--;
            int red = 0;
            for (int y = 0; y < bmp.Height; y++)
                if (Oracle.IsRed(bmp.GetPixel(x, y)))
                    red++;
            Assert.Equal(4, red);
            Assert.True(Oracle.IsRed(bmp.GetPixel(x, (top + bottom + 1) / 3)));
            Assert.True(Oracle.IsRed(bmp.GetPixel(x, (top + bottom + 1) * 2 / 3)));
        }
    }

    [Fact]
    public void LabelsWithoutAFontLeaveTheSymbolReadable()
    {
        BarcodeObject barcode = Oracle.Make(BarcodeTypeEnum.EAN13, "590123412345");
        barcode.BarcodeStyle.TopLabel = new Label("top", true, StringAlignment.Near, 1, Color.Black, null);
        barcode.BarcodeStyle.BottomLabel = new Label("bottom", true, StringAlignment.Near, 1, Color.Black, null);
        Assert.Equal("EAN-13:5901234123457", Oracle.Zbar(Oracle.SavePng(barcode, "nofont")));
    }

    [Theory]
    [InlineData(BarcodeTypeEnum.Postnet, "ABC")]
    [InlineData(BarcodeTypeEnum.Code39Standard, "lower~")]
    public void BadCodeDrawsTheErrorImage(BarcodeTypeEnum type, string code)
    {
        using (BarcodeImage image = new BarcodeImage(new BarcodeObject(code, type)))
        {
            Bitmap bmp = image.Canvas;
            Assert.True(bmp.Height < 30);
            bool text = false;
            for (int x = 0; x < bmp.Width && !text; x++)
                for (int y = 0; y < bmp.Height && !text; y++)
                    text = Oracle.IsDark(bmp.GetPixel(x, y));
            Assert.True(text);
        }
    }

    [Fact]
    public void WriterDrawsOnImageAndGraphicsAtThePoint()
    {
        foreach (bool useGraphics in new[] { false, true })
        {
            using (Bitmap bmp = new Bitmap(300, 100))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(Color.White);
                BarcodeObject barcode = new BarcodeObject("Hello128", BarcodeTypeEnum.Code128);
                barcode.BarcodeStyle.Margins = new Margins(0, 0, 0, 0);
                using (Graphics g = Graphics.FromImage(bmp))
                using (BarcodeWriter writer = useGraphics ? new BarcodeWriter(g) : new BarcodeWriter(bmp))
                    writer.Write(barcode, new Point(10, 10));
                int minX = int.MaxValue, minY = int.MaxValue;
                for (int x = 0; x < 300; x++)
                    for (int y = 0; y < 100; y++)
                        if (Oracle.IsDark(bmp.GetPixel(x, y)))
                        {
                            minX = Math.Min(minX, x);
                            minY = Math.Min(minY, y);
                        }
                Assert.Equal(10, minX);
                Assert.Equal(10, minY);
            }
        }
    }

    [Fact]
    public void WriterOverAFileOrStreamWritesTheBarcodeBack()
    {
        string file = Path.Combine(Path.GetTempPath(), "p001-target.png");
        using (Bitmap bmp = new Bitmap(1000, 400))
        {
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(Color.White);
            bmp.Save(file, ImageFormat.Png);
        }
        byte[] original = File.ReadAllBytes(file);
        BarcodeObject barcode = Oracle.Make(BarcodeTypeEnum.Code128, "Hello128");
        using (BarcodeWriter writer = new BarcodeWriter(file))
            writer.Write(barcode, new Point(10, 10));
        Assert.Equal("CODE-128:Hello128", Oracle.Zbar(file));
        using (MemoryStream stream = new MemoryStream())
        {
            stream.Write(original, 0, original.Length);
            stream.Position = 0;
            using (BarcodeWriter writer = new BarcodeWriter(stream))
                writer.Write(barcode, new Point(10, 10));
            File.WriteAllBytes(file, stream.ToArray());
        }
        Assert.Equal("CODE-128:Hello128", Oracle.Zbar(file));
        File.Delete(file);
    }

    [Fact] // a fourteen-digit code gives the same symbol on every pass of one encoder
    public void DataBarEncoderGivesTheSameSymbolOnEveryPass()
    {
        DataBarEncoder encoder = new DataBarEncoder(new BarcodeObject("10950110153000", BarcodeTypeEnum.DataBar));
        Assert.Equal(string.Concat(encoder), string.Concat(encoder));
    }
}
