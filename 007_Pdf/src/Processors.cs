/*
 * Implements a form text field widget plus three field formats that each turn a page into a
 * display string. TextFieldWidget reads and writes its settings in the field's PDF dictionary and
 * the widget dictionary that GetWidget returns: value, default value, maximum length, default
 * appearance, highlight, alignment, background and flag bits. It draws its text either into a new
 * normal appearance per widget (UpdateAppearances) or straight onto page graphics
 * (PositionWidgets); both go through DrawText. Kids are matched to Children by index, so the two
 * must keep the same order. DateFieldFormat, TimeStampFormat and NumericFieldFormat override
 * GetValue to give a creation date, a fixed timestamp or a page count.
 */
using System;
using System.Drawing;

internal class TextFieldWidget : FormWidgetBase
{
    /// <summary>
    /// Starts as black. The DefaultColor getter overwrites it whenever the widget has a DA entry,
    /// so it keeps the last colour parsed, or black if none was ever found.
    /// </summary>
    private RgbColor defaultColor;
    /// <summary>
    /// Holds one ChildWidgetRef per entry of the Kids array as it stood at construction. Position i
    /// here matches kid i.
    /// </summary>
    private WidgetCollection children;

    internal TextFieldWidget(PdfDictionary dictionary, ObjectResolver resolver) : base(dictionary, resolver)
    {
        this.defaultColor = new RgbColor((byte)0, (byte)0, (byte)0);
        PdfArray kids = this.GetKids();
        this.children = new WidgetCollection();
        if (kids != null)
        {
            for (int i = 0; i < kids.Count(); i++)
            {
                // A kid that does not resolve to a dictionary becomes null but is still added, so
                // the child indices stay aligned with the Kids array.
                PdfDictionary kid = resolver.Resolve(kids.Get(i)) as PdfDictionary;
                ChildWidgetRef child = new ChildWidgetRef(this, i, kid);
                this.children.Add(child);
            }
        }
    }

    /// <summary>
    /// Builds a fresh form object sized to the child's bounds, or to the field's widget bounds when
    /// no context is given. It draws the text into it and stores a reference to it as the N entry
    /// of AP. A null widget is ignored.
    /// </summary>
    private void SetNormalAppearance(PdfDictionary widget, PageContext context)
    {
        if (widget != null)
        {
            PdfDictionary appearance = this.Resolver().Resolve(widget.Get("AP")) as PdfDictionary;
            // With no existing appearance dictionary a new one is stored, its normal appearance of
            // the right size holding the drawn text.
            if (appearance == null)
            {
                appearance = new PdfDictionary();
                RectangleF bounds = context == null ? this.GetWidgetBounds() : context.GetBounds();
                Drawable drawable = new Drawable(bounds.Size);
                this.DrawText(drawable.GetGraphics(), context);
                appearance.Set("N", new PdfReference(drawable));
                widget.Set("AP", appearance);
                return;
            }
            // With an AP dictionary already present, only its N entry is replaced. Any other
            // appearance entries it holds are left in place.
            RectangleF bBox = context == null ? this.GetWidgetBounds() : context.GetBounds();
            Drawable formObject = new Drawable(bBox.Size);
            this.DrawText(formObject.GetGraphics(), context);
            appearance.Set("N", new PdfReference(formObject));
            widget.Set("AP", appearance);
        }
    }

    /// <summary>
    /// Regenerates the normal appearance of every kid widget, passing each one's ChildWidgetRef as
    /// context so its own bounds are used. A field without kids treats the dictionary from
    /// GetWidget as its single widget.
    /// </summary>
    internal override void UpdateAppearances()
    {
        base.UpdateAppearances();
        PdfArray kids = this.GetKids();
        if (kids != null)
        {
            for (int i = 0; i < kids.Count(); i++)
            {
                PdfDictionary value = this.Resolver().Resolve(kids.Get(i)) as PdfDictionary;
                this.SetNormalAppearance(value, this.Children.GetItem(i));
            }
        }
        else
        {
            PdfDictionary metadata = this.GetWidget(this.Dictionary, this.Resolver());
            // A null context makes SetNormalAppearance and DrawText fall back to
            // GetWidgetBounds().
            this.SetNormalAppearance(metadata, null);
        }
    }

