/*
 * An ASP.NET server control that shows a barcode as an img tag and serves that image's bytes when
 * the browser requests them. Each setting lives in ViewState under a short key. When a key is
 * unset, its getter returns either a fixed value or a default from BarcodeDefaults. Render calls
 * BuildBarcodeObject, encodes the result as JPEG, and caches the bytes under a fresh GUID with a
 * five-minute sliding expiration. It then emits an img whose src is the current URL plus a
 * "nbarcode__"+UniqueID parameter carrying that GUID. When the browser fetches that src, OnInit
 * finds the parameter, writes the cached bytes as image/jpeg and ends the response.
 * GetBarcodeImage, GetBarcodeObject and both Save overloads reuse BuildBarcodeObject outside
 * rendering.
 */
using System; 
using System.Collections.Generic; 
using System.Text; 
using System.Web.UI; 
using System.Web.UI.WebControls; 
using System.ComponentModel; 
using System.Drawing; 	  
using System.Drawing.Imaging; 
using System.IO;
using System.Web;
 
namespace Valrozo.Barcodes.Web 
{ 
    /// <summary> 
    /// Barcode Web Control. 
    /// </summary> 
    [ 
    ToolboxData("<{0}:BarcodeWebControl Code=\"1234567890\" BarcodeType=\"Code128\" runat=server></{0}:BarcodeWebControl>"),  
    ToolboxBitmap(typeof(BarcodeWebControl)), 
    Designer(typeof(BarcodeWebControlDesigner)), 
    DefaultProperty("Code") 
    ] 
    public sealed class BarcodeWebControl: WebControl 
    { 
        /// <summary> 
        /// The Barcode Type of the control. 
        /// </summary> 
        private const string StateKey_BarcodeType = "BBT"; 
 
        /// <summary> 
        /// The String to encode as a Barcode. 
        /// </summary> 
        private const string StateKey_Code = "BCT"; 
 
        /// <summary> 
        /// Start character for a Codabar Barcode 
        /// </summary> 
        private const string StateKey_CodabarStartCharacter = "BCSS"; 
 
        /// <summary> 
        /// End character for a Codabar Barcode 
        /// </summary> 
        private const string StateKey_CodabarStopCharacter = "BCSS2"; 
 
        /// <summary> 
        /// Character set for a Code128 Barcode 
        /// </summary> 
        private const string StateKey_Code128CharacterSet = "BCCS"; 
 
        /// <summary> 
        /// Specifies whether the checksum for a Code39 or Code128 barcode should be calculated automatically or given to the user 
        /// </summary> 
        private const string StateKey_AutoCheckSum = "BACS"; 
 
        /// <summary> 
        /// Encoding mode for a Data Matrix symbol. 
        /// </summary> 
        private const string StateKey_DataMatrixEncodingMode = "BDMEM"; 
 
        /// <summary> 
        /// Compaction mode for a PDF417 symbol. 
        /// </summary> 
        private const string StateKey_PDF417CompactionMode = "BPCM"; 
 
        /// <summary> 
        /// PDF417 Truncation mode 
        /// </summary> 
        private const string StateKey_PDF417Truncate = "BPTC"; 
 
        /// <summary> 
        /// Error Correction Level for a PDF417 Symbol. 
        /// </summary> 
        private const string StateKey_PDF417ErrorLevel = "BPEL"; 
 
        /// <summary> 
        /// Specifies whether or not to display the start and stop characters on a Codabar symbol. 
        /// </summary> 
        private const string StateKey_DisplayStartStopCharacter = "BDSSC"; 
 
        /// <summary> 
        /// Secondary data of the symbol. 
        /// </summary> 
        private const string StateKey_SecondaryCode = "BSD"; 
 
        /// <summary> 
        /// Error Correction Level for a QrCode Symbol. 
        /// </summary> 
        private const string StateKey_QRCodeErrorLevel = "BQEL"; 
 
        /// <summary> 
        /// Encoding mode for a QrCode Symbol. 
        /// </summary> 
        private const string StateKey_QRCodeEncodingMode = "BQEM"; 
 
