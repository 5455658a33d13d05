/*
 * Checks the Windows Forms and ASP.NET barcode controls and the value types, converters and
 * editors they share. The WinForms control is drawn into a bitmap, and its saved file is read back
 * through Oracle. The web control builds its BarcodeObject and image without a page. The web
 * style's view state, the type converters and the parsing under a comma culture are each run as a
 * round trip that must give back the value it started from.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using Label = Valrozo.Barcodes.Label;
using Valrozo.Barcodes;
using Valrozo.Barcodes.Web;
using Valrozo.Barcodes.WindowsForms;
using Xunit;

public class ControlTests
{
    [Fact]
    public void WinControlOnAFormShowsTheSymbolAndTakesItsSize()
    {
        using (Form form = new Form())
        {
            BarcodeWinControl control = new BarcodeWinControl();
            control.Code = "Hello128";
            control.BarcodeType = BarcodeType.Code128;
            // The control starts at 10 by 10, and the width checked below is over 100, so it has
            // resized itself after being shown and its messages processed.
            control.Size = new Size(10, 10);
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            using (Bitmap bmp = new Bitmap(300, 200))
            {
                control.DrawToBitmap(bmp, new Rectangle(0, 0, 300, 200));
                Assert.True(control.Width > 100);
                // Dark pixels are counted along row 20 across the control's width; more than 20
                // shows that bars were drawn.
                int dark = 0;
                for (int x = 0; x < control.Width; x++)
                    if (Oracle.IsDark(bmp.GetPixel(x, 20)))
                        dark++;
                Assert.True(dark > 20);
            }
            Assert.Equal("Hello128", control.Barcode.Code);
        }
    }

    [Fact]
    public void WebControlBuildsItsBarcodeWithoutAPage()
    {
        BarcodeWebControl control = new BarcodeWebControl();
        control.Code = "590123412345";
        control.BarcodeType = BarcodeType.EAN13;
        // A web Unit of 25 becomes the float 25 in the BarcodeObject's style.
        control.BarcodeStyle.BarHeight = new System.Web.UI.WebControls.Unit(25);
        BarcodeObject barcode = control.GetBarcodeObject();
        Assert.Equal(BarcodeType.EAN13, barcode.BarcodeType);
        Assert.Equal(25f, barcode.BarcodeStyle.BarHeight);
        using (BarcodeImage image = control.GetBarcodeImage())
            Assert.True(image.Canvas.Height > 30);
    }

    [Fact]
    public void WinControlSavesTheCodeAndTypeSetBeforeAnyPaint()
    {
        string file = Path.Combine(Path.GetTempPath(), "p001-wincontrol-save.png");
        using (BarcodeWinControl control = new BarcodeWinControl())
        {
            control.Code = "Hello128";
            control.BarcodeType = BarcodeType.Code128;
            // Save runs before the control has ever painted, and the file read back must hold
            // Hello128 as Code 128.
            control.Save(file);
        }
        Assert.Equal("CODE-128:Hello128", Oracle.Zbar(file));
    }

    [Fact]
    public void WebStyleValuesSetBackToTheDefaultReadAsTheDefaultAndSurviveViewState()
    {
        BarcodeWebStyle style = new BarcodeWebStyle();
        ((IStateManager)style).TrackViewState();
        Assert.True(style.TextFont.IsEmpty);
        ImageFitMode fit = style.ImageFitMode;
        Color color = style.TopLabel.ForeColor;
        Unit space = style.TopLabel.Space;
        StringAlignment alignment = style.TopLabel.TextAlignment;
        bool bold = style.TextFont.Bold;
        FontUnit size = style.TextFont.Size;
        // Each value is changed to one that differs from its default, whatever that default is, so
        // that setting it back later is a real change.
        style.ImageFitMode = fit == ImageFitMode.BestFit ? ImageFitMode.None : ImageFitMode.BestFit;
        style.TopLabel.ForeColor = color == Color.Red ? Color.Blue : Color.Red;
        style.TopLabel.Space = new Unit(space.Value + 5);
        style.TopLabel.TextAlignment = alignment == StringAlignment.Far ? StringAlignment.Near : StringAlignment.Far;
        style.TopLabel.Visible = true;
        style.TextFont.Bold = !bold;
        style.TextFont.Size = new FontUnit(size.Unit.Value + 4);
        Assert.False(style.TextFont.IsEmpty);
        // After each value is set back to its default, the style must read the defaults again,
        // TextFont empty included. This holds directly and after its view state is saved and
        // loaded into a fresh style.
        style.ImageFitMode = fit;
        style.TopLabel.ForeColor = color;
        style.TopLabel.Space = space;
        style.TopLabel.TextAlignment = alignment;
        style.TopLabel.Visible = false;
        style.TextFont.Bold = bold;
        style.TextFont.Size = size;
        BarcodeWebStyle loaded = new BarcodeWebStyle();
        ((IStateManager)loaded).LoadViewState(((IStateManager)style).SaveViewState());
        foreach (BarcodeWebStyle s in new[] { style, loaded })
        {
            Assert.Equal(fit, s.ImageFitMode);
            Assert.Equal(color, s.TopLabel.ForeColor);
            Assert.Equal(space, s.TopLabel.Space);
            Assert.Equal(alignment, s.TopLabel.TextAlignment);
            Assert.False(s.TopLabel.Visible);
            Assert.Equal(bold, s.TextFont.Bold);
            Assert.Equal(size, s.TextFont.Size);
            Assert.True(s.TextFont.IsEmpty);
        }
    }

    [Fact]
    public void WebControlDrawsWithANamedFontSize()
    {
        BarcodeWebControl control = new BarcodeWebControl();
        // A named size such as Large carries no Unit value, so drawing must not depend on one.
        control.BarcodeStyle.TextFont.Size = FontUnit.Large;
        using (BarcodeImage image = control.GetBarcodeImage())
            Assert.True(image.Canvas.Width > 30);
    }

    [Theory]
    [InlineData(typeof(Dimension), "0.5, 0.25")]
    [InlineData(typeof(Resolution), "300, 150")]
    [InlineData(typeof(Thickness), "1, 2, 3, 4")]
    [InlineData(typeof(Margins), "1, 2, 3, 4")]
    [InlineData(typeof(BarcodeType), "EAN13")]
    public void ConvertersRoundTripAndDescribeConstructors(Type type, string text)
    {
        // Each text is in the invariant format. Parsing and formatting it must give the same text
        // back, and the InstanceDescriptor, as a designer would serialise the value, must rebuild
        // an equal value.
        TypeConverter converter = TypeDescriptor.GetConverter(type);
        object value = converter.ConvertFromString(null, CultureInfo.InvariantCulture, text);
        Assert.IsType(type, value);
        Assert.Equal(text, converter.ConvertToString(null, CultureInfo.InvariantCulture, value));
        InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo(value, typeof(InstanceDescriptor));
        Assert.Equal(value, descriptor.Invoke());
    }

    [Fact]
    public void LabelBorderAndStyleConvertersKeepTheirValues()
    {
        Label label = new Label("Top", true, StringAlignment.Far, 2, Color.Red, new Font(FontFamily.GenericSansSerif, 9));
        TypeConverter labels = TypeDescriptor.GetConverter(typeof(Label));
        // Label and Border must survive a round trip through their invariant string form.
        Assert.Equal(label, labels.ConvertFromInvariantString(labels.ConvertToInvariantString(label)));
        Border border = new Border(true, new Margins(1, 1, 2, 2), new Thickness(1, 1, 1, 1), Color.Blue);
        TypeConverter borders = TypeDescriptor.GetConverter(typeof(Border));
        Assert.Equal(border, borders.ConvertFromInvariantString(borders.ConvertToInvariantString(border)));
        // The style's converter exposes sub-properties, and BarcodeType is edited through a
        // drop-down.
        Assert.True(TypeDescriptor.GetConverter(typeof(BarcodeStyle)).GetPropertiesSupported());
        UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetEditor(typeof(BarcodeType), typeof(UITypeEditor));
        Assert.Equal(UITypeEditorEditStyle.DropDown, editor.GetEditStyle(null));
    }

    [Fact]
    public void DimensionAndBorderReadTheirInvariantTextUnderACommaCulture()
    {
        CultureInfo saved = CultureInfo.CurrentCulture;
        // Under de-DE the comma is the decimal separator, so values such as 0.5 and 1.5 would be
        // misread if the text were parsed with the current culture; the culture is restored in
        // finally.
        System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Dimension dimension = new Dimension(0.5f, 0.25f);
            Assert.Equal(dimension, Dimension.FromString(dimension.ToString()));
            Border border = new Border(true, new Margins(1.5f, 1, 2, 2), new Thickness(0.5f, 1, 1, 1), Color.Blue);
            TypeConverter borders = TypeDescriptor.GetConverter(typeof(Border));
            Assert.Equal(border, borders.ConvertFromInvariantString(borders.ConvertToInvariantString(border)));
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = saved;
        }
    }
}