    /// <summary>
    /// Paints the text directly onto page graphics rather than into appearance objects. For each
    /// kid on a LoadedPage, the kid's own page is used, because kids can sit on different pages.
    /// Otherwise everything goes onto this.Page.
    /// </summary>
    internal override void PositionWidgets()
    {
        base.PositionWidgets();
        PdfArray kids = this.GetKids();
        if (kids != null)
        {
            for (int num = 0; num < kids.Count(); num++)
            {
                PageContext context = this.Children.GetItem(num);
                if (this.Page is LoadedPage)
                {
                    this.DrawText(context.GetPage().GetGraphics(), context);
                }
                else
                {
                    this.DrawText(this.Page.GetGraphics(), context);
                }
            }
        }
        else
        {
            this.DrawText(this.Page.GetGraphics(), null);
        }
    }

    /// <summary>
    /// Gets the border, brushes, font and format from GetDrawInfo for the given child context. It
    /// then works out the string to show and passes everything to Renderer.DrawText on the supplied
    /// graphics, either a page or a form object.
    /// </summary>
    private void DrawText(PageContext2 page, PageContext context)
    {
        FormWidgetBase.FieldDrawInfo borderInfo;
        this.GetDrawInfo(out borderInfo, context);
        // When GetFlatten() is false the border rectangle is moved to the origin, because the text is
        // drawn into a form object whose own coordinates start at zero.
        if (!base.GetFlatten())
        {
            borderInfo.Bounds.Location = new PointF(0f, 0f);
        }
        string text = this.Value;
        // A password field shows one asterisk per character of the stored value: "abc" is drawn as
        // "***". The real value is never drawn.
        if (this.IsPassword)
        {
            text = string.Empty;
            for (int i = 0; i < this.Value.Length; i++)
            {
                text = text + "*";
            }
        }
        // Word wrap is switched off here whatever IsMultiline says, and it is switched off on the
        // format object that GetDrawInfo returned.
        borderInfo.Format.SetWordWrap(false);
        DrawContext textItem = new DrawContext(borderInfo.Bounds, borderInfo.BackBrush, borderInfo.ForeBrush, borderInfo.BorderPen, borderInfo.BorderKind, borderInfo.BorderWidth, borderInfo.ShadowBrush, borderInfo.Rotation);
        Renderer.DrawText(page, textItem, text, borderInfo.Font, borderInfo.Format);
    }

    /// <summary>
    /// For single-line fields the size comes from measuring the value at 12pt in a font built from
    /// layout. Multiline fields always get 12.5 without measuring.
    /// </summary>
    internal override float GetAutoFontSize(BlendMode layout)
    {
        float num = 12f;
        FontStyle font = new FontStyle(layout, 12f);
        if (!this.IsMultiline)
        {
            SizeF ef = font.MeasureString(this.Value);
            float width = ef.Width;
            // Scales the 12pt size by how much of the usable width the text needs: usable width is
            // the box width less 4 times GetBorderWidth() on both sides. Example: box 100 wide, GetBorderWidth() 1, text
            // 120 wide at 12pt gives 12*96/120 = 9.6. An empty value gives a zero width and the
            // division yields infinity, which the cap below turns into 12.
            num = (12f * ((this.GetWidgetBounds().Size.Width - (4f * this.GetBorderWidth())))) / width;
            // The scaled size is used only when it is at most 12. Wider boxes never enlarge the
            // text beyond 12pt.
            if (!(num > 12f))
            {
                return num;
            }
            return 12f;
        }
        return 12.5f;
    }

    /// <summary>
    /// Maps the widget's H name to a highlight mode: "P" gives Push, "N" gives None and "O" gives
    /// Outline. A null name value or any other name, including "I", gives Invert.
    /// </summary>
    private Priority ParseHighlightMode(PdfName name)
    {
        string str;
        if ((str = name.Value()) != null)
        {
            if (!(str == "P"))
            {
                if (str == "N")
                {
                    return Priority.None;
                }
                if (str == "O")
                {
                    return Priority.Outline;
                }
            }
            else
            {
                return Priority.Push;
            }
        }
        return Priority.Invert;
    }

    /// <summary>
    /// Reverses ParseHighlightMode. Invert and any value not listed both map to "I", so writing
    /// then reading a mode returns the same mode.
    /// </summary>
    private string ToHighlightName(Priority mode)
    {
        switch (mode)
        {
            case Priority.None:
                return "N";

            case Priority.Outline:
                return "O";

            case Priority.Push:
                return "P";
        }
        return "I";
    }

