/*
 * Widget annotation for a form field. It holds the border style, appearance characteristics,
 * highlight mode, quadding, parent field and optional appearance objects, and writes them into its
 * dictionary. Some setters write their entry straight away (H, Q, AS, Parent). WriteSubtype and
 * WriteAppearance fill in Subtype, BS, the print flag, AP, MK, AS and DA when the annotation is
 * written. WriteAppearance raises the changed event first, so subscribers can update appearances
 * before AP is chosen. The additional actions, the default appearance and the mouse-over and
 * normal appearances are created lazily by their getters.
 */
using System;

/// <summary>
/// This class represents the widget annotation of a form field.
/// </summary>
internal class WidgetAnnotation : Annotation
{
    #region Fields (11)

    private WidgetActions actions;
    private BorderSide quadding;
    private AnnotationAppearance normalAppearance;
    private string appearanceState;
    private BorderStyle borderStyle = new BorderStyle();
    private DefaultAppearance defaultAppearance;
    private LayoutInfo mouseOverAppearance;
    /// <summary>
    /// Starts as Invert, so H stays unwritten until SetHighlightMode receives a different value.
    /// </summary>
    private Priority highlight = Priority.Invert;
    private ControlBase parent;
    private AppearanceCharacteristics markup = new AppearanceCharacteristics();
    private EventHandler changed;

    #endregion Fields

    #region Constructors (1)

    public WidgetAnnotation()
    {
    }

    #endregion Constructors

    #region Methods (7)

    internal void AddChanged(EventHandler handler)
    {
        this.changed += handler;
    }
    internal void RemoveChanged(EventHandler handler)
    {
        this.changed -= handler;
    }
    internal AnnotationAppearance GetNormalAppearance()
    {
        return this.normalAppearance;
    }
    /// <summary>
    /// Any value not listed, Invert included, falls through to I.
    /// </summary>
    private string ToHighlightName(Priority value)
    {
        switch (value)
        {
            case Priority.None:
                return "N";
            case Priority.Outline:
                return "O";
            case Priority.Push:
                return "P";
            default:
                return "I";
        }
    }
    protected override void WriteSubtype()
    {
        base.WriteSubtype();

        // Print is ORed into the existing flags, so flags set earlier, such as Hidden, are kept.
        base.Flags = this.Flags | AnnotationFlags.Print;
        this.Dictionary.Set("Subtype", new PdfName("Widget"));
        this.Dictionary.Set("BS", this.borderStyle);
    }
    protected virtual void OnChanged(EventArgs e)
    {
        if (this.changed != null)
            this.changed(this, e);
    }
    /// <summary>
    /// Writes the appearance entries of the widget.
    /// </summary>
    protected override void WriteAppearance()
    {
        base.WriteAppearance();

        this.OnChanged(new EventArgs());

        // A mouse-over appearance takes precedence: it becomes AP, MK is set to null and AS is
        // left as it is. Otherwise AP is the normal appearance only if that has a Normal stream,
        // MK gets the markup and AS is set to null.
        if (this.mouseOverAppearance != null)
        {
            this.Dictionary.Set("AP", this.mouseOverAppearance);
            this.Dictionary.Set("MK", (ContentEntry)null);
        }
        else
        {
            if (this.normalAppearance != null && this.normalAppearance.Normal != null)
                this.Dictionary.Set("AP", this.normalAppearance);
            else
                this.Dictionary.Set("AP", (ContentEntry)null);

            this.Dictionary.Set("MK", this.markup);
            this.Dictionary.Set("AS", (ContentEntry)null);
        }

        // DA is written only after GetDefaultAppearance has been called at least once, using the
        // string it builds.
        if (this.defaultAppearance != null)
            this.Dictionary.Set("DA", new ByteEncoding(this.defaultAppearance.ToAppearanceString()));
    }

    #endregion Methods

    #region Properties (19)

    public WidgetActions GetAdditionalActions()
    {
        if (this.actions == null)
        {
            this.actions = new WidgetActions();
            // Registered under AA on the first call; later calls return the same object.
            this.Dictionary.Set("AA", this.actions);
        }

        return this.actions;
    }
    public AnnotationAppearance GetNormalAppearanceStream()
    {
        if (this.normalAppearance == null)
            this.normalAppearance = new AnnotationAppearance(this);

        return this.normalAppearance;
    }
    public void SetNormalAppearance(AnnotationAppearance value)
    {
        // Only the field changes here; WriteAppearance reads it when choosing AP.
        if (!object.ReferenceEquals(this.normalAppearance, value))
            this.normalAppearance = value;
    }
    internal string GetAppearanceState()
    {
        return this.appearanceState;
    }
    internal void SetAppearanceState(string value)
    {
        if (this.appearanceState != value)
        {
            this.appearanceState = value;
            // Written immediately, but WriteAppearance sets AS to null again unless a mouse-over
            // appearance is present.
            this.Dictionary.SetName("AS", value);
        }
    }
    public DefaultAppearance GetDefaultAppearance()
    {
        if (this.defaultAppearance == null)
            this.defaultAppearance = new DefaultAppearance();

        return this.defaultAppearance;
    }
    public LayoutInfo GetMouseOverAppearance()
    {
        if (this.mouseOverAppearance == null)
            this.mouseOverAppearance = new LayoutInfo();

        return this.mouseOverAppearance;
    }
    public void SetMouseOverAppearance(LayoutInfo value)
    {
        this.mouseOverAppearance = value;
    }
    public Priority GetHighlight()
    {
        return this.highlight;
    }
    public void SetHighlightMode(Priority value)
    {
        if (this.highlight != value)
        {
            this.highlight = value;
            this.Dictionary.SetName("H", this.ToHighlightName(this.highlight));
        }
    }
    public ControlBase GetParent()
    {
        return this.parent;
    }
    public void SetParent(ControlBase value)
    {
        if (!object.ReferenceEquals(this.parent, value))
        {
            this.parent = value;

            // A null parent removes the Parent entry rather than writing a null reference. Passing
            // the same object again does nothing.
            if (this.parent != null)
            {
                this.Dictionary.Set("Parent", new PdfReference(this.parent));
                return;
            }

            this.Dictionary.Remove("Parent");
        }
    }
    public BorderSide GetQuadding()
    {
        return this.quadding;
    }
    public void SetQuadding(BorderSide value)
    {
        if (this.quadding != value)
        {
            this.quadding = value;
            // Stored as the enum's integer value.
            this.Dictionary.Set("Q", new PdfInteger((int)this.quadding));
        }
    }
    public AppearanceCharacteristics GetMarkup()
    {
        return this.markup;
    }
    public BorderStyle GetBorderStyle()
    {
        return this.borderStyle;
    }

    #endregion Properties
}
