using System;
using System.Drawing;

/// <summary>
/// Base class for elements that consist of text lines, each separated by a '\n' character.
/// </summary>
internal abstract class TextItemBase : VisualElement
{
	#region Fields & constants(s)

    /// <summary>
    /// Represents the delimiter character to separate text values.
    /// </summary>
    protected static readonly char[] LineSeparators = new[] { '\n' };
    /// <summary>
    /// These values are read by the renderer, not by this class.
    /// </summary>
    private Brush2 scheme;
    private Font font;
    private StringFormat alignment;
    private float padding;
    private ItemCollection3 items;
    private Canvas style;
    private float spacing;
    /// <summary>
    /// Handlers are kept in private delegates and attached or detached only through the Add and
    /// Remove methods.
    /// </summary>
    private ProgressEventHandler itemChanged;
    private SelectionEventHandler elementChanged;

	#endregion

	#region Events

    /// <summary>
    /// Attaches a handler that is notified when an item changes.
    /// </summary>
    public void AddItemChanged(ProgressEventHandler value)
    {
        this.itemChanged += value;
    }

    /// <summary>
    /// Detaches a handler that is notified when an item changes.
    /// </summary>
    public void RemoveItemChanged(ProgressEventHandler value)
    {
        this.itemChanged -= value;
    }

    /// <summary>
    /// Attaches a handler that is notified when the element changes.
    /// </summary>
    public void AddElementChanged(SelectionEventHandler value)
    {
        this.elementChanged += value;
    }

    /// <summary>
    /// Detaches a handler that is notified when the element changes.
    /// </summary>
    public void RemoveElementChanged(SelectionEventHandler value)
    {
        this.elementChanged -= value;
    }

	#endregion

	#region Constructor(s)

    internal TextItemBase()
    {
        // These defaults are repeated in every constructor and must stay in step.
        this.padding = 10;
        this.spacing = 5;
    }

    internal TextItemBase(Font font)
    {
        this.padding = 10;
        this.spacing = 5;

        // Goes through the setter so that a null font throws ArgumentNullException.
        this.Font(font);
    }

    internal TextItemBase(ItemCollection3 items)
    {
        this.padding = 10;
        this.spacing = 5;
        // A null collection is rejected here, while Items() creates an empty one for the other
        // constructors.
        if (items == null)
        { throw new ArgumentException("Items collection can't be null", "items"); }
        this.items = items;
    }

	#endregion

	#region Method(s)

    /// <summary>
    /// Creates a set of strings, each string matches a line.
    /// </summary>
    /// <param name="text">Indicates a string value to be split by '\n' character.</param>
    protected static ItemCollection3 SplitLines(string text)
    {
        if (text == null)
            throw new ArgumentNullException("text");
        // Splits only on '\n', so "a\r\nb" keeps '\r' on the first line. A trailing '\n' adds a
        // final empty line: "a\n" gives two lines.
        return new ItemCollection3(text.Split(LineSeparators));
    }

	/// <summary>
	/// Draws the element at the specified position.
	/// </summary>
	public override void Draw(PageContext2 gfx, float x, float y)
	{
		// A new renderer is built on each call, so no drawing state carries over between calls.
		new ElementRenderer(this).Draw(gfx, x, y);
	}

	/// <summary>
	/// Draws the element at the origin.
	/// </summary>
    protected override void DrawAtOrigin(PageContext2 gfx)
	{
		new ElementRenderer(this).Draw(gfx, PointF.Empty);
	}

    /// <summary>
    /// Measures the element in a drawing layout.
    /// </summary>
    /// <param name="wf">Specifies the element to lay out.</param>
    /// <returns>Returns the layout result.</returns>
    protected override LayoutResult Measure(ElementBase wf)
    {
		var ep = new ElementRenderer(this);
		return ep.Measure(wf);
    }

    /// <summary>
    /// Notifies the attached handlers that an item has changed.
    /// </summary>
    internal void OnItemChanged(ItemEventArgs args)
    {
        // Checks for handlers first, because invoking a delegate with none attached throws
        // NullReferenceException.
        if (this.HasItemChanged() == true)
        { itemChanged(this, args); }
    }

    /// <summary>
    /// Notifies the attached handlers that the element has changed.
    /// </summary>
    internal void OnElementChanged(ElementEventArgs args)
    {
        if (this.HasElementChanged() == true)
        { elementChanged(this, args); }
    }

	#endregion

	#region Properties

    public Brush2 Scheme()
    {
        return this.scheme;
    }

	public void Scheme(Brush2 value)
	{
		this.scheme = value;
	}

    /// <summary>
    /// Gets or sets the font object of an element.
    /// </summary>
    public Font Font()
    {
        return this.font;
    }

	/// <summary>
	/// Gets or sets the font object of an element.
	/// </summary>
	public void Font(Font value)
	{
		if (value == null)
			throw new ArgumentNullException("font");

		this.font = value;
	}

    public float Padding()
    {
        return this.padding;
    }

	public void Padding(float value)
	{
		this.padding = value;
	}

    /// <summary>
    /// Collection of this item's lines.
    /// </summary>
    public ItemCollection3 Items()
    {
        // Created on first access, so Items() never returns null.
        if (this.items == null)
            this.items = new ItemCollection3();
        return this.items;
    }

    public Canvas Style()
    {
        return this.style;
    }

	public void Style(Canvas value)
	{
		this.style = value;
	}

    /// <summary>
    /// Gets a value that indicates whether any handler is attached for item changes.
    /// </summary>
    internal bool HasItemChanged()
    {
		return (this.itemChanged != null);
    }

    /// <summary>
    /// Gets a value that indicates whether any handler is attached for element changes.
    /// </summary>
    internal bool HasElementChanged()         
	{
		return (this.elementChanged != null);
    }

    public StringFormat Alignment()
    {
        return this.alignment;
    }

	public void Alignment(StringFormat value)
	{
		this.alignment = value;
	}

    public float Spacing()
    {
        return this.spacing;
    }

	public void Spacing(float value)
	{
		this.spacing = value;
	}
	#endregion

}