    /// <summary>
    /// Writes the colour as the BG array of the widget's MK dictionary, creating MK when it is
    /// missing. It then sets NeedAppearances on the loaded form so that viewers rebuild the field's
    /// look. Nothing happens if the field has no widget dictionary.
    /// </summary>
    private void SetBackground(RgbColor color)
    {
        PdfDictionary metadata = this.GetWidget(this.Dictionary, this.Resolver());
        if (metadata != null)
        {
            if (metadata.ContainsKey("MK"))
            {
                PdfDictionary characteristics = this.Resolver().Resolve(metadata.Get("MK")) as PdfDictionary;
                PdfArray background = color.ToPdfArray();
                characteristics.Set("BG", background);
            }
            else
            {
                PdfDictionary dictionary2 = new PdfDictionary();
                PdfArray background2 = color.ToPdfArray();
                dictionary2.Set("BG", background2);
                metadata.Set("MK", dictionary2);
            }
            base.GetLoadedForm().SetNeedAppearances(true);
        }
    }

    public RgbColor BackgroundColor
    {
        get
        {
            return this.GetBackgroundColor();
        }
        set
        {
            this.SetBackground(value);
        }
    }

    /// <summary>
    /// Reads DV through GetFieldEntry and returns null when it is missing or not a string. The
    /// setter rejects null, writes DV on the field dictionary itself and marks the field changed.
    /// </summary>
    public string DefaultValue
    {
        get
        {
            string str = null;
            ByteEncoding str2 = FormWidgetBase.GetFieldEntry(this.Dictionary, this.Resolver(), "DV", true) as ByteEncoding;
            if (str2 != null)
            {
                str = str2.Text();
            }
            return str;
        }
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("DefaultValue");
            }
            string str = value;
            this.Dictionary.SetString("DV", str);
            this.SetChanged(true);
        }
    }

    /// <summary>
    /// Getter: parses the text colour out of the widget's DA string, or returns the cached colour
    /// when there is none.
    /// </summary>
    public RgbColor DefaultColor
    {
        get
        {
            PdfDictionary metadata = this.GetWidget(this.Dictionary, this.Resolver());
            if ((metadata != null) && metadata.ContainsKey("DA"))
            {
                ByteEncoding str = this.Resolver().Resolve(metadata.Get("DA")) as ByteEncoding;
                this.defaultColor = this.GetTextColor(str.Text());
            }
            return this.defaultColor;
        }
        set
        {
            // The setter keeps the font name and size already in DA. It looks for DA on the widget
            // first, then on the field dictionary, and replaces only the colour. With no DA
            // anywhere, the name and size come from GetFont(). In every case the new DA is written
            // to the widget dictionary.
            PdfDictionary metadata = this.GetWidget(this.Dictionary, this.Resolver());
            float num = 0f;
            string str = null;
            if ((metadata != null) && metadata.ContainsKey("DA"))
            {
                PdfDictionary dictionary2 = this.Resolver().Resolve(base.GetLoadedForm().GetResources().Get("Font")) as PdfDictionary;
                ByteEncoding str3 = metadata.Get("DA") as ByteEncoding;
                str = this.ParseFont(str3.Text(), out num);
                PdfReference reference = dictionary2.Get(str) as PdfReference;
                reference.Target();
            }
            else if ((metadata != null) && this.Dictionary.ContainsKey("DA"))
            {
                PdfDictionary dictionary4 = this.Resolver().Resolve(base.GetLoadedForm().GetResources().Get("Font")) as PdfDictionary;
                ByteEncoding str4 = this.Dictionary.Get("DA") as ByteEncoding;
                str = this.ParseFont(str4.Text(), out num);
                PdfReference reference2 = dictionary4.Get(str) as PdfReference;
                reference2.Target();
            }
            if (str != null)
            {
                DefaultAppearance code = new DefaultAppearance();
                code.SetFontName(str);
                code.SetFontSize(num);
                code.SetTextColor(value);
                metadata.Set("DA", new ByteEncoding(code.ToString()));
            }
            else
            {
                DefaultAppearance code2 = new DefaultAppearance();
                code2.SetFontName(this.GetFont().Name());
                code2.SetFontSize(this.GetFont().Size());
                code2.SetTextColor(value);
                metadata.Set("DA", new ByteEncoding(code2.ToString()));
            }
        }
    }

    public Priority HighlightMode
    {
        get
        {
            PdfDictionary metadata = this.GetWidget(this.Dictionary, this.Resolver());
            // None is returned when the widget has no H entry, which differs from the Invert
            // fallback used for unknown names.
            Priority none = Priority.None;
            if (metadata.ContainsKey("H"))
            {
                PdfName name = this.Resolver().Resolve(metadata.Get("H")) as PdfName;
                none = this.ParseHighlightMode(name);
            }
            return none;
        }
        set
        {
            // Always writes the mode to the widget dictionary, never to the field dictionary.
            this.GetWidget(this.Dictionary, this.Resolver()).Set("H", new PdfName(this.ToHighlightName(value)));
        }
    }

    public bool IsComb
    {
        get
        {
            // Tests the Comb bit of the flags as inherited from parent fields. The setter ORs in
            // or masks out only that bit, so the other flags are preserved.
            return ((base.GetInheritedFieldFlags() & DocumentFlags.Comb) != 0);
        }
        set
        {
            if (value)
            {
                base.ChangeFieldFlags(base.GetInheritedFieldFlags() | DocumentFlags.Comb);
            }
            else
            {
                base.ChangeFieldFlags(base.GetInheritedFieldFlags() & ~DocumentFlags.Comb);
            }
        }
    }

    public WidgetCollection Children
    {
        get
        {
            return this.children;
        }
    }

    /// <summary>
    /// Returns 0 when no MaxLen is found through GetFieldEntry or it is not an integer. The setter
    /// stores any int as given and marks the field changed.
    /// </summary>
    public int MaxLength
    {
        get
        {
            int num = 0;
            PdfInteger number = FormWidgetBase.GetFieldEntry(this.Dictionary, this.Resolver(), "MaxLen", true) as PdfInteger;
            if (number != null)
            {
                num = number.IntValue();
            }
            return num;
        }
        set
        {
            int num = value;
            this.Dictionary.Set("MaxLen", num);
            this.SetChanged(true);
        }
    }

    public bool IsMultiline
    {
        get
        {
            // Same bit pattern as IsComb, using the Multiline flag. Turning it on does not stop
            // DrawText from disabling word wrap.
            return ((base.GetInheritedFieldFlags() & DocumentFlags.Multiline) != 0);
        }
        set
        {
            if (value)
            {
                base.ChangeFieldFlags(base.GetInheritedFieldFlags() | DocumentFlags.Multiline);
            }
            else
            {
                base.ChangeFieldFlags(base.GetInheritedFieldFlags() & ~DocumentFlags.Multiline);
            }
        }
    }

    public bool IsPassword
    {
        get
        {
            // Drives the asterisk masking in DrawText. Only what is drawn is masked, and V keeps
            // the real text.
            return ((base.GetInheritedFieldFlags() & DocumentFlags.Password) != 0);
        }
        set
        {
            if (value)
            {
                base.ChangeFieldFlags(base.GetInheritedFieldFlags() | DocumentFlags.Password);
            }
            else
            {
                base.ChangeFieldFlags(base.GetInheritedFieldFlags() & ~DocumentFlags.Password);
            }
        }
    }

    public bool IsScrollable
    {
        get
        {
            // Inverted flag: the field counts as scrollable while DoNotScroll is clear. Setting
            // true clears the bit and setting false sets it.
            return ((base.GetInheritedFieldFlags() & DocumentFlags.DoNotScroll) == 0);
        }
        set
        {
            if (value)
            {
                base.ChangeFieldFlags(base.GetInheritedFieldFlags() & ~DocumentFlags.DoNotScroll);
            }
            else
            {
                base.ChangeFieldFlags(base.GetInheritedFieldFlags() | DocumentFlags.DoNotScroll);
            }
        }
    }

    public bool IsSpellChecked
    {
        get
        {
            // Inverted like IsScrollable: spell checking is on while DoNotSpellCheck is clear.
            return ((base.GetInheritedFieldFlags() & DocumentFlags.DoNotSpellCheck) == 0);
        }
        set
        {
            if (value)
            {
                base.ChangeFieldFlags(base.GetInheritedFieldFlags() & ~DocumentFlags.DoNotSpellCheck);
            }
            else
            {
                base.ChangeFieldFlags(base.GetInheritedFieldFlags() | DocumentFlags.DoNotSpellCheck);
            }
        }
    }

    /// <summary>
    /// Returns the text of V found through GetFieldEntry, or an empty string when V is absent or
    /// not a string. DrawText and GetAutoFontSize therefore never see null.
    /// </summary>
    public string Value
    {
        get
        {
            ByteEncoding str = FormWidgetBase.GetFieldEntry(this.Dictionary, this.Resolver(), "V", true) as ByteEncoding;
            if (str != null)
            {
                return str.Text();
            }
            return string.Empty;
        }
        set
        {
            // On a read-only field the value is left unchanged and only SetChanged(false) is called.
            if ((base.GetInheritedFieldFlags() & DocumentFlags.ReadOnly) == 0)
            {
                if (value == null)
                {
                    throw new ArgumentNullException("text");
                }
                // V is always written to the field dictionary, even when the field has kid
                // widgets.
                this.Dictionary.Set("V", new ByteEncoding(value));
                PdfDictionary metadata = this.GetWidget(this.Dictionary, this.Resolver());
                // NeedAppearances is raised in three cases. The first is when the widget has no MK
                // dictionary. The second is when the loaded form already needs appearances. The
                // third is when the field dictionary itself has no AP entry, so viewers redraw the
                // new value.
                if (!(this.Resolver().Resolve(metadata.Get("MK")) is PdfDictionary) || ((base.GetLoadedForm() != null && base.GetLoadedForm().GetNeedAppearances()) || !this.Dictionary.ContainsKey("AP")))
                {
                    base.GetLoadedForm().SetNeedAppearances(true);
                }
                this.SetChanged(true);
            }
            else
            {
                this.SetChanged(false);
            }
        }
    }

    public BorderSide Alignment
    {
        get
        {
            PdfDictionary metadata = this.GetWidget(this.Dictionary, this.Resolver());
            // Left is the default when the widget has no Q entry. Otherwise Q's integer is cast
            // straight to BorderSide.
            BorderSide alignment = BorderSide.Left;
            if (metadata.ContainsKey("Q"))
            {
                PdfInteger number = metadata.Get("Q") as PdfInteger;
                alignment = (BorderSide)number.IntValue();
            }
            return alignment;
        }
        set
        {
            // Writes the enum's integer value as Q on the widget dictionary.
            this.GetWidget(this.Dictionary, this.Resolver()).Set("Q", new PdfInteger((int)value));
        }
    }
}

