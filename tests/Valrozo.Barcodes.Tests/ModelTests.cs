using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using Valrozo.Barcodes;
using Xunit;
using Label = Valrozo.Barcodes.Label;
using Thread = System.Threading.Thread;

public class ModelTests
{
    [Fact]
    public void BarcodeTypeParsesNamesAndListsKnownTypes()
    {
        Assert.Equal(BarcodeTypeEnum.QRCode, BarcodeType.Parse("  qr code ").Value);
        Assert.Equal(BarcodeTypeEnum.Unknown, BarcodeType.FromString("code 39").Value);
        Assert.Equal(BarcodeTypeEnum.DataBarTruncated, BarcodeType.Parse(BarcodeType.DataBarTruncated.ToString(), false).Value);
        Assert.Throws<ArgumentException>(() => new BarcodeType("no such type"));
        string[] names = BarcodeType.GetKnownBarcodeTypeNames();
        Assert.DoesNotContain("Unknown", names);
        Assert.DoesNotContain("Supplement", names);
        Assert.Contains("EAN13", names);
        string[] sorted = (string[])names.Clone();
        Array.Sort(sorted);
        Assert.Equal(sorted, names);
    }

    [Fact]
    public void SymbologyClassesFixTheirTypeAndReadDefaults()
    {
        Code128Barcode code128 = new Code128Barcode("ABC");
        code128.BarcodeType = BarcodeType.QRCode;
        Assert.Equal(BarcodeType.Code128, code128.BarcodeType);
        Assert.Equal(BarcodeDefaults.GetInstance().GetCharacterSet(), code128.CharacterSet);
        code128.CharacterSet = Code128CharacterSet.C;
        Assert.Equal(Code128CharacterSet.C, code128[BarcodeItemSchema.Instance.Code128CodeSet]);
        Assert.Equal(BarcodeType.EAN13, new Valrozo.Barcodes.Writing.WindowsForms.EAN13Barcode("590123412345", "12").BarcodeType);
        Assert.Equal(BarcodeDefaults.GetInstance().GetBarHeight(), new BarcodeStyle().BarHeight);
    }

    [Fact]
    public void CopyKeepsPrintablePropertiesOnly()
    {
        AustraliaPostBarcode source = new AustraliaPostBarcode("5912345678");
        source.SetCustomerInformationField("123");
        source.AutoCheckSum = false;
        BarcodeObject copy = new BarcodeObject(source);
        Assert.Equal("5912345678", copy.Code);
        Assert.False(copy.AutoCheckSum);
        Assert.False(copy.Contains(BarcodeItemSchema.Instance.AustraliaPostCustomerInformationField));
    }

    private static BarcodeObject StyledBarcode()
    {
        BarcodeObject barcode = new BarcodeObject("590123412345", BarcodeTypeEnum.EAN13);
        barcode.BarcodeStyle.BarHeight = 20;
        barcode.BarcodeStyle.RotationAngle = RotationAngle.Degree90;
        barcode.BarcodeStyle.ForeColor = System.Drawing.Color.Navy;
        barcode.BarcodeStyle.Margins = new Margins(1, 2, 3, 4);
        barcode.BarcodeStyle.Resolution = new Resolution(150, 200);
        barcode.BarcodeStyle.Border = new Border(true, new Margins(2, 2, 2, 2), new Thickness(1, 1, 1, 1), System.Drawing.Color.Red);
        barcode.AutoCheckSum = false;
        return barcode;
    }

    [Fact]
    public void XmlRoundTripKeepsCodeTypeAndStyle()
    {
        BarcodeObject barcode = StyledBarcode();
        BarcodeObject loaded = new BarcodeObject();
        loaded.LoadXml(new StringReader(barcode.GetXml()));
        Assert.Equal(barcode.Code, loaded.Code);
        Assert.Equal(barcode.BarcodeType, loaded.BarcodeType);
        Assert.False(loaded.AutoCheckSum);
        Assert.True(barcode.BarcodeStyle.Equals(loaded.BarcodeStyle));
        Assert.Contains("<BarHeight>20</BarHeight>", barcode.GetXml());
        Assert.DoesNotContain("<ImageWidth>", barcode.GetXml());
    }

    [Fact]
    public void SavedFileIsWellFormedAndLoadsBack()
    {
        BarcodeObject barcode = StyledBarcode();
        string file = Path.Combine(Path.GetTempPath(), "p001-barcode.xml");
        barcode.Save(file);
        Assert.Equal(0, Run("xmllint", "--noout \"" + file + "\""));
        BarcodeObject loaded = new BarcodeObject();
        loaded.Load(file);
        Assert.Equal(barcode.GetXml(), loaded.GetXml());
        Assert.Throws<XmlException>(() => loaded.LoadXml(new StringReader("<Other/>")));
    }

    [Fact]
    public void StyleKeepsAspectRatioAndSpacesThroughXmlAndText()
    {
        BarcodeObject barcode = new BarcodeObject("590123412345", BarcodeTypeEnum.EAN13);
        barcode.BarcodeStyle.AspectRatio = 2.5f;
        barcode.BarcodeStyle.TextSpace = 1.5f;
        barcode.BarcodeStyle.SupplementSpace = 3f;
        barcode.BarcodeStyle.SecondaryBarHeight = 4f;
        BarcodeObject loaded = new BarcodeObject();
        loaded.LoadXml(new StringReader(barcode.GetXml()));
        Assert.True(barcode.BarcodeStyle.Equals(loaded.BarcodeStyle));
        Assert.True(barcode.BarcodeStyle.Equals(BarcodeStyle.FromString(barcode.BarcodeStyle.ToString())));
    }

