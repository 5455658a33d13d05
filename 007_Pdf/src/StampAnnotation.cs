using System;
using System.Drawing;

/// <summary>
/// This class represents a stamp annotation.
/// </summary>
internal class StampAnnotation : Annotation
{
    #region Fields (2)

    private AnnotationAppearance appearance;
    private StampName name;

    #endregion Fields

    #region Constructors (3)

    // Public Constructors (3) 

    /// <summary>
    /// Initializes a new instance of the <see cref="StampAnnotation"/> class.
    /// </summary>
    public StampAnnotation()
    {
        // Draft is the starting name, but it is only written to the dictionary when SetStampName
        // is called.
        this.name = StampName.Draft;
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="StampAnnotation"/> class.
    /// </summary>
    /// <param name="rectangle">The annotation rectangle, defining the location of the stamp on the page.</param>
    public StampAnnotation(RectangleF rectangle) : base(rectangle)
    {
        this.name = StampName.Draft;
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="StampAnnotation"/> class.
    /// </summary>
    /// <param name="rectangle">The annotation rectangle, defining the location of the stamp on the page.</param>
    /// <param name="text">The text that must be displayed for the annotation.</param>
    /// <exception cref="ArgumentNullException">
    /// <para><paramref name="text"/> is null.</para>
    /// </exception>
    public StampAnnotation(RectangleF rectangle, string text)
        : base(rectangle)
    {
        this.name = StampName.Draft;

        // The rectangle has already been passed to the base constructor before this check, so a
        // null text throws after the base is initialised.
        if (text == null)
            throw new ArgumentNullException("text");
        
        this.Text = text;
    }

    #endregion Constructors

    #region Methods (6)

    // Protected Methods (2) 

    /// <summary>
    /// Writes the subtype of the annotation to its <see cref="PdfDictionary"/>.
    /// </summary>
    protected override void WriteSubtype()
    {
        // The base runs first so this Subtype entry overwrites whatever the base may have set.
        base.WriteSubtype();

        this.Dictionary.Set("Subtype", new PdfName("Stamp"));
    }
    /// <summary>
    /// Adds the appearance of the annotation to its <see cref="PdfDictionary"/>.
    /// </summary>
    protected override void WriteAppearance()
    {
        base.WriteAppearance();

        // The AP entry is written only when an appearance exists and has a stream; an appearance
        // created by GetAppearance but never drawn adds nothing.
        if (this.appearance != null && this.appearance.Stream != null)
            this.Dictionary.Set("AP", this.appearance);
    }

    // Public Methods (4) 

    /// <summary>
    /// Gets the <see cref="AnnotationAppearance"/> of the annotation.
    /// </summary>
    public AnnotationAppearance GetAppearance()
    {
        // Created lazily, so calling GetAppearance alone is enough for PrepareAppearance to find
        // an appearance object.
        if (this.appearance == null)
            this.appearance = new AnnotationAppearance(this);

        return this.appearance;
    }
    /// <summary>
    /// Sets the <see cref="AnnotationAppearance"/> of the annotation.
    /// </summary>
    public void SetAppearance(AnnotationAppearance value)
    {
        if (!object.ReferenceEquals(this.appearance, value))
            this.appearance = value;
    }
    /// <summary>
    /// Gets the <see cref="StampName"/> of the annotation.
    /// </summary>
    public StampName GetStampName()
    {
        return this.name;
    }
    /// <summary>
    /// Sets the <see cref="StampName"/> of the annotation.
    /// </summary>
    public void SetStampName(StampName value)
    {
        // Unlike the constructors, this writes the Name entry at once, so the dictionary only
        // holds a Name after an explicit set.
        this.name = value;

        this.Dictionary.SetName("Name", StampNameConverter.ToStampLabel(this.name));
    }
    
    #endregion Methods
}