/// <summary>
/// Produces a document's creation date as text for a page. By default the pattern is
/// day/month/four-digit year, with the slashes quoted so they print as literal '/' rather than the
/// culture's date separator.
/// </summary>
internal class DateFieldFormat : DynamicFieldBase
{
    private string format;

    public DateFieldFormat()
    {
        this.format = "dd'/'MM'/'yyyy";
    }

    public DateFieldFormat(Font document) : base(document)
    {
        this.format = "dd'/'MM'/'yyyy";
    }

    public DateFieldFormat(Font document, Brush2 field) : base(document, field)
    {
        this.format = "dd'/'MM'/'yyyy";
    }

    public DateFieldFormat(Font document, RectangleF bounds) : base(document, bounds)
    {
        this.format = "dd'/'MM'/'yyyy";
    }

    /// <summary>
    /// The result depends on the kind of the page's current page. Host contexts and loaded pages
    /// read the creation date from the document Info.
    /// </summary>
    protected internal override string GetValue(PageContext2 page)
    {
        string str = null;
        // A host context takes the date from its ownerDocument when that is a PdfDocument, else from its GetOwnerDocument(); a
        // loaded page always reads it from a PdfDocument. Any other page yields null.
        if (page.GetCurrentPage() is HostContext)
        {
            HostContext host = PageNodeBase.GetPageBlock(page);
            if (host.GetOwner().ownerDocument is PdfDocument)
            {
                PdfDocument csy = host.GetOwner().ownerDocument as PdfDocument;
                return csy.Info().GetCreationDate().ToString(this.format);
            }
            return host.GetOwnerDocument().Info().GetCreationDate().ToString(this.format);
        }
        if (page.GetCurrentPage() is LoadedPage)
        {
            PdfDocument csy2 = PageNodeBase.GetPage(page).GetDocument() as PdfDocument;
            str = csy2.Info().GetCreationDate().ToString(this.format);
        }
        // Null here means the current page was neither a HostContext nor a LoadedPage.
        return str;
    }

