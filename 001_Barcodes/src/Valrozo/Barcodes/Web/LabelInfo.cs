using System;
using System.Drawing;
using System.Web.UI.WebControls;


namespace Valrozo.Barcodes.Web
{
    /// <summary>
    /// Represents the barcode label settings for a <see cref="BarcodeWeb"/> control.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	[System.Web.AspNetHostingPermission(System.Security.Permissions.SecurityAction.LinkDemand, Level = System.Web.AspNetHostingPermissionLevel.Minimal)]
	public sealed class LabelInfo
    {
        /// <summary>
        /// Indices into the state-bit array. The font uses the seven slots 2 to 8, so text
        /// alignment starts at 9. StateCount (12) is the minimum array length.
        /// </summary>
        private const int pstyle = 0, pspace = 1, pfont = 2, ptextalignment = 9, pvalue = 10, pvisible = 11;
        internal const int StateCount = 12;

        private BarcodeWebStyle wstyle; private string fkey; private long[] vbit; private FontInfo windoer;

        /// <summary>
        /// Resets the settings that hold the default values.
        /// </summary>
        public void ClearDefaults()
        {
            // Each setting is cleared only when its current value, which may be the fallback,
            // matches the cleared state. Font.IsEmpty creates the font object if none exists yet.
            if (ForeColor.IsEmpty) WrapLabelForeColor_Reset(); if (Space.IsEmpty) WrapLabelSpace_Reset(); if (Font.IsEmpty) WrapLabelFont_NullOutInner();
            if (Text.Length == 0) WrapLabelText_Reset(); if (TextAlignment == StringAlignment.Center) WrapLabelTextAlignment_Reset(); if (!Visible) WrapLabelVisible_Reset();
        }

        /// <summary>
        /// stateBits must hold at least StateCount entries, or the lookups below index past its
        /// end.
        /// </summary>
        internal LabelInfo(BarcodeWebStyle ownerStyle, string persisterKey, long[] stateBits)
        {
            this.wstyle = ownerStyle; this.fkey = persisterKey; this.vbit = stateBits;
        }


        private string WrapToKey(string name)
        {
            // The prefix lets several labels share one owner ViewState without key clashes.
            return this.fkey + name;
        }


        private long WrapToState(int i)
        {
            return this.vbit[i];
        }


        /// <summary>
        /// Gets whether this instance is empty.
        /// </summary>
        public bool IsEmpy
        {
            // True only when no setting bit is set and the font is also empty.
            get { return !this.WrapForeColor() && !this.wstyle.IsBitSet(this.WrapToState(pspace)) && Font.IsEmpty && !this.wstyle.IsBitSet(this.WrapToState(pvalue)) && !this.wstyle.IsBitSet(this.WrapToState(ptextalignment)) && !this.wstyle.IsBitSet(this.WrapToState(pvisible)); }
        }


        /// <summary>
        /// Resets this label settings to the empty state. Call this method if you want to use control settings instead.
        /// </summary>
        public void Reset()
        {
            // Clears every setting, and each key is removed together with its bit so reads fall
            // back to defaults. The order does not matter.
            this.WrapLabelFont_NullOutInner(); this.WrapLabelSpace_Reset(); this.WrapLabelTextAlignment_Reset(); this.WrapLabelText_Reset(); this.WrapLabelVisible_Reset(); this.WrapLabelForeColor_Reset();
        }


        private void WrapLabelForeColor_Reset()
        {
            this.wstyle.ViewState.Remove(this.WrapToKey("C_C"));
            this.wstyle.ClearBit(this.WrapToState(pstyle));
        }


        private void WrapLabelSpace_Reset()
        {
            this.wstyle.ViewState.Remove(this.WrapToKey("C_S"));
            this.wstyle.ClearBit(this.WrapToState(pspace));
        }


        private void WrapLabelTextAlignment_Reset()
        {
            this.wstyle.ViewState.Remove(this.WrapToKey("C_TA"));
            this.wstyle.ClearBit(this.WrapToState(ptextalignment));
        }


        private void WrapLabelText_Reset()
        {
            this.wstyle.ViewState.Remove(this.WrapToKey("C_T"));
            this.wstyle.ClearBit(this.WrapToState(pvalue));
        }


        private void WrapLabelFont_NullOutInner()
        {
            // Nulling the font makes the next Font access build a fresh instance over the same
            // bits.
            this.Font.Reset(); this.windoer = null;
        }


        private void WrapLabelVisible_Reset()
        {
            this.wstyle.ViewState.Remove(this.WrapToKey("C_V"));
            this.wstyle.ClearBit(this.WrapToState(pvisible));
        }


        private bool WrapForeColor()
        {
            return this.wstyle.IsBitSet(this.WrapToState(pstyle));
        }


        internal BarcodeWebStyle Owner { get { return this.wstyle; } }


