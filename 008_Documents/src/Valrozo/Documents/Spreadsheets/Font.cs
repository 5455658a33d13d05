using ie = Valrozo.Documents.Spreadsheets;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Represents a font definition inside a spreadsheet
    /// </summary>
    public class Font : IChangeNotifier
    {
        Int32 font_index_;
        Stylesheet2 stylesheet_;
        ChangeHandler handler_;

        #region Constructors 

        #region Font()

        /// <summary>
        /// Creates a new instance of Font object.
        /// </summary>
        public Font()
        {
            // These defaults are assigned before any handler can be registered, so building a font
            // never raises a change notification.
            this.FontSize = 11;
            this.FontName = "Calibri";
            this.FontFamilyNumbering = 2;
            // The default color is a theme reference with index 1, not an explicit color value.
            var fc = new ThemeColor();
            fc.ThemeIndex = 1;
            this.Color = fc;
        }
        #endregion Font() 

        /// <summary>
        /// Creates a new instance of the class
        /// </summary>
        /// <returns></returns>
        internal static ie::Font CreateDefault()
        {
            // This repeats the same defaults that the parameterless constructor already assigns,
            // so the result matches a plain new Font().
            ie::Font font = new ie::Font();
            font.FontSize = 11;
            font.FontName = "Calibri";
            font.FontFamilyNumbering = 2;
            ThemeColor fc = new ThemeColor();
            fc.ThemeIndex = 1;
            font.Color = fc;
            return font;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Font" /> class.
        /// </summary>
        /// <param name="font_index">The index of the font to read from the workbook.</param>
        /// <param name="stylesheet">The stylesheet that contains the font settings.</param>
        internal Font(Int32 font_index, Stylesheet2 stylesheet)
        {
            // The stylesheet and index are kept so that this font stays linked to its stored
            // entry.
            font_index_ = font_index;
            stylesheet_ = stylesheet;
            // The prototype must be captured before copying, because IsDirty compares against it
            // later. An index outside the stylesheet's font list fails here.
            this.prototype_ = stylesheet.GetFonts()[font_index];
            // The copy runs before any handler is registered, so loading a font raises no change
            // notifications.
            SheetXmlConverter.CopyFont(prototype_, this);
        }

        #endregion Constructors 

        #region Properties (18) 

        #region bold_

        bool? bold_;
        /// <summary>
        /// Gets or sets a value indicating whether the font is displayed in bold characters.
        /// A null value indicates that the current setting is reset to its original default,
        /// as specified by the settings for this field.
        /// </summary>
        public Boolean? Bold
        {
            get { return this.bold_; }
            set
            {
                // Setting a value equal to the current one returns early, so the observer only
                // hears about real changes. Every setter below follows the same pattern.
                if (this.bold_ == value)
                    return;
                this.bold_ = value;
                if (handler_ != null)
                    handler_();
            }
        }

        #endregion bold_

        #region Italic Property

        bool? italic_;
        /// <summary>
        /// Gets or sets a value indicating whether the font is displayed in italic characters.
        /// A null value indicates that the current setting is reset to its original default,
        /// as specified by the settings for this field.
        /// </summary>
        public Boolean? Italic
        {
            get { return this.italic_; }
            set
            {
                if (this.italic_ == value)
                    return;
                this.italic_ = value;
                if (handler_ != null)
                    handler_();
            }
        }

        #endregion Italic Property

        #region Strike Property

        bool? strike_;
        /// <summary>
        /// Gets or sets a value indicating whether text in this font should have a line displayed through it.
        /// A null value indicates that the current setting is reset to its original default,
        /// as specified by the settings for this field.
        /// </summary>
        public Boolean? Strike
        {
            get { return this.strike_; }
            set
            {
                if (this.strike_ == value)
                    return;
                this.strike_ = value;
                if (handler_ != null)
                    handler_();
            }
        }

        #endregion Strike Property

        #region Condense Property

        bool? condensed_;
        /// <summary>
        /// Gets or sets a value indicating whether text in this font should be condensed.
        /// A null value indicates that the current setting is reset to its original default,
        /// as specified by the settings for this field.
        /// </summary>
        public Boolean? Condense
        {
            get { return this.condensed_; }
            set
            {
                if (this.condensed_ == value)
                    return;
                this.condensed_ = value;
                if (handler_ != null)
                    handler_();
            }
        }

        #endregion Condense Property

        #region Extend Property

        bool? extend_;
        /// <summary>
        /// Gets or sets a value indicating whether text in this font should be in an extended width.
        /// A null value indicates that the current setting is reset to its original default,
        /// as specified by the settings for this field.
        /// </summary>
        public Boolean? Extend
        {
            get { return this.extend_; }
            set
            {
                if (this.extend_ == value)
                    return;
                this.extend_ = value;
                if (handler_ != null)
                    handler_();
            }
        }

        #endregion Extend Property

        #region Outline Property

        bool? outline_;
        /// <summary>
        /// Gets or sets a value indicating whether text in this font should be displayed as an outline.
        /// A null value indicates that the current setting is reset to its original default,
        /// as specified by the settings for this field.
        /// </summary>
        public Boolean? Outline
        {
            get { return this.outline_; }
            set
            {
                if (this.outline_ == value)
                    return;
                this.outline_ = value;
                if (handler_ != null)
                    handler_();
            }
        }

        #endregion Outline Property

        #region Shadow Property

        bool? shadow_;
        /// <summary>
        /// Gets or sets a value indicating whether text in this font should have a shadow displayed.
        /// A null value indicates that the current setting is reset to its original default,
        /// as specified by the settings for this field.
        /// </summary>
        public Boolean? Shadow
        {
            get { return this.shadow_; }
            set
            {
                if (this.shadow_ == value)
                    return;
                this.shadow_ = value;
                if (handler_ != null)
                    handler_();
            }
        }

        #endregion Shadow Property

        #region Underline Property

        UnderlineType? underline_;
        /// <summary>
        /// Gets or sets the specified type of underline for this font.
        /// A null value indicates that the current setting is reset to its original default,
        /// as specified by the settings for this field.
        /// </summary>
        public UnderlineType? Underline
        {
            get { return this.underline_; }
            set
            {
                if (this.underline_ == value)
                    return;
                this.underline_ = value;
                if (handler_ != null)
                    handler_();
            }
        }

        #endregion Underline Property

        #region VerticalAlignment

        VerticalAlignmentRunType? vertical_alignment_;
        /// <summary>
        /// Gets or sets the vertical alignment of text in this font.
        /// </summary>
        public VerticalAlignmentRunType? VerticalTextAlignment
        {
            get { return this.vertical_alignment_; }
            set
            {
                if (this.vertical_alignment_ == value)
                    return;
                this.vertical_alignment_ = value;
                if (handler_ != null)
                    handler_();
            }
        }

        #endregion VerticalAlignment

        #region Size Property

        double? size_;
        /// <summary>
        /// Gets or sets the size of the text in the current font, in points.
        /// A null value indicates that the current setting is reset to its original default,
        /// as specified by the settings for this field.
        /// </summary>
        public Double? FontSize
        {
            get { return this.size_; }
            set
            {
                // This is an exact nullable comparison, while Equals uses NearlyEquals. A tiny
                // change still notifies, even though the font may then compare equal to its
                // prototype.
                if (this.size_ == value)
                    return;
                this.size_ = value;
                if (handler_ != null)
                    handler_();
            }
        }
        #endregion Size Property

        #region Color Property

        Color color_;
        /// <summary>
        /// Gets or sets the color of the text in the current font.
        /// </summary>
        public Color Color
        {
            get { return this.color_; }
            set
            {
                // This compares references unless Color overloads ==. Assigning an equal but
                // separate instance is treated as a change.
                if (this.color_ == value)
                    return;
                this.color_ = value;
                if (handler_ != null)
                {
                    handler_();
                    // The new color is subscribed to the same handler only when a handler already
                    // exists. A color assigned before registration, such as the constructor
                    // default, is never subscribed. The old color is not unsubscribed.
                    if (color_ != null)
                        ((IChangeNotifier)color_).RegisterChangeNotificationHandler(handler_);
                }
            }
        }
        #endregion Color Property

        #region Name Property

        String font_name_;
        /// <summary>
        /// Gets or sets the name of the font to use for displaying text.
        /// A null value indicates that the current setting is reset to its original default,
        /// as specified by the settings for this field.
        /// </summary>
        public String FontName
        {
            get { return this.font_name_; }
            set
            {
                if (this.font_name_ == value)
                    return;
                this.font_name_ = value;
                if (handler_ != null)
                    handler_();
            }
        }
        #endregion Name Property

        #region FamilyNumbering

        Int32? family_numbering_;
        /// <summary>
        /// Gets or sets the general family which the specified font belongs to.
        /// </summary>
        public Int32? FontFamilyNumbering
        {
            get { return this.family_numbering_; }
            set
            {
                if (this.family_numbering_ == value)
                    return;
                this.family_numbering_ = value;
                if (handler_ != null)
                    handler_();
            }
        }

        #endregion FamilyNumbering Property

        #region Charset Property

        Int32? charset_;
        /// <summary>
        /// Gets or sets the character set which specifies the character intended for a given font.
        /// </summary>
        public Int32? FontCharSet
        {
            get { return this.charset_; }
            set
            {
                if (this.charset_ == value)
                    return;
                this.charset_ = value;
                if (handler_ != null)
                    handler_();
            }
        }

        #endregion Charset Property

        #region Scheme

        FontSchemeType? scheme_;
        /// <summary>
        /// Gets or sets the scheme of the specified font.
        /// </summary>
        public FontSchemeType? FontScheme
        {
            get { return this.scheme_; }
            set
            {
                if (this.scheme_ == value)
                    return;
                this.scheme_ = value;
                if (handler_ != null)
                    handler_();
            }
        }
        #endregion Scheme Property

        #region prototype_ Property

        Font prototype_;

        /// <summary>
        /// Gets the font definition to use as model.
        /// </summary>
        /// <value>The prototype.</value>
        internal Font Prototype
        {
            get { return this.prototype_; }
            private set { this.prototype_ = value; }
        }
        #endregion Prototype Property

        #region IsDirty Property

        internal Boolean IsDirty
        {
            // A font with no prototype, such as one built by new Font(), has Prototype null, so
            // Equals returns false and the font always reports dirty.
            get { return !this.Equals(Prototype); }
        }

        #endregion

        #endregion Properties 

        #region Methods (7) 

        #region Equals(object)

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns>
        /// true if obj and this instance are the same type and represent
        /// the same value; otherwise, false.
        /// </returns>
        public override Boolean Equals(Object obj)
        {
            // Only Font instances can match; any other type, or null, compares unequal.
            ie::Font font = obj as ie::Font;
            if (font == null)
                return false;
            if (!this.Bold.Equals(font.Bold))
                return false;
            if (!this.Italic.Equals(font.Italic))
                return false;
            if (!this.Strike.Equals(font.Strike))
                return false;
            if (!this.Condense.Equals(font.Condense))
                return false;
            if (!this.Extend.Equals(font.Extend))
                return false;
            if (!this.Outline.Equals(font.Outline))
                return false;
            if (!this.Shadow.Equals(font.Shadow))
                return false;
            if (!this.Underline.Equals(font.Underline))
                return false;
            if (!this.VerticalTextAlignment.Equals(font.VerticalTextAlignment))
                return false;
            // Sizes are compared with a tolerance rather than exactly, so sizes that differ only
            // by rounding count as equal.
            if (!DoubleExtensions.NearlyEquals(this.FontSize, font.FontSize))
                return false;
            // Two null colors count as equal. Otherwise the comparison uses Color.Equals.
            if (this.Color != null)
            {
                if (!this.Color.Equals(font.Color))
                    return false;
            }
            else if (font.Color != null)
                return false;
            if (!this.FontFamilyNumbering.Equals(font.FontFamilyNumbering))
                return false;
            if (!this.FontCharSet.Equals(font.FontCharSet))
                return false;
            if (!this.FontScheme.Equals(font.FontScheme))
                return false;
            // Font names are compared ignoring case, so "calibri" matches "Calibri".
            if (String.Compare(this.FontName, font.FontName, true) != 0)
                return false;
            return true;
        }

        #endregion Equals(object) 

        #region IsMatchingStyle(Font)

        /// <summary>
        /// Determines whether two instances of the <see cref="Font" /> class are equal
        /// in respect to the settings that affect the actual font face used for rendering.
        /// </summary>
        /// <param name="other">An instance of <see cref="Font" /> to compare against.</param>
        /// <returns><strong>true</strong> if the instances are the same, <strong>false</strong> otherwise.</returns>
        internal Boolean IsMatchingStyle(ie::Font other)
        {
            // Unlike Equals, this ignores color, vertical alignment, family numbering, charset and
            // scheme, because it only covers what selects the rendered face.
            if (ReferenceEquals(other, null))
                return false;
            if (!this.Bold.Equals(other.Bold))
                return false;
            if (!this.Italic.Equals(other.Italic))
                return false;
            if (!this.Strike.Equals(other.Strike))
                return false;
            if (!this.Condense.Equals(other.Condense))
                return false;
            if (!this.Extend.Equals(other.Extend))
                return false;
            if (!this.Outline.Equals(other.Outline))
                return false;
            if (!this.Shadow.Equals(other.Shadow))
                return false;
            if (!this.Underline.Equals(other.Underline))
                return false;
            if (!DoubleExtensions.NearlyEquals(this.FontSize, other.FontSize))
                return false;
            if (String.Compare(this.FontName, other.FontName, true) != 0)
                return false;
            return true;
        }

        #endregion IsMatchingStyle(Font) 

        #region MatchesExactly(Font)

        /// <summary>
        /// Determines whether all the settings of the given font equal those of this instance.
        /// </summary>
        /// <param name="other">An instance of <see cref="Font" /> to compare against.</param>
        /// <returns><strong>true</strong> if the instances are the same, <strong>false</strong> otherwise.</returns>
        internal Boolean MatchesExactly(ie::Font other)
        {
            // The cast to Object sends the call to the Equals override above, so all fields take
            // part, including color and scheme.
            return this.Equals((Object)other);
        }

        #endregion MatchesExactly(Font) 

        #region ToDrawingFont()

        /// <summary>
        /// Gets the native font.
        /// </summary>
        /// <returns></returns>
        internal System.Drawing.Font ToDrawingFont()
        {
            // A null style flag is treated the same as false, so it adds nothing to the style.
            var style = System.Drawing.FontStyle.Regular;
            // Set the font style if necessary.
            if (Bold != null)
            {
                if (Bold.Value)
                    style |= System.Drawing.FontStyle.Bold;
            }
            if (Italic != null)
            {
                if (Italic.Value)
                    style |= System.Drawing.FontStyle.Italic;
            }
            if (Strike != null)
            {
                if (Strike.Value)
                    style |= System.Drawing.FontStyle.Strikeout;
            }
            if (Underline != null)
            {
                // Any underline type other than None maps to a single underline, because
                // System.Drawing has only one underline style.
                if (Underline != UnderlineType.None)
                    style |= System.Drawing.FontStyle.Underline;
            }
            // A null charset falls back to 1. A value above 255 is silently truncated by the byte
            // cast.
            var charset = (Byte)(FontCharSet ?? 1);
            // This requires FontSize to be set, since .Value throws when it is null. A null
            // FontName is passed through to the System.Drawing constructor unchanged.
            var font = new System.Drawing.Font(this.FontName, (float)this.FontSize.Value, style, System.Drawing.GraphicsUnit.Point, charset);
            return font;
        } 
        #endregion ToDrawingFont()

        #region IChangeNotifier Members

        void IChangeNotifier.RegisterChangeNotificationHandler(ChangeHandler handler)
        {
            // Only one handler is held, so registering again replaces the previous handler.
            this.handler_ = handler;
        }

        void IChangeNotifier.UnregisterChangeNotificationHandler()
        {
            this.handler_ = null;
        }

        #endregion

        #endregion Methods

        // The other spellings of attach and detach that callers use.
        void IChangeNotifier.a(ChangeHandler handler) { ((IChangeNotifier)this).RegisterChangeNotificationHandler(handler); }
        void IChangeNotifier.a() { ((IChangeNotifier)this).UnregisterChangeNotificationHandler(); }
        void IChangeNotifier.Attach(ChangeHandler handler) { ((IChangeNotifier)this).RegisterChangeNotificationHandler(handler); }
        void IChangeNotifier.Detach() { ((IChangeNotifier)this).UnregisterChangeNotificationHandler(); }
        void IChangeNotifier.Register(ChangeHandler handler) { ((IChangeNotifier)this).RegisterChangeNotificationHandler(handler); }
        void IChangeNotifier.UnRegister() { ((IChangeNotifier)this).UnregisterChangeNotificationHandler(); }
        void IChangeNotifier.SetChangeHandler(ChangeHandler handler) { ((IChangeNotifier)this).RegisterChangeNotificationHandler(handler); }
        void IChangeNotifier.Dispose() { ((IChangeNotifier)this).UnregisterChangeNotificationHandler(); }
        void IChangeNotifier.AddSpreadsheetChangedHandler(ChangeHandler handler) { ((IChangeNotifier)this).RegisterChangeNotificationHandler(handler); }
        void IChangeNotifier.RemoveSpreadsheetChangedHandler() { ((IChangeNotifier)this).UnregisterChangeNotificationHandler(); }
 
    }

    #region Fonts

    /// <summary>
    /// Represents a list of <see cref="Font" /> objects that comprise font
    /// information for the spreadsheet.
    /// </summary>
    public class Fonts : List<Font>
    {
        /// <summary>
        /// Null leaves the flag unset; it is independent of the fonts actually held in the list.
        /// </summary>
        private Boolean? known_fonts_;
        /// <summary>
        /// Specifies that this font collection contains only fonts that 
        /// are expressed in the default theme font.
        /// This also includes any specific overrides for scripts other 
        /// than the default, but excludes any absolute overrides 
        /// (i.e. not overriding the default).
        /// If any value is specified for a script, then the value in this 
        /// element overrides the value specified.
        /// </summary>
        public Boolean? KnownFonts
        {
            get { return this.known_fonts_; }
            set { this.known_fonts_ = value; }
        }
    }
    #endregion Fonts
}