    /// <summary>
    /// Any .NET DateTime format string may be set. It is applied with the current culture when
    /// GetValue runs.
    /// </summary>
    public string Format
    {
        get
        {
            return this.format;
        }
        set
        {
            this.format = value;
        }
    }
}

/// <summary>
/// Produces a fixed timestamp string. The time is read once from DateTime.Now in each constructor,
/// so every GetValue call on one instance returns the same text.
/// </summary>
internal class TimeStampFormat : StaticFieldBase
{
    private DateTime timestamp;
    private string format;

    public TimeStampFormat()
    {
        this.timestamp = DateTime.Now;
        // hh is the 12-hour clock, 01 to 12, and the pattern has no AM/PM marker. The quoted '/'
        // and ':' print literally.
        this.format = "dd'/'MM'/'yyyy hh':'mm':'ss";
    }

    public TimeStampFormat(Font document) : base(document)
    {
        this.timestamp = DateTime.Now;
        this.format = "dd'/'MM'/'yyyy hh':'mm':'ss";
    }

    public TimeStampFormat(Font document, Brush2 field) : base(document, field)
    {
        this.timestamp = DateTime.Now;
        this.format = "dd'/'MM'/'yyyy hh':'mm':'ss";
    }

    public TimeStampFormat(Font document, RectangleF bounds) : base(document, bounds)
    {
        this.timestamp = DateTime.Now;
        this.format = "dd'/'MM'/'yyyy hh':'mm':'ss";
    }