        /// <summary>
        /// Gets or sets the color of the label text. Set to <see cref="Color.Empty"/> to use the value from the owner control.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.TypeConverter(typeof(WebColorConverter))]
        [System.ComponentModel.DefaultValue(typeof(Color), "")]
        [System.ComponentModel.Description("ForeColor")]
        public Color ForeColor
        {
            get { return this.WrapForeColor() ? (Color)this.wstyle.ViewState[this.WrapToKey("C_C")] : BarcodeDefaults.GetInstance().GetTopLabel().ForeColor; }
            // A value equal to the host default is not stored, so a fresh label keeps reading
            // through to the host.
            set { if (BarcodeDefaults.GetInstance().GetTopLabel().ForeColor != value) { this.wstyle.ViewState[this.WrapToKey("C_C")] = value; this.wstyle.SetBit(this.WrapToState(pstyle)); } else this.WrapLabelForeColor_Reset(); }
        }


        /// <summary>
        /// Gets or sets the horizontal space between two adjacent barcode characters, in pixels. Set <see cref="Unit.Empty"/> to use the value from the owner control.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(typeof(Unit), "")]
        [System.ComponentModel.Description("Space")]
        public Unit Space
        {
            get { return this.wstyle.IsBitSet(this.WrapToState(pspace)) ? (Unit)this.wstyle.ViewState[this.WrapToKey("C_S")] : new Unit((double)BarcodeDefaults.GetInstance().GetTopLabel().Space); }
            // Negative values throw. A value within 0.0001 of the host default, for example
            // 2.00005 against 2, is not stored. Only Value is compared, so the unit type plays no
            // part in that check.
            set { if (value.Value < 0) throw new System.ArgumentOutOfRangeException();  if (Math.Abs(BarcodeDefaults.GetInstance().GetTopLabel().Space - value.Value) > 0.0001) { this.wstyle.ViewState[this.WrapToKey("C_S")] = value; this.wstyle.SetBit(this.WrapToState(pspace)); } else this.WrapLabelSpace_Reset(); }
        }


        /// <summary>
        /// Gets the font settings for label text.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Description("Font")]
        public FontInfo Font
        {
            // The font object is created on first access and owns the seven bits at indices 2 to
            // 8. It shares this label's key prefix, so its ViewState keys must not collide with
            // the C_ keys used here.
            get { if (this.windoer == null) this.windoer = new FontInfo(this.wstyle, this.fkey, new long[] { this.vbit[pfont], this.vbit[pfont + 1], this.vbit[pfont + 2], this.vbit[pfont + 3], this.vbit[pfont + 4], this.vbit[pfont + 5], this.vbit[pfont + 6] }); return this.windoer; }
        }


        /// <summary>
        /// Gets or sets the horizontal barcode value text alignment.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("TextAlignment")]
        public StringAlignment TextAlignment
        {
            get { return this.wstyle.IsBitSet(this.WrapToState(ptextalignment)) ? (StringAlignment)this.wstyle.ViewState[this.WrapToKey("C_TA")] : BarcodeDefaults.GetInstance().GetTextAlignment(); }
            // As with ForeColor, a value equal to the host alignment is not written to ViewState.
            set { if (BarcodeDefaults.GetInstance().GetTextAlignment() != value) { this.wstyle.ViewState[this.WrapToKey("C_TA")] = value; this.wstyle.SetBit(this.WrapToState(ptextalignment)); } else this.WrapLabelTextAlignment_Reset(); }
        }


        /// <summary>
        /// Gets or sets the value text for barcode. The default value is an empty string.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("FontInfo_Strikeout")]
        public string Text
        {
            // Without a stored value this returns an empty string, never null.
            get { return this.wstyle.IsBitSet(this.WrapToState(pvalue)) ? (string)this.wstyle.ViewState[this.WrapToKey("C_T")] : ""; }
            // Null or empty input is ignored and does not clear stored text. Use Reset or
            // ClearDefaults for that.
            set { if (!string.IsNullOrEmpty(value)) { this.wstyle.ViewState[this.WrapToKey("C_T")] = value; this.wstyle.SetBit(this.WrapToState(pvalue)); } }
        }


        /// <summary>
        /// Gets or sets whether to show the barcode label. Default value is <b>false</b>.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Visible")]
        [System.ComponentModel.Category("Appearance")]
        public bool Visible
        {
            get { return this.wstyle.IsBitSet(this.WrapToState(pvisible)) ? (bool)this.wstyle.ViewState[this.WrapToKey("C_V")] : false; }
            // False is never stored, because false is already the fallback. Setting false removes a
            // stored true.
            set { if (value) { this.wstyle.ViewState[this.WrapToKey("C_V")] = value; this.wstyle.SetBit(this.WrapToState(pvisible)); } else this.WrapLabelVisible_Reset(); }
        }
    }
}
