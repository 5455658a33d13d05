/*
 * Gives a barcode custom report item its behaviour on the report design surface, keeping an
 * in-memory BarcodeObject next to the item's CustomProperties dictionary. The Code and BarcodeType
 * setters write to CustomProperties through BarcodePropertyMapper.TrySetDictionaryValue, passing a
 * callback that updates the BarcodeObject, and when that call returns true they redraw the item
 * and report the change. Draw sizes the barcode to the item's bounds, swapping width and height
 * for quarter-turn rotations, and paints a BarcodeImage onto the surface. CustomPropertyBridge
 * lets the mapper read and write CustomProperties by name, and dropping a data field onto the item
 * turns it into a Code expression.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ReportDesigner;
using Microsoft.ReportDesigner.Design;
using Microsoft.ReportingServices.Interfaces;
using Microsoft.ReportingServices.RdlObjectModel;
using Valrozo.Barcodes;

namespace Valrozo.Barcodes.ReportingServices
{
    /// <summary>
    /// The CustomReportItem name ties this designer to report items of that type, and the Editor
    /// attribute makes BarcodeCustomReportItemEditor the component editor opened for it.
    /// </summary>
    [CustomReportItem("ValrozoBarcode")]
    [DefaultProperty("Code")]
    [Description("Valrozo.Barcodes.ReportingServices")]
    [LocalizedName("Valrozo.Barcodes.ReportingServices")]
    [Editor(typeof(BarcodeCustomReportItemEditor), typeof(ComponentEditor))]
    public class BarcodeCustomReportItemDesigner : CustomReportItemDesigner
    {
        /// <summary>
        /// Wraps this designer's CustomProperties as a CustomPropertyStore. It is created once in
        /// the constructor and handed to every BarcodePropertyMapper call.
        /// </summary>
        private CustomPropertyBridge _propertyBridge;
        /// <summary>
        /// Becomes null after Dispose, which is why Draw and InitializeNewComponent create a fresh
        /// default barcode when they find it missing.
        /// </summary>
        private BarcodeObject _barcode;
        /// <summary>
        /// Filled on the first read of ChangeService and reused afterwards.
        /// </summary>
        private IComponentChangeService _changeService;
        /// <summary>
        /// Runs once per type before first use. Any exception from the license check is caught and
        /// only logged when diagnostics are enabled, so loading the designer type goes on
        /// regardless.
        /// </summary>
        static BarcodeCustomReportItemDesigner()
        {
            try
            {
                new LicenseManager().ValidateLicense();
            }
            catch(Exception ex)
            {
                if(DiagnosticLog<LibraryNameProvider>.IsEnabled())
                {
                    DiagnosticLog<LibraryNameProvider>.Write("{484989C9-967C-4C8C-8041-4C837D02EAE7}", "cctr", ex);
                }
            }
        }
        /// <summary>
        /// 初始化<see cref="BarcodeCustomReportItemDesigner"/>类的新实例。
        /// </summary>
        public BarcodeCustomReportItemDesigner()
        {
            _propertyBridge = new CustomPropertyBridge(this);
            _barcode = BarcodeDefaults2.CreateBarcode(true);
        }
        protected override void Dispose(bool disposing)
        {
            // _barcode is checked again inside the lock, so when two callers race only one
            // disposes the barcode and clears the field.
            if(disposing && _barcode != null)
            {
                lock(this)
                {
                    if(_barcode!=null)
                    {
                        _barcode.Dispose();
                        _barcode = null;
                    }
                }
            }
            base.Dispose(disposing);
            GC.SuppressFinalize(this);
        }
        public override Microsoft.ReportDesigner.ItemSize DefaultSize
        {
            get
            {
                // A newly placed item defaults to 150 by 50 points.
                return new Microsoft.ReportDesigner.ItemSize(new ReportSize(150, SizeTypes.Point), new ReportSize(50, SizeTypes.Point));
            }
        }
        public override void Draw(Graphics g, ReportItemDrawParams dp)
        {
            if(_barcode==null)
            {
                _barcode = BarcodeDefaults2.CreateBarcode(true);
            }
            // The mapper call is skipped while no custom properties are stored, as for a fresh
            // item before InitializeNewComponent has set Code and BarcodeType.
            if(this.CustomProperties.Count>0)
            {
                BarcodePropertyMapper.LoadFromBarcode(_propertyBridge, _barcode);
            }
            try
            {
                // For 90 or 270 degrees the item's width becomes the image height. For example, an
                // item 300 wide and 100 high gives ImageHeight from 300 using DpiX and ImageWidth
                // from 100 using DpiY. Other angles map width to width.
                switch(_barcode.BarcodeStyle.RotationAngle)
                {
                case RotationAngle.Degree90:
                case RotationAngle.Degree270:
                    _barcode.BarcodeStyle.ImageHeight=UnitConverter.FromPixels(_barcode.BarcodeStyle.GraphicsUnit, _barcode.BarcodeStyle.Resolution.DpiX, base.Width);
                    _barcode.BarcodeStyle.ImageWidth=UnitConverter.FromPixels(_barcode.BarcodeStyle.GraphicsUnit, _barcode.BarcodeStyle.Resolution.DpiY, base.Height);
                    break;
                default:
                    _barcode.BarcodeStyle.ImageWidth=UnitConverter.FromPixels(_barcode.BarcodeStyle.GraphicsUnit, _barcode.BarcodeStyle.Resolution.DpiX, base.Width);
                    _barcode.BarcodeStyle.ImageHeight=UnitConverter.FromPixels(_barcode.BarcodeStyle.GraphicsUnit, _barcode.BarcodeStyle.Resolution.DpiY, base.Height);
                    break;
                }
            }
            catch(Exception ex)
            {
                // A failure while sizing is only logged, and the barcode is still drawn with
                // whatever size it already had.
                if(DiagnosticLog<LibraryNameProvider>.IsEnabled())
                {
                    DiagnosticLog<LibraryNameProvider>.Write("{484989C9-967C-4C8C-8041-4C837D02EAE7}", "Draw", ex);
                }
            }
            using(var bitmap=new BarcodeImage(this._barcode))
            {
                // The image is drawn at the item's origin at its own pixel size, clipped rather
                // than scaled, and the BarcodeImage is disposed right after.
                g.DrawImageUnscaledAndClipped(bitmap.Canvas, new Rectangle(0, 0, bitmap.Canvas.Width, bitmap.Canvas.Height));
            }
        }
        public override void OnDragDrop(DragEventArgs e)
        {
            // Only the first dropped field is used. A field named Sku yields "=Fields!Sku.Value",
            // which goes through the Code setter, so it is stored, redrawn and reported as a
            // change.
            var fieldsDataObject = e.Data.GetData(typeof(IReportItemDataObject)) as IFieldsDataObject;
            if(fieldsDataObject!=null && fieldsDataObject.Fields!=null && fieldsDataObject.Fields.Length > 0)
            {
                this.Code=string.Format("=Fields!{0}.Value", fieldsDataObject.Fields[0].Name);
            }
        }
        public override void OnDragEnter(DragEventArgs e)
        {
            var fieldsDataObject = e.Data.GetData(typeof(IReportItemDataObject)) as IFieldsDataObject;
            // BeginEdit is called only when the dragged data carries at least one field, the same
            // test used by OnDragOver and OnDragDrop.
            if(fieldsDataObject != null && fieldsDataObject.Fields!=null && fieldsDataObject.Fields.Length > 0)
            {
                this.BeginEdit();
            }
        }
        public override void OnDragOver(DragEventArgs e)
        {
            var fieldsDataObject = e.Data.GetData(typeof(IReportItemDataObject)) as IFieldsDataObject;
            if(fieldsDataObject!=null && fieldsDataObject.Fields!=null && fieldsDataObject.Fields.Length > 0)
            {
                // Without fields the drop effect is left unchanged.
                e.Effect = DragDropEffects.All;
            }
        }
        internal BarcodeObject Barcode
        {
            get
            {
                return _barcode;
            }
            set
            {
                _barcode=value;
            }
        }
        /// <summary>
        /// 要求设计器初始化新的报表项实例。这表示在工具箱中的设计器符售被激活并拖放到设计图面时，
        /// Visual Studio 报表设计器将调用此方法。
        /// 若要接受初始化调用，请调用基类实现。
        /// </summary>
        public override void InitializeNewComponent()
        {
            if(_barcode==null)
            {
                _barcode=BarcodeDefaults2.CreateBarcode(true);
            }
            // The defaults go through the public setters, so they land in CustomProperties as well
            // as on _barcode before the base implementation runs.
            this.BarcodeType=BarcodeDefaults2.DefaultBarcodeType.ToString();
            this.Code=BarcodeDefaults2.DefaultBarcodeCode;
            base.InitializeNewComponent();
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IComponentChangeService ChangeService
        {
            get
            {
                // Site is dereferenced here, so the designer must be sited before the first read.
                if(_changeService==null)
                    _changeService=(IComponentChangeService)this.Site.GetService(typeof(IComponentChangeService));
                return _changeService;
            }
        }
        public string Code
        {
            get
            {
                // Falls back to the default code when "BarcodeSchema.Code" is not stored.
                return BarcodePropertyMapper.GetPropertyOrDefault(this._propertyBridge, "BarcodeSchema.Code", BarcodeDefaults2.DefaultBarcodeCode);
            }
            set
            {
                // The callback rejects a null or empty value with ArgumentNullException. A value
                // that CodeValidator.IsFormula accepts is kept in CustomProperties, but the
                // in-memory barcode gets the default code instead of the expression text.
                if(BarcodePropertyMapper.TrySetDictionaryValue<string>(this.CustomProperties, "BarcodeSchema.Code", value, s=>
                {
                    if(string.IsNullOrEmpty(s))
                    {
                        throw new ArgumentNullException("Code");
                    }
                    if(CodeValidator.IsFormula(s))
                    {
                        this._barcode.Code=BarcodeDefaults2.DefaultBarcodeCode;
                    }
                    else
                    {
                        this._barcode.Code=value;
                    }
                }))
                {
                    // Redraw and notification happen only when TrySetDictionaryValue returns true.
                    base.Invalidate();
                    this.ChangeService.OnComponentChanged(this, null, null, null);
                }
            }
        }
        public string BarcodeType
        {
            get
            {
                // The type is stored as its string name, with the default type's ToString as the
                // fallback.
                return BarcodePropertyMapper.GetPropertyOrDefault(this._propertyBridge, "BarcodeSchema.BarcodeType", BarcodeDefaults2.DefaultBarcodeType.ToString());
            }
            set
            {
                if(BarcodePropertyMapper.TrySetDictionaryValue<string>(this.CustomProperties, "BarcodeSchema.BarcodeType", value, t=>
                    {
                        // The callback parses the stored string with BarcodeType.FromString and
                        // assigns the result to the in-memory barcode.
                        this.ApplyBarcodeType(t);
                    }))
                {
                    base.Invalidate();
                    this.ChangeService.OnComponentChanged(this, null, null, null);
                }
            }
        }
        public BarcodeStyle BarcodeStyle
        {
            get
            {
                // Reads and writes go straight to the in-memory barcode and do not touch
                // CustomProperties.
                return _barcode.BarcodeStyle;
            }
            set
            {
                _barcode.BarcodeStyle=value;
            }
        }
        internal void PersistBarcode()
        {
            // Hands the bridge and the in-memory barcode to BarcodePropertyMapper.SaveToBarcode.
            BarcodePropertyMapper.SaveToBarcode(this._propertyBridge, _barcode);
        }
        private void ApplyBarcodeType(string value)
        {
            this._barcode.BarcodeType=Valrozo.Barcodes.BarcodeType.FromString(value);
        }
        internal class CustomPropertyBridge : CustomPropertyStore
        {
            private BarcodeCustomReportItemDesigner _parent;
            public CustomPropertyBridge(BarcodeCustomReportItemDesigner parent)
            {
                this._parent=parent;
            }
            public object this[string name]
            {
                get
                {
                    // Reads go directly to the parent designer's CustomProperties, so the bridge
                    // holds no values of its own.
                    return _parent.CustomProperties[name];
                }
            }
            public string CastToString(object value)
            {
                // A direct cast: null gives null, and a non-string value throws
                // InvalidCastException.
                return (string)value;
            }
            internal override bool TryGetText(string name, out string value)
            {
                // Reports success only when the name is stored with a non-null value.
                if(!_parent.CustomProperties.ContainsKey(name))
                {
                    value=null;
                    return false;
                }
                value=_parent.CustomProperties[name];
                return value!=null;
            }
            internal override void SetText(string name, string value)
            {
                // ContainsKey is checked first, so Add is reached only for a name not yet stored,
                // and an existing entry is overwritten.
                if (_parent.CustomProperties.ContainsKey(name))
                {
                    _parent.CustomProperties[name] = value;
                }
                else
                {
                    _parent.CustomProperties.Add(name, value);
                }
            }
        }
    }
}