    /// <summary>
    /// Ignores the page entirely; only timestamp and format matter.
    /// </summary>
    protected internal override string GetValue(PageContext2 page)
    {
        return this.timestamp.ToString(this.format);
    }

    public string Format
    {
        get
        {
            return this.format;
        }
        set
        {
            this.format = value;
        }
    }
}

/// <summary>
/// Produces the total page count of the document that owns the page as text.
/// </summary>
internal class NumericFieldFormat : DynamicFieldBase
{
    private NumberedHeadingStyle numberStyle;

    public NumericFieldFormat()
    {
        // Every constructor starts with decimal numbering.
        this.numberStyle = NumberedHeadingStyle.Decimal;
    }

    public NumericFieldFormat(Font document) : base(document)
    {
        this.numberStyle = NumberedHeadingStyle.Decimal;
    }

    public NumericFieldFormat(Font document, Brush2 field) : base(document, field)
    {
        this.numberStyle = NumberedHeadingStyle.Decimal;
    }

    public NumericFieldFormat(Font document, RectangleF bounds) : base(document, bounds)
    {
        this.numberStyle = NumberedHeadingStyle.Decimal;
    }

    /// <summary>
    /// Chooses the page source the same way as DateFieldFormat.GetValue, but returns a page count
    /// instead of a date.
    /// </summary>
    protected internal override string GetValue(PageContext2 page)
    {
        string str = null;
        if (page.GetCurrentPage() is HostContext)
        {
            HostContext host = PageNodeBase.GetPageBlock(page);
            if (host.GetOwner().ownerDocument is PdfDocument)
            {
                PdfDocument csy = host.GetOwner().ownerDocument as PdfDocument;
                // When csy is a PdfDocument the number is shown with the plain ToString, and NumberStyle is
                // not applied.
                return csy.GetPages().GetCount().ToString();
            }
            // When the host's owner document is not a PdfDocument, the pages are counted through
            // the owner's sections and formatted with NumberStyle.
            return NumberFormatter.Format(host.GetOwner().GetSections().GetDocument().PageList().GetCount(), this.NumberStyle);
        }
        if (page.GetCurrentPage() is LoadedPage)
        {
            PdfDocument csy2 = PageNodeBase.GetPage(page).GetDocument() as PdfDocument;
            // For a loaded page, the document's page count is formatted with NumberStyle. Any
            // other page kind leaves str null.
            str = NumberFormatter.Format(csy2.GetPages().GetCount(), this.NumberStyle);
        }
        return str;
    }

    /// <summary>
    /// Only affects the NumberFormatter paths. The PdfDocument branch under a host context ignores
    /// it.
    /// </summary>
    public NumberedHeadingStyle NumberStyle
    {
        get
        {
            return this.numberStyle;
        }
        set
        {
            this.numberStyle = value;
        }
    }
}
