/*
 * Holds the drawing settings for one piece of text: brush, font, string format, canvas, spacing,
 * an index, the text itself and a link back to its owning text element. Each setting is a plain
 * getter and setter pair with no checks or side effects.
 */
using System;
using System.Drawing;

class TextSegment
{
	private Brush2 scheme;
    private Font font;
    private StringFormat alignment;
    private int index;
    private TextItemBase owner;
    private string text;
    private Canvas style;

    /// <summary>
    /// Never set by a constructor, so it stays 0 until assigned, unlike the owner's spacing, which
    /// starts at 5.
    /// </summary>
    internal float Spacing;

	#region Constructor(s)

    /// <summary>
    /// Chains to the three-argument constructor with an empty string, so the text starts empty
    /// rather than null.
    /// </summary>
    internal TextSegment(TextItemBase element, int indentLevel): this(element, indentLevel, string.Empty)
    {
    }

    /// <summary>
    /// The brush, font, format and canvas stay null until their setters are called.
    /// </summary>
    internal TextSegment(TextItemBase element, int indentLevel, string bullet) 
    {
        this.owner = element;
        this.index = indentLevel;
        this.text = bullet;
    }

    #endregion

	#region Properties

    internal Brush2 Scheme()
    {
        return this.scheme;
    }

    internal void Scheme(Brush2 value)
    {
        this.scheme = value;
    }

    internal Font Font()
    {
        return this.font;
    }

    /// <summary>
    /// Accepts null, while the owner's font setter throws on null.
    /// </summary>
    internal void Font(Font value)
    {
        this.font = value;
    }

    internal StringFormat Alignment()
    {
        return this.alignment;
    }

    internal void Alignment(StringFormat value)
    {
        this.alignment = value;
    }

    internal int Index()
    {
        return this.index;
    }

    internal void Index(int value)
    {
        this.index = value;
    }

    internal TextItemBase Owner()
    {
        return this.owner;
    }

    internal void Owner(TextItemBase value)
    {
        this.owner = value;
    }

    internal string Text()
    {
        return this.text;
    }

    internal void Text(string value)
    {
        this.text = value;
    }

    internal Canvas Style()
    {
        return this.style;
    }

    internal void Style(Canvas value)
    {
        this.style = value;
    }
    #endregion

}
