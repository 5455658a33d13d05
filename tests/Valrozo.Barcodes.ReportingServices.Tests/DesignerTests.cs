/*
 * Exercises the barcode report item's design-time side: BarcodePropertyMapper between custom
 * properties and a BarcodeObject, the designer's defaults, change notifications, drawing, field
 * drops and the editor dialog. Custom properties are keyed by "Section.Name" strings and hold text
 * such as "20" or "1, 2, 3, 4". Designers made by NewItem are sited with a Site that plays the
 * designer host. It counts the change notifications they raise, and the tests compare that count
 * before and after an edit.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.ReportDesigner;
using Microsoft.ReportingServices.RdlObjectModel;
using Valrozo.Barcodes;
using Valrozo.Barcodes.ReportingServices;
using Xunit;
using Thread = System.Threading.Thread;

public class DesignerTests
{
    // The designer host's part: a site whose change service counts the changes it is told of.
    private sealed class Site : ISite, IComponentChangeService
    {
        public int Changes;
        public IComponent Component { get; set; }
        public IContainer Container => null;
        public bool DesignMode => true;
        public string Name { get; set; }
        /// <summary>
        /// Only the change service is offered; every other service request gets null, and the
        /// container is null as well.
        /// </summary>
        public object GetService(Type serviceType) => serviceType == typeof(IComponentChangeService) ? this : null;
        /// <summary>
        /// Only completed changes are counted. OnComponentChanging does nothing, and the events
        /// have empty accessors, so no handler is ever stored.
        /// </summary>
        public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue) { Changes++; }
        public void OnComponentChanging(object component, MemberDescriptor member) { }
        public event ComponentEventHandler ComponentAdded { add { } remove { } }
        public event ComponentEventHandler ComponentAdding { add { } remove { } }
        public event ComponentChangedEventHandler ComponentChanged { add { } remove { } }
        public event ComponentChangingEventHandler ComponentChanging { add { } remove { } }
        public event ComponentEventHandler ComponentRemoved { add { } remove { } }
        public event ComponentEventHandler ComponentRemoving { add { } remove { } }
        public event ComponentRenameEventHandler ComponentRename { add { } remove { } }
    }

    private sealed class DroppedFields : IFieldsDataObject
    {
        public Field[] Fields { get; set; }
    }

    private static BarcodeCustomReportItemDesigner NewItem(out Site site)
    {
        // Width and Height are set first, then the site, then InitializeNewComponent, so
        // initialisation runs on a component that is already sited.
        var designer = new BarcodeCustomReportItemDesigner { Width = 400, Height = 200 };
        designer.Site = site = new Site { Component = designer };
        designer.InitializeNewComponent();
        return designer;
    }

    [Fact]
    public void PropertyMapperCarriesStyleBothWays()
    {
        var designer = new BarcodeCustomReportItemDesigner();
        var store = new BarcodeCustomReportItemDesigner.CustomPropertyBridge(designer);
        designer.CustomProperties["BarcodeSchema.BarcodeType"] = "EAN13";
        designer.CustomProperties["BarcodeStyle.BarHeight"] = "20";
        designer.CustomProperties["BarcodeStyle.RotationAngle"] = "Degree90";
        designer.CustomProperties["BarcodeStyle.ForeColor"] = "Blue";
        designer.CustomProperties["BarcodeStyle.Margins"] = "1, 2, 3, 4";
        var barcode = new BarcodeObject();

        // LoadFromBarcode fills the BarcodeObject from the store and parses each text into its
        // type: "Degree90" becomes RotationAngle.Degree90, and "Blue" becomes a colour, which is
        // compared here by ARGB.
        BarcodePropertyMapper.LoadFromBarcode(store, barcode);

        Assert.Equal(BarcodeTypeEnum.EAN13, barcode.BarcodeType.Value);
        Assert.Equal(20f, barcode.BarcodeStyle.BarHeight);
        Assert.Equal(RotationAngle.Degree90, barcode.BarcodeStyle.RotationAngle);
        Assert.Equal(Color.Blue.ToArgb(), barcode.BarcodeStyle.ForeColor.ToArgb());

        var other = new BarcodeCustomReportItemDesigner();
        // SaveToBarcode goes the other way and writes the object's values into a second, empty
        // designer's properties. Reading those back must give an equal BarcodeStyle, margins
        // included.
        BarcodePropertyMapper.SaveToBarcode(new BarcodeCustomReportItemDesigner.CustomPropertyBridge(other), barcode);
        Assert.Equal("20", other.CustomProperties["BarcodeStyle.BarHeight"]);
        var back = new BarcodeObject();
        BarcodePropertyMapper.LoadFromBarcode(new BarcodeCustomReportItemDesigner.CustomPropertyBridge(other), back);
        Assert.Equal(barcode.BarcodeStyle, back.BarcodeStyle);
    }

    [Fact] // Float settings keep their invariant text on a server with a decimal comma
    public void PropertyMapperKeepsInvariantFloatsUnderAnyCulture()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // In de-DE the decimal separator is a comma, so the text must be read and written with the
        // invariant culture to give 0.6f and "0.6"; the culture is restored in finally.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            var designer = new BarcodeCustomReportItemDesigner();
            designer.CustomProperties["BarcodeStyle.BarHeight"] = "0.6";
            var barcode = new BarcodeObject();
            BarcodePropertyMapper.LoadFromBarcode(new BarcodeCustomReportItemDesigner.CustomPropertyBridge(designer), barcode);
            Assert.Equal(0.6f, barcode.BarcodeStyle.BarHeight);

            var other = new BarcodeCustomReportItemDesigner();
            BarcodePropertyMapper.SaveToBarcode(new BarcodeCustomReportItemDesigner.CustomPropertyBridge(other), barcode);
            Assert.Equal("0.6", other.CustomProperties["BarcodeStyle.BarHeight"]);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void DesignerItemInitialisesDrawsAndStoresCodeAndType()
    {
        BarcodeCustomReportItemDesigner designer = NewItem(out Site site);
        Assert.Equal(new ReportSize(150, SizeTypes.Point), designer.DefaultSize.Width);
        Assert.Equal(new ReportSize(50, SizeTypes.Point), designer.DefaultSize.Height);
        Assert.Equal("12345678", designer.CustomProperties["BarcodeSchema.Code"]);
        Assert.Equal("Code128", designer.CustomProperties["BarcodeSchema.BarcodeType"]);

        // Each of the two setters reports one change. An expression code is stored exactly as
        // given, while the drawn Barcode keeps the last literal code, 12345678.
        int before = site.Changes;
        designer.BarcodeType = "EAN13";
        designer.Code = "=Fields!Ean.Value";
        Assert.Equal("=Fields!Ean.Value", designer.CustomProperties["BarcodeSchema.Code"]);
        Assert.Equal("12345678", designer.Barcode.Code);
        Assert.Equal(before + 2, site.Changes);
        // An empty code is ignored: the property keeps the expression and no further change is
        // reported.
        designer.Code = "";
        Assert.Equal("=Fields!Ean.Value", designer.Code);
        Assert.Equal(before + 2, site.Changes);

        designer.BarcodeType = "Code128";
        using (var bmp = new Bitmap(400, 200))
        {
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // Drawing uses the Code128 type set just before it; row 50 of the 400 by 200
                // bitmap must hold at least one pixel that is not white.
                designer.Draw(g, new ReportItemDrawParams());
            }
            Assert.Equal(BarcodeTypeEnum.Code128, designer.Barcode.BarcodeType.Value);
            Assert.Contains(Enumerable.Range(0, 400), x => bmp.GetPixel(x, 50).ToArgb() != Color.White.ToArgb());
        }
    }

    [Fact]
    public void DroppedFieldBecomesTheCodeExpression()
    {
        BarcodeCustomReportItemDesigner designer = NewItem(out Site site);
        // The data object is keyed by IReportItemDataObject's full name and carries two fields;
        // only the first, Price, becomes the code expression, counted as one edit.
        var data = new DataObject(typeof(IReportItemDataObject).FullName, new DroppedFields { Fields = new[] { new Field("Price"), new Field("Name") } });
        var e = new DragEventArgs(data, 0, 10, 10, DragDropEffects.All, DragDropEffects.None);

        designer.OnDragEnter(e);
        designer.OnDragOver(e);
        designer.OnDragDrop(e);

        Assert.Equal(1, designer.EditCount);
        Assert.Equal(DragDropEffects.All, e.Effect);
        Assert.Equal("=Fields!Price.Value", designer.CustomProperties["BarcodeSchema.Code"]);
    }

    [Fact]
    public void EditorDialogClosedWithOkStoresTheItemAndReportsTheChange()
    {
        BarcodeCustomReportItemDesigner designer = NewItem(out Site site);
        designer.Code = "=Fields!Price.Value";
        designer.BarcodeStyle.BarHeight = 0.7f;
        int before = site.Changes;
        var timer = new Timer { Interval = 200 };
        // The tick runs on this thread while EditComponent shows its modal dialog. It waits until
        // that dialog is open, then stops itself and clicks the dialog's accept button, as OK
        // would.
        timer.Tick += (s, a) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
            if (dialog == null) return;
            timer.Stop();
            ((Button)dialog.AcceptButton).PerformClick();
        };
        timer.Start();

        // EditComponent returns true for a dialog closed with OK. The change count must grow, the
        // code expression must survive, and the bar height is stored as 0.7f written in the
        // current culture.
        Assert.True(new BarcodeCustomReportItemEditor().EditComponent(null, designer));

        timer.Dispose();
        Assert.True(site.Changes > before);
        Assert.Equal("=Fields!Price.Value", designer.CustomProperties["BarcodeSchema.Code"]);
        Assert.Equal(0.7f.ToString(), designer.CustomProperties["BarcodeStyle.BarHeight"]);
    }
}