        /// <summary> 
        /// Error Correction Level for an Aztec symbol. 
        /// </summary> 
        private const string StateKey_AztecErrorLevel = "BAEL"; 
 
        /// <summary> 
        /// Alternate Text. 
        /// </summary> 
        private const string StateKey_AlternateText = "BAT"; 
 
        /// <summary> 
        /// Holds the style object. 
        /// </summary> 
        private BarcodeWebStyle style; 
 

        /// <summary>
        /// Every public setting is stored only in the ViewState bag, so the control depends on view
        /// state being on.
        /// </summary>
        public BarcodeWebControl() 
        { 
            // Switched on so that values set in markup or code are carried across postbacks rather
            // than reverting to their getter defaults.
            EnableViewState = true; 
        } 
         
        /// <summary> 
        /// Style of the Barcode. 
        /// </summary> 
        [ 
        PersistenceMode(PersistenceMode.InnerProperty), 
        NotifyParentProperty(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
        DefaultValue((string)null) 
        ] 
        public BarcodeWebStyle BarcodeStyle 
        { 
            // Creates the style object lazily on first access, so the property never returns null.
            get
            {
                if (this.style == null)
                {
                    this.style = new BarcodeWebStyle();
                    // If view state is already being tracked when the style is created, tracking
                    // starts on it at once, so changes made from now on are recorded like the
                    // control's own.
                    if (IsTrackingViewState)
                    {
                        ((IStateManager)this.style).TrackViewState();
                    }
                }
                return this.style;
            }
        }

		
        /// <summary> 
        /// The Barcode Type. 
        /// </summary>
        [ 
		Browsable(true), 
		Bindable(true), 
		Localizable(true) 
		] 
        public global::Valrozo.Barcodes.BarcodeType BarcodeType 
        { 
            get 
            { 
               // The type is stored as the string from ToString and rebuilt with FromString, so
               // FromString must accept whatever ToString produces; an unset key yields Code128.
               if (this.ViewState[StateKey_BarcodeType] == null) 
               { 
                   return global::Valrozo.Barcodes.BarcodeType.Code128; 
               } 
               else 
               { 
                   return global::Valrozo.Barcodes.BarcodeType.FromString((string)this.ViewState[StateKey_BarcodeType]); 
               } 
            } 
            set 
            { 
                // The value is stored as text, not as the object itself.
                this.ViewState[StateKey_BarcodeType] = value.ToString(); 
            } 
        } 


        /// <summary>
        /// String to encode as barcode. 
        /// </summary>
        [ 
        Browsable(true), 
        Bindable(true), 
        Localizable(true) 
        ] 
        public string Code 
        { 
            get 
            { 
                // An unset key returns an eleven-digit sample string, so a control with no Code
                // still renders a barcode.
                if (this.ViewState[StateKey_Code] == null) 
                { 
                    return "01234567890"; 
                } 
                else 
                { 
                    return (string)this.ViewState[StateKey_Code]; 
                } 
            } 
            set 
            { 
                // An empty string is ignored and the previous value is kept, and a null value
                // throws on Length before anything is stored.
                if (value.Length > 0) // Don't allow Empty strings 
                { 
                    this.ViewState[StateKey_Code] = value; 
                } 
            } 
        } 
 

        /// <summary> 
        /// Start Character for a Codabar Barcode. Overrides the Default set in Configuration. 
        /// </summary>
        [ 
        Browsable(true), 
        Bindable(true), 
        Localizable(true) 
        ] 
        public CodabarStartStopCharacter CodabarStartCharacter 
        { 
            get 
            { 
                // An unset key falls back to the configured default, which is read on every get.
                // Changing that default therefore affects every control that never set this
                // property.
                if (this.ViewState[StateKey_CodabarStartCharacter] == null) 
                { 
                    return BarcodeDefaults.GetInstance().DefaultCodabarStartCharacter(); 
                } 
                else 
                { 
                    // Stored as a boxed enum and cast back on read.
                    return (CodabarStartStopCharacter)this.ViewState[StateKey_CodabarStartCharacter]; 
                } 
            } 
            set 
            { 
                this.ViewState[StateKey_CodabarStartCharacter] = value; 
            } 
        } 
 

        /// <summary> 
        /// Stop Character for a Codabar Barcode. Overrides the Default set in Configuration. 
        /// </summary>
        [ 
        Browsable(true), 
        Bindable(true), 
        Localizable(true) 
        ] 
        public CodabarStartStopCharacter CodabarStopCharacter 
        { 
            get 
            { 
                if (this.ViewState[StateKey_CodabarStopCharacter] == null) 
                { 
                    // Same fallback as the start character, but using the configured
                    // stop-character default.
                    return BarcodeDefaults.GetInstance().DefaultCodabarStopCharacter(); 
                } 
                else 
                { 
                    return (CodabarStartStopCharacter)this.ViewState[StateKey_CodabarStopCharacter]; 
                } 
            } 
            set 
            { 
                this.ViewState[StateKey_CodabarStopCharacter] = value; 
            } 
        } 
 

        /// <summary> 
        /// Display Start and Stop Character for a Codabar Barcode. 
        /// </summary> 
        public bool DisplayStartStopCharacter 
        { 
            get 
            { 
                // Unset means the start and stop characters are not displayed.
                if (this.ViewState[StateKey_DisplayStartStopCharacter] == null) 
                { 
                    return false; 
                } 
                else 
                { 
                    return (bool)this.ViewState[StateKey_DisplayStartStopCharacter]; 
                } 
            } 
 
            set 
            { 
                this.ViewState[StateKey_DisplayStartStopCharacter] = value; 
            } 
        } 
 

        /// <summary> 
        /// Character Set for a Code128 Barcode 
        /// </summary>
        [ 
        Browsable(true), 
        Bindable(true), 
        Localizable(true) 
        ] 
        public Code128CharacterSet Code128CharacterSet 
        { 
            get 
            { 
                if (this.ViewState[StateKey_Code128CharacterSet] == null) 
                { 
                    // Falls back to the configured Code128 character set when unset.
                    return BarcodeDefaults.GetInstance().DefaultCode128CharacterSet(); 
                } 
                else 
                { 
                    return (Code128CharacterSet)this.ViewState[StateKey_Code128CharacterSet]; 
                } 
            } 
            set 
            { 
                this.ViewState[StateKey_Code128CharacterSet] = value; 
            } 
        } 
 

        /// <summary> 
        /// Automatically calculate the Checksum character for a Code39 or Code128 barcode. 
        /// </summary> 
        [ 
        Browsable(true), 
        Bindable(true), 
        Localizable(true) 
        ] 
        public bool AutoCheckSum 
        { 
            get 
            { 
                // Unset means the check digit is not calculated automatically.
                if (this.ViewState[StateKey_AutoCheckSum] == null) 
                { 
                    return false; 
                } 
                else 
                { 
                    return (bool)this.ViewState[StateKey_AutoCheckSum]; 
                } 
            } 
            set 
            { 
                this.ViewState[StateKey_AutoCheckSum] = value; 
            } 
        } 
 

        /// <summary> 
        /// Encoding mode for a Data Matrix symbol. 
        /// </summary> 
        [ 
        Browsable(true), 
        Bindable(true), 
        Localizable(true) 
        ] 
        public DataMatrixEncodingMode DataMatrixEncodingMode 
        { 
            get 
            { 
                if (this.ViewState[StateKey_DataMatrixEncodingMode] == null) 
                { 
                    // This fixed default is also the value BuildBarcodeObject compares against to
                    // decide whether to write an override.
                    return DataMatrixEncodingMode.Default; 
                } 
                else 
                { 
                    return (DataMatrixEncodingMode)this.ViewState[StateKey_DataMatrixEncodingMode]; 
                } 
            } 
            set 
            { 
                this.ViewState[StateKey_DataMatrixEncodingMode] = value; 
            } 
        } 
 

        /// <summary> 
        /// Compaction mode for a PDF417 symbol. 
        /// </summary> 
        [ 
        Browsable(true), 
        Bindable(true), 
        Localizable(true) 
        ] 
        public PDF417CompactionMode PDF417CompactionMode 
        { 
            get 
            { 
                if (this.ViewState[StateKey_PDF417CompactionMode] == null) 
                { 
                    // BuildBarcodeObject copies this setting into the barcode object only when it
                    // differs from Default.
                    return PDF417CompactionMode.Default; 
                } 
                else 
                { 
                    return (PDF417CompactionMode)this.ViewState[StateKey_PDF417CompactionMode]; 
                } 
            } 
            set 
            { 
                this.ViewState[StateKey_PDF417CompactionMode] = value; 
            } 
        } 
 

        /// <summary> 
        /// Truncate the right side of a PDF417 barcode 
        /// </summary> 
        [ 
        Browsable(true), 
        Bindable(true), 
        Localizable(true) 
        ] 
        public bool PDF417Truncate 
        { 
            get 
            { 
                if (this.ViewState[StateKey_PDF417Truncate] == null) 
                { 
                    // False when unset, and BuildBarcodeObject writes the item only when this is
                    // true.
                    return false; 
                } 
                else 
                { 
                    return (bool)this.ViewState[StateKey_PDF417Truncate]; 
                } 
            } 
            set 
            { 
                this.ViewState[StateKey_PDF417Truncate] = value; 
            } 
        } 
 

        /// <summary> 
        /// Error Correction Level for a PDF417 symbol. 
        /// </summary> 
        [ 
        Browsable(true), 
        Bindable(true), 
        Localizable(true) 
        ] 
        public PDF417ErrorLevel PDF417ErrorLevel 
        { 
            get 
            { 
                if (this.ViewState[StateKey_PDF417ErrorLevel] == null) 
                { 
                    // Level0 is the unset value and, as in BuildBarcodeObject, means no override
                    // is written.
                    return PDF417ErrorLevel.Level0; 
                } 
                else 
                { 
                    return (PDF417ErrorLevel)this.ViewState[StateKey_PDF417ErrorLevel]; 
                } 
            } 
            set 
            { 
                this.ViewState[StateKey_PDF417ErrorLevel] = value; 
            } 
        } 


        /// <summary> 
        /// Error Correction Level for a QrCode symbol. 
        /// </summary> 
        [ 
        Browsable(true), 
        Bindable(true), 
        Localizable(true) 
        ] 
        public QRCodeErrorLevel QRCodeErrorLevel 
        { 
            get 
            { 
                if (this.ViewState[StateKey_QRCodeErrorLevel] == null) 
                { 
                    // LevelL is the unset value and the one BuildBarcodeObject treats as "leave as
                    // is".
                    return QRCodeErrorLevel.LevelL; 
                } 
                else 
                { 
                    return (QRCodeErrorLevel)this.ViewState[StateKey_QRCodeErrorLevel]; 
                } 
            } 
            set 
            { 
                this.ViewState[StateKey_QRCodeErrorLevel] = value; 
            } 
        } 


        /// <summary> 
        /// Encoding mode for a QrCode symbol. 
        /// </summary> 
        [ 
        Browsable(true), 
        Bindable(true), 
        Localizable(true) 
        ] 
        public QRCodeEncodingMode QRCodeEncodingMode 
        { 
            get 
            { 
                if (this.ViewState[StateKey_QRCodeEncodingMode] == null) 
                { 
                    // Default is the unset value and is skipped by BuildBarcodeObject.
                    return QRCodeEncodingMode.Default; 
                } 
                else 
                { 
                    return (QRCodeEncodingMode)this.ViewState[StateKey_QRCodeEncodingMode]; 
                } 
            } 
            set 
            { 
                this.ViewState[StateKey_QRCodeEncodingMode] = value; 
            } 
        } 
 

        /// <summary> 
        /// Error Correction Level for a Aztec symbol. 
        /// </summary> 
        [ 
        Browsable(true), 
        Bindable(true), 
        Localizable(true) 
        ] 
        public int AztectErrorLevel 
        { 
            get 
            { 
                if (this.ViewState[StateKey_AztecErrorLevel] == null) 
                { 
                    // 12 is also the literal BuildBarcodeObject compares against, so both places
                    // must change together.
                    return 12; // Default value (12%) 
                } 
                else 
                { 
                    return (int)this.ViewState[StateKey_AztecErrorLevel]; 
                } 
            } 
            set 
            { 
                // Values outside 5 to 95 inclusive are dropped silently. For example, setting 3 or
                // 100 leaves the previous value (or the default of 12) in place.
                if ((value >= 5) && (value <= 95))  // 5% <= value <= 95% 
                { 
                    this.ViewState[StateKey_AztecErrorLevel] = value; 
                } 
            } 
 
        } 
 

        /// <summary> 
        /// Secondary data of the symbol. 
        /// </summary> 
        [ 
        Browsable(true), 
        Bindable(true), 
        Localizable(true) 
        ] 
        public string SecondaryCode 
        { 
            get 
            { 
                if (this.ViewState[StateKey_SecondaryCode] == null) 
                { 
                    // An empty string is the unset value, and BuildBarcodeObject copies secondary
                    // data only when it is non-empty.
                    return ""; 
                } 
                else 
                { 
                    return (string)this.ViewState[StateKey_SecondaryCode]; 
                } 
            } 
            set 
            { 
                this.ViewState[StateKey_SecondaryCode] = value; 
            } 
        } 


        /// <summary> 
        /// Alternate text. 
        /// </summary> 
        [ 
        Browsable(true), 
        Bindable(true), 
        Localizable(true), 
        Category("Appearance"), 
        DefaultValue(""), 
        Description("Alternate Text") 
        ] 
        public string AlternateText 
        { 
            get 
            { 
                object text = this.ViewState[StateKey_AlternateText]; 
                // Missing and null stored values both come back as an empty string, so Render can
                // test Length without a null check.
                return ((text == null) ? string.Empty : (string)text); 
            } 
            set 
            { 
                this.ViewState[StateKey_AlternateText] = value; 
            } 
        } 
 

        /// <summary>
        /// Hidden from the property grid and editor lists; the getter only passes through to the
        /// base font.
        /// </summary>
        [ 
        EditorBrowsable(EditorBrowsableState.Never), 
        Browsable(false) 
        ] 
        public override System.Web.UI.WebControls.FontInfo Font 
        { 
            get 
            { 
                return base.Font;
            } 
        } 
 

        /// <summary>
        /// Passes straight through to the base property; Render emits it as the img title attribute
        /// when non-empty.
        /// </summary>
        public override string ToolTip 
        { 
            get 
            { 
                return base.ToolTip; 
            } 
            set 
            { 
                base.ToolTip = value; 
            } 
        } 
 

        #region "Hidden Properties" 

        /// <summary>
        /// Hidden from the designer and editor lists; the value is kept in the base implementation.
        /// </summary>
        [ 
        Browsable(false), 
        EditorBrowsable(EditorBrowsableState.Never) 
        ] 
        public override string CssClass 
        { 
            get 
            { 
                return base.CssClass; 
            } 
            set 
            { 
                base.CssClass = value; 
            } 
        } 


        /// <summary>
        /// Hidden like CssClass; it passes through to the base property.
        /// </summary>
        [ 
        Browsable(false), 
        EditorBrowsable(EditorBrowsableState.Never) 
        ] 
        public override string AccessKey 
        { 
            get 
            { 
                return base.AccessKey; 
            } 
            set 
            { 
                base.AccessKey = value; 
            } 
        } 
 

        /// <summary>
        /// Only the getter is overridden, so setting false still reaches the base setter, but the
        /// next read sets it back to true.
        /// </summary>
        [ 
        Browsable(false), 
        EditorBrowsable(EditorBrowsableState.Never) 
        ] 
        public override bool EnableViewState 
        { 
            get 
            { 
                // Forcing true on each read keeps the ViewState-backed properties persisting even
                // if something switched it off.
                base.EnableViewState = true; 
                return base.EnableViewState; 
            } 
        } 
 
        #endregion 

        /// <summary> 
        /// Returns the BarcodeImage for the control. 
        /// </summary> 
        public BarcodeImage GetBarcodeImage() 
        { 
            // Builds a new barcode object on each call; the caller owns the returned image and
            // should dispose it.
            BarcodeObject bo = BuildBarcodeObject(); 
            return new BarcodeImage(bo); 
        } 
 
 

        /// <summary> 
        /// Returns the BarcodeObject for the control. 
        /// </summary> 
        public BarcodeObject GetBarcodeObject() 
        { 
            // Each call returns a new object built from the current property values, not a shared
            // instance.
            return BuildBarcodeObject(); 
        } 
 

        /// <summary> 
        /// Sends the contents of the WebControl to the specified HtmlTextWriter. 
        /// </summary> 
        protected override void Render(HtmlTextWriter output) 
        { 
            // Get Style Attributes 
            try 
            { 
                // Copies any LEFT, TOP and POSITION style entries onto the writer, so they attach
                // to the next tag rendered, the outer div. They are then removed from Style; any
                // exception in this block is swallowed and rendering continues.
                output.AddStyleAttribute("LEFT", Style["LEFT"]); 
                output.AddStyleAttribute("TOP", Style["TOP"]); 
                output.AddStyleAttribute("POSITION", Style["POSITION"]); 
                Style.Remove("LEFT"); 
                Style.Remove("TOP"); 
                Style.Remove("POSITION"); 
            } 
            catch (Exception) { } 
 
            // A new GUID on every render gives a fresh cache key each time, and OnInit accepts
            // only values that parse as a GUID.
            string urlpath = Guid.NewGuid().ToString(); 
            BarcodeImage barcodeImage = new BarcodeImage(BuildBarcodeObject()); 
 
            using (barcodeImage)
            {
                // Cache barcode in memory 
                using (MemoryStream memStream = new MemoryStream()) 
                { 
                    // The image is always encoded as JPEG, which matches the image/jpeg content
                    // type OnInit sends.
                    barcodeImage.Save(memStream, ImageFormat.Jpeg); 
                    byte[] dataStream = memStream.ToArray(); 
                    // The bytes stay cached while accessed within five minutes of the last access,
                    // at high priority. The key is new, so Add never collides with an earlier
                    // entry.
                    Page.Cache.Add(urlpath, dataStream, null, System.Web.Caching.Cache.NoAbsoluteExpiration, new TimeSpan(0, 0, 5, 0), System.Web.Caching.CacheItemPriority.High, null); 
                } 
            }
 
            // determine the requested URL 
            System.Web.HttpRequest request = this.Context.Request; 
            // The full URL, including any existing query string, becomes the base of the image
            // src.
            string httpUrl = request.Url.ToString(); 
            string ImageURL; 
 
            // Removes a nbarcode__ parameter left over from a previous render of this control. The
            // removal runs from the parameter name up to the next '&', or to the end of the URL
            // when none follows.
            int paramIndex = httpUrl.IndexOf("nbarcode__" + this.UniqueID); 
            if (paramIndex != -1) 
            { 
                int endIndex = httpUrl.IndexOf("&", paramIndex); 
                if (endIndex != -1) 
                { 
                    httpUrl = httpUrl.Remove(paramIndex, endIndex - paramIndex); 
                } 
                else 
                { 
                    httpUrl = httpUrl.Remove(paramIndex, httpUrl.Length - paramIndex); 
                } 
            } 
            if (httpUrl.IndexOf("?") >= 0) 
            { 
                ImageURL = httpUrl + "&nbarcode__" + this.UniqueID + "=" + urlpath + '&' + this.UniqueID; 
            } 
            else 
            { 
                ImageURL = httpUrl + "?nbarcode__" + this.UniqueID + "=" + urlpath + '&' + this.UniqueID; 
            } 
 
            // Start the Div Element 
            output.RenderBeginTag("div"); 
 
            // Render the Alternate Text Description 
            string altText = AlternateText; 
 
            // The alt attribute is added only when text was set, so an empty alt is never emitted.
            if (altText.Length > 0) 
            { 
                output.AddAttribute(HtmlTextWriterAttribute.Alt, altText); 
            } 
 
            string ToolTipText = ToolTip; 
 
            // Title comes from ToolTip and is likewise emitted only when non-empty.
            if (ToolTipText.Length > 0) 
            { 
                output.AddAttribute(HtmlTextWriterAttribute.Title, ToolTipText); 
            } 
 
            // The src points back at this same page, so the browser's image request runs through
            // this control's OnInit.
            output.AddAttribute(HtmlTextWriterAttribute.Src, ImageURL); 
 
            // The img tag picks up the alt, title and src attributes queued just above and is
            // closed immediately, inside the div.
            output.RenderBeginTag(HtmlTextWriterTag.Img); 
            output.RenderEndTag(); 
 
 
            // End the Div Element 
            output.RenderEndTag(); 
        } 
 

        /// <summary>
        /// Serves the image bytes when the request carries this control's nbarcode__ parameter;
        /// otherwise the page proceeds normally.
        /// </summary>
        protected override void OnInit(EventArgs e) 
        { 
            base.OnInit(e); 
 
            // Without an HTTP context there is no request to inspect, so nothing is done.
            if (Context != null) 
            { 
                System.Web.HttpRequest request = this.Context.Request; 
                System.Web.HttpResponse response = this.Context.Response; 
                // Params searches the query string, form, cookies and server variables, so the key
                // is found in the query string produced by Render.
                string urlpath = request.Params["nbarcode__" + this.UniqueID]; 
        
                // Ordinary page requests lack the parameter and skip straight past the image
                // handling.
                if (urlpath != null) 
                { 
                    object cachedBarcode = null; 
                    Guid imageKey; 
                    try 
                    { 
                        // Barcode images are stored under generated GUID keys only 
                        if (Guid.TryParse(urlpath, out imageKey)) 
                        { 
                            // Look for cached barcode image in memory  
                            cachedBarcode = HttpContext.Current.Cache[urlpath]; 
                            // When the cache entry is gone, session state is checked under the
                            // same key. If session state is unavailable, the exception is caught
                            // below and treated as a miss.
                            if (cachedBarcode == null) 
                            { 
                                // Look for cached barcode image in session state.  
                                cachedBarcode = HttpContext.Current.Session[urlpath]; 
                            } 
                        } 
                    } 
                    catch (Exception) 
                    { 
                        // Any failure during lookup is treated the same as a missing image.
                        cachedBarcode = null; 
                    } 
 
                    // A cached value that is not a byte array is treated as missing.
                    byte[] dataStream = cachedBarcode as byte[]; 
                    if (dataStream != null) 
                    { 
                        // Writes the raw JPEG bytes directly to the output stream.
                        response.ContentType = "image/jpeg"; 
                        response.OutputStream.Write(dataStream, 0, dataStream.Length); 
                        // Ending the response stops the page's own markup from being appended
                        // after the image bytes.
                        response.End(); 
 
                        HttpContext.Current.Cache.Remove(urlpath); 
                    } 
                    else 
                    { 
                        // For an unknown, expired or non-GUID key, this text is written and the
                        // page lifecycle carries on without ending the response.
                        HttpContext.Current.Response.Write("Not Available"); 
                    } 
                } 
            } 
        } 
 

        /// <summary>
        /// Returns true when there is no Page, false when the page has no Site, and otherwise the
        /// Site's DesignMode flag.
        /// </summary>
        bool IsDesignTime 
        { 
            get 
            { 
                if (Page != null) 
                { 
                    if (Page.Site != null) 
                    { 
                        return Page.Site.DesignMode; 
                    } 
                    else 
                    { 
                        return false; 
                    } 
                } 
                else 
                { 
                    return true; 
                } 
            } 
        } 
 

        /// <summary> 
        /// Returns the BarcodeObject for the control 
        /// </summary> 
        internal BarcodeObject BuildBarcodeObject() 
        { 
            // The code and type given here are placeholders that are overwritten a few lines later
            // with this control's values.
            BarcodeObject bo = new BarcodeObject("1234567890", global::Valrozo.Barcodes.BarcodeType.Code128); 
 
            // Configured defaults are applied first, so every per-control value assigned
            // afterwards takes precedence over them.
            BarcodeDefaults.GetInstance().AssignDefaultValues(bo); 
 
            bo.AutoCheckSum = AutoCheckSum; 
 
            // Copies this control's style settings into the barcode object's own style.
            BarcodeStyle.ApplyTo(bo.BarcodeStyle); 
 
            bo.BarcodeType = BarcodeType; 
            bo.Code = Code; 
 
            // The start character is written only when it differs from the configured default.
            if (BarcodeDefaults.GetInstance().DefaultCodabarStartCharacter() != this.CodabarStartCharacter) 
            { 
                bo[BarcodeItemSchema.Instance.CodabarStartCharacter] = CodabarStartCharacter; 
            } 
 
            // The stop character is written only when it is not A, compared against that fixed
            // value.
            if (this.CodabarStopCharacter != CodabarStartStopCharacter.A) 
            { 
                bo[BarcodeItemSchema.Instance.CodabarStopCharacter] = CodabarStopCharacter; 
            } 
 
            // Auto leaves the character set unassigned on the object.
            if (this.Code128CharacterSet != Code128CharacterSet.Auto) 
            { 
                bo[BarcodeItemSchema.Instance.Code128CodeSet] = Code128CharacterSet; 
            } 
 
            if (this.PDF417CompactionMode != PDF417CompactionMode.Default) 
            { 
                bo[BarcodeItemSchema.Instance.PDF417CompactionMode] = PDF417CompactionMode; 
            } 
 
            if (this.PDF417ErrorLevel != PDF417ErrorLevel.Level0) 
            { 
                bo[BarcodeItemSchema.Instance.PDF417ErrorLevel] = PDF417ErrorLevel; 
            } 
 
            // Only true is written; false leaves the item unset.
            if (PDF417Truncate) 
            { 
                bo[BarcodeItemSchema.Instance.PDF417Truncate] = PDF417Truncate; 
            } 
 
            // Null or empty secondary data is not written.
            if (!string.IsNullOrEmpty(SecondaryCode)) 
            { 
                bo[BarcodeItemSchema.Instance.SecondaryCode] = SecondaryCode; 
            } 
 
            if (this.QRCodeErrorLevel != QRCodeErrorLevel.LevelL) 
            { 
                bo[BarcodeItemSchema.Instance.QRCodeErrorLevel] = QRCodeErrorLevel; 
            } 
 
            if (this.QRCodeEncodingMode != QRCodeEncodingMode.Default) 
            { 
                bo[BarcodeItemSchema.Instance.QRCodeEncodingMode] = QRCodeEncodingMode; 
            } 
 
            // Writes the Aztec level only when it differs from the getter's default of 12.
            if (AztectErrorLevel != 12) 
            { 
                bo[BarcodeItemSchema.Instance.AztecErrorLevel] = AztectErrorLevel; 
            } 
 
            // The flag is written only when display is requested.
            if (DisplayStartStopCharacter) 
            { 
                bo[BarcodeItemSchema.Instance.DisplayStartStopCharacter] = true; 
            } 
 
            // The result reflects the control's properties at the moment of the call; later
            // property changes do not alter it.
            return bo; 
        } 
 

        /// <summary> 
        /// Saves the BarcodeWebControl image to the specified file.  
        /// </summary> 
        public void Save(string filename) 
        { 
            // The image is disposed once the file is written, even if Save throws.
            using (BarcodeImage barcode = new BarcodeImage(GetBarcodeObject())) 
            { 
                barcode.Save(filename); 
            } 
        } 
 

        /// <summary> 
        /// Saves the BarcodeWebControl image to the specified file in the  
        /// specified ImageFormat. 
        /// </summary> 
        public void Save(string filename, ImageFormat format) 
        { 
            // Same as the other Save overload, but the caller chooses the image format instead of
            // leaving it to BarcodeImage.
            using (BarcodeImage barcode = new BarcodeImage(GetBarcodeObject())) 
            { 
                barcode.Save(filename, format); 
            } 
        } 
    } 
}
