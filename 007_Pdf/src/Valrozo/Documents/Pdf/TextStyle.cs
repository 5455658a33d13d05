using System;

namespace Valrozo.Documents.Pdf;

/// <summary> 
/// Represents the style used to draw text: font, brushes, pens and format.
/// </summary> 
internal class TextStyle
{
    //Fields

    ///<summary>Represents the background brush.</summary> 
    private Brush2 mBackground;
    ///<summary>Represents the pen to be used to for painting borders.</summary> 
    private Canvas mBorderPen;
    ///<summary>Represents the font to be used.</summary> 
    private Font mFont;
    ///<summary>Represents the text format.</summary> 
    private StringFormat mFormat;
    ///<summary>Represents the brush to be used to for painting the content.</summary> 
    private Brush2 mTextBrush;
    ///<summary>Represents the pen to be used for highlighting.</summary> 
    private Canvas mHighlightPen;


    //Constructor
    ///<summary>Initializes a new instance of the TextStyle class.</summary> 
    public TextStyle()
    {
        // Only text brush and border pen get defaults; background, format and highlight pen stay
        // null until set.
        mTextBrush = KnownBrushes.Black;
        // The border pen is taken from NamedColors, while the text brush comes from KnownBrushes.
        mBorderPen = NamedColors.Black;
    }

    /// <summary>Initializes a new instance of the TextStyle class using the parameters specifed.</summary> 
    /// <param name="font">Font object to use.</param> 
    /// <param name="fontBrush">Brush to be used to draw content.</param> 
    /// <param name="borderPen">Pen to be used to draw borders.</param> 
    public TextStyle(Font font, Brush2 fontBrush, Canvas borderPen)
    {
        //Check for null values
        if (font == null) throw new ArgumentNullException("font");
        // All three arguments are required here, unlike the setters of TextBrush and BorderPen,
        // which accept null.
        if (fontBrush == null) throw new ArgumentNullException("fontBrush");
        if (borderPen == null) throw new ArgumentNullException("borderPen");


        mFont = font;
        mTextBrush = fontBrush;
        mBorderPen = borderPen;
    }

    /// <summary>Gets and sets the background brush.</summary> 
    public Brush2 Background
    {
        get { return mBackground; }
        set { mBackground = value; }
    }

    /// <summary>Gets and sets the pen used to draw borders.</summary> 
    public Canvas BorderPen
    {
        get { return mBorderPen; }
        set { mBorderPen = value; }
    }

    /// <summary> Gets the font to be used.</summary> 
    public Font TextFont
    {
        get
        {
            // The font is resolved lazily: a style made by the parameterless constructor has no
            // font until first read, and the default is then stored so later reads return the same
            // object.
            if (mFont == null)
                mFont = Document.GetDefaultFont();
            return mFont;
        }
        set
        {
            // Null is rejected here so the getter's fallback only ever covers a never-set font,
            // not a cleared one.
            if (value == null)
                throw new ArgumentNullException("Font");
            mFont = value;
        }
    }

    /// <summary> Gets or sets the text format.</summary> 
    public StringFormat Format
    {
        get { return mFormat; }
        set { mFormat = value; }
    }

    /// <summary> Gets and sets the brush used to draw the text.</summary> 
    public Brush2 TextBrush
    {
        get { return mTextBrush; }
        set { mTextBrush = value; }
    }

    /// <summary> Gets and sets the highlight pen.</summary> 
    public Canvas HighlightPen
    {
        get { return mHighlightPen; }
        set { mHighlightPen = value; }
    }
}