    [Fact]
    public void NamesAndConvertersDoNotDependOnTheCulture()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        try
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            foreach (BarcodeTypeEnum type in new[] { BarcodeTypeEnum.ITF14, BarcodeTypeEnum.MSI, BarcodeTypeEnum.IntelligentMail, BarcodeTypeEnum.ISSN, BarcodeTypeEnum.ISMN })
            {
                BarcodeObject loaded = new BarcodeObject();
                loaded.LoadXml(new StringReader(new BarcodeObject("123", type).GetXml()));
                Assert.Equal(type, loaded.BarcodeType.Value);
                Assert.Equal(type, new BarcodeType(type.ToString()).Value);
            }
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Label));
            Label label = new Label("Top", true, StringAlignment.Center, 1.5f, Color.Red, new Font("Arial", 8f));
            Assert.Equal(1.5f, ((Label)converter.ConvertFromString(converter.ConvertToString(label))).Space);
            Assert.Equal("", TypeDescriptor.GetConverter(typeof(BarcodeType)).ConvertToString(null));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact] // the designer writes a style as a new BarcodeStyle with its properties, not as a copy of itself
    public void StyleConverterDescribesANewStyleNotTheStyleItself()
    {
        BarcodeStyle style = new BarcodeStyle();
        InstanceDescriptor descriptor = (InstanceDescriptor)new BarcodeStyleConverter().ConvertTo(style, typeof(InstanceDescriptor));
        Assert.DoesNotContain(style, descriptor.Arguments.Cast<object>());
        Assert.False(descriptor.IsComplete);
        Assert.IsType<BarcodeStyle>(descriptor.Invoke());
    }

    [Fact]
    public void XmlRoundTripKeepsStartStopFlagAndPostalFields()
    {
        CodabarBarcode codabar = new CodabarBarcode("A123B");
        codabar.DisplayStartStopCharacter = true;
        CodabarBarcode loadedCodabar = new CodabarBarcode();
        loadedCodabar.LoadXml(new StringReader(codabar.GetXml()));
        Assert.True(loadedCodabar.DisplayStartStopCharacter);
        AustraliaPostBarcode post = new AustraliaPostBarcode("5912345678");
        post.SetCustomerInformationField("123");
        AustraliaPostBarcode loadedPost = new AustraliaPostBarcode();
        loadedPost.LoadXml(new StringReader(post.GetXml()));
        Assert.Equal("123", loadedPost.AustraliaPostCustomerInformationField);
    }

    [Fact] // the text ToString writes reads back under a culture with ';' lists and decimal commas
    public void ResolutionReadsItsTextUnderACommaCulture()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(new Resolution(150, 300), Resolution.FromString(new Resolution(150, 300).ToString()));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    // The property grid's part: a drop-down that picks the given name, or closes without a pick.
    private sealed class DropDown : ITypeDescriptorContext, IWindowsFormsEditorService
    {
        public string Pick;
        public IContainer Container => null;
        public object Instance => this;
        public PropertyDescriptor PropertyDescriptor => null;
        public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;
        public bool OnComponentChanging() => true;
        public void OnComponentChanged() { }
        public void DropDownControl(Control control) { if (Pick != null) ((ListBox)control).SelectedItem = Pick; }
        public void CloseDropDown() { }
        public DialogResult ShowDialog(Form dialog) => DialogResult.None;
    }

    [Fact]
    public void TypeEditorClosedWithoutAPickKeepsTheEditedType()
    {
        UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetEditor(typeof(BarcodeType), typeof(UITypeEditor));
        DropDown dropDown = new DropDown { Pick = "QRCode" };
        Assert.Equal(BarcodeType.QRCode, editor.EditValue(dropDown, dropDown, BarcodeType.EAN13));
        dropDown.Pick = null;
        Assert.Equal(BarcodeType.Code128, editor.EditValue(dropDown, dropDown, BarcodeType.Code128));
    }

    [Fact]
    public void TopLabelSitsAboveTheBars()
    {
        BarcodeObject barcode = new BarcodeObject("ABC123", BarcodeTypeEnum.Code128);
        barcode.BarcodeStyle.TextVisible = false;
        barcode.BarcodeStyle.TopLabel = new Label("TOP", true, StringAlignment.Near, 0, Color.Blue, new Font(FontFamily.GenericSansSerif, 20));
        using (BarcodeImage image = new BarcodeImage(barcode))
        {
            Bitmap bmp = (Bitmap)image.Canvas;
            int lastLabelRow = -1, firstBarRow = -1;
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                {
                    Color c = bmp.GetPixel(x, y);
                    if (c.B > 150 && c.R < 100 && c.G < 100) lastLabelRow = y;
                    if (firstBarRow < 0 && c.R < 60 && c.G < 60 && c.B < 60) firstBarRow = y;
                }
            Assert.True(lastLabelRow >= 0 && lastLabelRow < firstBarRow, lastLabelRow + " < " + firstBarRow);
        }
    }

    private static int Run(string file, string arguments)
    {
        using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(file, arguments))
        {
            p.WaitForExit();
            return p.ExitCode;
        }
    }
}
