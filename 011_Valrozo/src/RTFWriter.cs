using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;

#region class RtfWriter

/// <summary>
/// A simple TextWriter to handle RTF Formatting.
/// </summary>
internal class RtfWriter : TextWriter
{
    private const string ColorFormat = "\\red{0}\\green{1}\\blue{2};";
    private const string FontTableFormat = "{{\\f{0}\\fnil\\fcharset{1} {2};}}";
    private const string FontSizeFormat = "\\f{0}\\fs{1}";

    private static readonly string[] controlWords;
    private static readonly char[] newLineChars;
    private static readonly string[] familyWords;
    private static readonly string[] delimiterWords;

    private ArrayList colors;
    private bool m_isRtfOutput;
    private bool m_unicode;
    private bool isNewLine;
    private Hashtable colortbl;
    private Hashtable fonttbl;
    private TextWriter innerWriter;

    #region public RtfWriter()

    /// <summary>
    /// Constructor. It writes into an internal StringWriter
    /// </summary>
    public RtfWriter() : this(new StringWriter(), true)
    {
    }

    #endregion

    #region public RtfWriter(bool n)

    /// <summary>
    /// Constructor. It writes into an internal StringWriter
    /// </summary>
    public RtfWriter(bool n) : this(new StringWriter(), n)
    {
    }

    #endregion


    #region public RtfWriter(TextWriter t)

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="t">TextWriter to write into.</param>
    public RtfWriter(TextWriter t) : this(t, true)
    {
    }

    #endregion

    #region public RtfWriter(TextWriter t, bool b)

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="t">TextWriter to write into.</param>
    /// <param name="b">Generate RTF Content</param>
    public RtfWriter(TextWriter t, bool b)
    {
        colors = new ArrayList();
        colortbl = new Hashtable();
        fonttbl = new Hashtable();
        innerWriter = t;
        m_isRtfOutput = b;
    }
    #endregion

    #region public int GetColorIndex(Color c)

    /// <summary>
    /// Registers a color to be used later and returns its index.
    /// </summary>
    /// <param name="c">Color to register</param>
    public int GetColorIndex(Color c)
    {
        if (!colortbl.Contains(c))
        {
            colortbl.Add(c, colortbl.Count + 1);
            colors.Add(c);
        }
        return (int)colortbl[c];
    }

    #endregion

    #region public int GetFontIndex(Font f)

    /// <summary>
    /// Registers a font to be used later and returns its index.
    /// </summary>
    /// <param name="f">Font to register</param>
    public int GetFontIndex(Font f)
    {
        if (f == null)
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }
        if (fonttbl.Contains(f))
        {
            return (int)fonttbl[f];
        }
        int n = fonttbl.Count + 1;
        fonttbl.Add(f, n);
        return n;
    }

    #endregion

    #region protected virtual void FlushPendingBreak()

    /// <summary>
    /// Clears the pending line break state before writing.
    /// </summary>
    protected virtual void FlushPendingBreak()
    {
        if(isNewLine)
            isNewLine = false;
    }
    #endregion

    #region public override string ToString()

    /// <summary>
    /// ToString
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        return innerWriter.ToString();
    }

    #endregion

    #region public override void Write(bool v)

    /// <summary>
    /// Write
    /// </summary>
    public override void Write(bool v)
    {
        FlushPendingBreak();
        innerWriter.Write(v);
    }
    #endregion

    #region public override void Write(char[] v)

    /// <summary>
    /// Write
    /// </summary>
    /// <param name="v"></param>
    public override void Write(char[] v)
    {
        FlushPendingBreak();
        innerWriter.Write(v);
    }
    #endregion

    #region public override void Write(char v)

    /// <summary>
    /// Write
    /// </summary>
    /// <param name="v"></param>
    public override void Write(char v)
    {
        FlushPendingBreak();
        EscapeRTFChar(v);
    }
    #endregion

    #region public override void Write(double v)

    /// <summary>
    /// Write
    /// </summary>
    /// <param name="v"></param>
    public override void Write(double v)
    {
        FlushPendingBreak();
        innerWriter.Write(v);
    }
    #endregion

    #region public override void Write(int v)

    /// <summary>
    /// Write
    /// </summary>
    /// <param name="v"></param>
    public override void Write(int v)
    {
        FlushPendingBreak();
        innerWriter.Write(v);
    }
    #endregion

    #region public override void Write(long v)

    /// <summary>
    /// Write
    /// </summary>
    /// <param name="v"></param>
    public override void Write(long v)
    {
        FlushPendingBreak();
        innerWriter.Write(v);
    }
    #endregion

    #region public override void Write(object v)

    /// <summary>
    /// Write
    /// </summary>
    /// <param name="v"></param>
    public override void Write(object v)
    {
        FlushPendingBreak();
        innerWriter.Write(v);
    }
    #endregion

    #region public override void Write(float v)

    /// <summary>
    /// Write
    /// </summary>
    /// <param name="v"></param>
    public override void Write(float v)
    {
        FlushPendingBreak();
        innerWriter.Write(v);
    }
    #endregion

    #region public override void Write(string v)

    /// <summary>
    /// Write
    /// </summary>
    /// <param name="v"></param>
    public override void Write(string v)
    {
        FlushPendingBreak();
        EscapeRTFString(v);
    }
    #endregion

    #region public override void Write(uint v)

    /// <summary>
    /// Write
    /// </summary>
    /// <param name="v"></param>
    public override void Write(uint v)
    {
        FlushPendingBreak();
        innerWriter.Write(v);
    }
    #endregion

    #region public override void Write(string s, object o)

    /// <summary>
    /// Write
    /// </summary>
    /// <param name="s"></param>
    /// <param name="o"></param>
    public override void Write(string s, object o)
    {
        FlushPendingBreak();
        innerWriter.Write(s, o);
    }
    #endregion

    #region public override void Write(string s, params object[] o)

    /// <summary>
    /// Write
    /// </summary>
    /// <param name="s"></param>
    /// <param name="o"></param>
    public override void Write(string s, params object[] o)
    {
        FlushPendingBreak();
        innerWriter.Write(s, o);
    }
    #endregion

    #region public override void Write(char[] v, int start, int end)

    /// <summary>
    /// Write
    /// </summary>
    /// <param name="v"></param>
    /// <param name="start"></param>
    /// <param name="end"></param>
    public override void Write(char[] v, int start, int end)
    {
        FlushPendingBreak();
        innerWriter.Write(v, start, end);
    }
    #endregion

    #region public override void Write(string s, object o1, object o2)


    /// <summary>
    /// Write
    /// </summary>
    /// <param name="s"></param>
    /// <param name="o1"></param>
    /// <param name="o2"></param>
    public override void Write(string s, object o1, object o2)
    {
        FlushPendingBreak();
        innerWriter.Write(s, o1, o2);
    }
    #endregion

    #region public void WriteForegroundColor(Color c)

    /// <summary>
    /// Writes the color control with the index of the given color.
    /// Color must already be registered in the colortbl.
    /// </summary>
    public void WriteForegroundColor(Color c)
    {
        if (!colortbl.Contains(c))
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 5), Module.Decode("", 5));
        }
        int ndx = (int)colortbl[c];
        WriteControlWithArgs((OperatorKind)14, ndx);
    }
    #endregion

    #region private void EscapeRTFChar(char v)

    /// <summary>
    /// Escape a char so it can be an RTF string.
    /// </summary>
    /// <param name="v">Char to manipulate.</param>
    private void EscapeRTFChar(char v)
    {
        if (!m_unicode)
        {
            innerWriter.Write(v);
            return;
        }
        switch (v)
        {
            case '{':
                innerWriter.Write('\\');
                innerWriter.Write('{');
                return;
            case '}':
                innerWriter.Write('\\');
                innerWriter.Write('}');
                return;
            case '\\':
                innerWriter.Write('\\');
                innerWriter.Write('\\');
                return;
            default:
                innerWriter.Write(Module.Decode("", 6) + (int)v + Module.Decode("", 6));
                return;
        }
    }
    #endregion

    #region private void WriteColor(Color c)

    /// <summary>
    /// Write the given color in RTF Expression.
    /// </summary>
    /// <param name="c">Color to write.</param>
    private void WriteColor(Color c)
    {
        if (!m_isRtfOutput)
            return;
        Unicode = false;
        Write(string.Format(ColorFormat, c.R, c.G, c.B));
        Unicode = true;
    }
    #endregion

    #region public void WriteColorTable()

    /// <summary>
    /// Writes the color table section.
    /// </summary>
    public void WriteColorTable()
    {
        if (colortbl.Count == 0)
            return;
        WriteControl(OperatorKind.c);
        int count = colors.Count;
        for (int i = 0; i < count; i++)
        {
            Color c = (Color)colors[i];
            WriteColor(c);
        }
        WriteControl(OperatorKind.d);
    }
    #endregion

    #region public void WriteNode(IVisualElement element)

    /// <summary>
    /// Writes the font, styles and colors of the given element.
    /// </summary>
    public void WriteNode(IVisualElement element)
    {
        if (element == null)
        {
            throw new ArgumentNullException(Module.Decode("", 0));
        }
        FontItem item;
        if (element is FontItem)
        {
            item = (FontItem)element;
        }
        else if (element is ItemWrapper3)
        {
            item = ((ItemWrapper3)element).Wrapped();
        }
        else
        {
            throw new InvalidCastException(Module.Decode("", 0));
        }
        Font aFont = element.GetFont();
        WriteFontSetting(aFont);
        WriteFontStyles(aFont);
        WriteRunContent(item);
        WriteRun(item);
        WriteBackgroundColor(element.Tint());
    }
    #endregion

    #region public void WriteFontSpan(Font aFont)

    /// <summary>
    /// Writes the font setting and styles of the given font.
    /// </summary>
    public void WriteFontSpan(Font aFont)
    {
        WriteFontSetting(aFont);
        WriteFontStyles(aFont);
        if (aFont.Underline)
        {
            WriteSpace();
        }
    }
    #endregion

    #region public void WriteFontSetting(Font f)

    /// <summary>
    /// Writes the font index and size of the given font.
    /// </summary>
    public void WriteFontSetting(Font f)
    {
        if (f == null)
        {
            throw new ArgumentNullException(Module.Decode("", 18));
        }
        if (!fonttbl.Contains(f))
        {
            throw new ArgumentException(Module.Decode("", 18));
        }
        int font = (int)fonttbl[f];
        int hgt = (int)f.Size;
        Write(font, hgt);
    }
    #endregion

    /// <summary>
    ///  Append a RTF Font Expression for (n) RTF Font table
    /// </summary>
    /// <param name="n">font family</param>
    /// <param name="hgt">font height</param>
    private void Write(int n, int hgt)
    {
        if (!m_isRtfOutput)
            return;
        Unicode = false;
        innerWriter.Write(string.Format(FontSizeFormat, n, hgt * 2));
        Unicode = true;
    }

    #region private void WriteFontTableEntry(Font aFont)

    /// <summary>
    /// Writes the font table entry of the given font.
    /// </summary>
    private void WriteFontTableEntry(Font aFont)
    {
        if (aFont == null)
        {
            throw new ArgumentNullException(Module.Decode("", 11));
        }
        if (!m_isRtfOutput || !fonttbl.Contains(aFont))
            return;
        int n = (int)fonttbl[aFont];   // font index
        Unicode = false;
        BoundsData aLogFont = new BoundsData();
        aFont.ToLogFont(aLogFont);
        Write(string.Format(FontTableFormat, n, aLogFont.Alpha, aFont.Name));
        Unicode = true;
    }
    #endregion

    #region public void WriteFontStyles(Font aFont)

    /// <summary>
    /// Writes the italic, bold and strikeout controls of the given font.
    /// </summary>
    public void WriteFontStyles(Font aFont)
    {
        if (aFont == null)
        {
            throw new ArgumentNullException(Module.Decode("", 17));
        }
        if (aFont.Italic)
        {
            WriteControl(OperatorKind.g);
        }
        if (aFont.Bold)
        {
            WriteControl(OperatorKind.e);
        }
        if (aFont.Strikeout)
        {
            WriteFontFamily(ConnectionState.a);
        }
    }
    #endregion

    /// <summary>
    /// Writes the FontTable Section to RTF.
    /// </summary>
    public void WriteFontTable()
    {
        if (fonttbl.Count == 0)
            return;
        WriteControl(OperatorKind.a);
        foreach (Font f in fonttbl.Keys)
        {
            WriteFontTableEntry(f);
        }
        WriteControl(OperatorKind.b);
    }

    #region public void WriteBackgroundColor(Color c)

    /// <summary>
    /// Writes the color control with the index of the given color.
    /// Color must already be registered in the colortbl.
    /// </summary>
    public void WriteBackgroundColor(Color c)
    {
        if (!colortbl.Contains(c))
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 0), Module.Decode("", 0));
        }
        int ndx = (int)colortbl[c];
        WriteControlWithArgs((OperatorKind)13, ndx);
    }
    #endregion

    #region WriteLine

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine()
    {
        FlushPendingBreak();
        WriteNewLine();
        isNewLine = true;
    }

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine(bool v)
    {
        FlushPendingBreak();
        innerWriter.WriteLine(v);
        isNewLine = true;
    }

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine(char[] v)
    {
        FlushPendingBreak();
        innerWriter.WriteLine(v);
        isNewLine = true;
    }

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine(char v)
    {
        FlushPendingBreak();
        innerWriter.WriteLine(v);
        isNewLine = true;
    }

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine(double v)
    {
        FlushPendingBreak();
        innerWriter.WriteLine(v);
        isNewLine = true;
    }

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine(int v)
    {
        FlushPendingBreak();
        innerWriter.WriteLine(v);
        isNewLine = true;
    }

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine(long v)
    {
        FlushPendingBreak();
        innerWriter.WriteLine(v);
        isNewLine = true;
    }

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine(object v)
    {
        FlushPendingBreak();
        innerWriter.WriteLine(v);
        isNewLine = true;
    }

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine(float v)
    {
        FlushPendingBreak();
        innerWriter.WriteLine(v);
        isNewLine = true;
    }

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine(string v)
    {
        FlushPendingBreak();
        WriteEscapedLine(v);
        isNewLine = true;
    }

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine(uint v)
    {
        FlushPendingBreak();
        innerWriter.WriteLine(v);
        isNewLine = true;
    }

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine(string s, object o)
    {
        FlushPendingBreak();
        innerWriter.WriteLine(s, o);
        isNewLine = true;
    }

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine(string s, params object[] o)
    {
        FlushPendingBreak();
        innerWriter.WriteLine(s, o);
        isNewLine = true;
    }

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine(string s, object o1, object o2)
    {
        FlushPendingBreak();
        innerWriter.WriteLine(s, o1, o2);
        isNewLine = true;
    }

    /// <summary>
    /// WriteLine
    /// </summary>
    public override void WriteLine(char[] v, int start, int end)
    {
        FlushPendingBreak();
        innerWriter.WriteLine(v, start, end);
        isNewLine = true;
    }
    #endregion

    /// <summary>
    /// Writes the given line to the inner writer without escaping.
    /// </summary>
    public void WriteRawLine(string s)
    {
        innerWriter.WriteLine(s);
    }

    private void WriteNewLine()
    {
        if (m_unicode)
        {
            innerWriter.Write(newLineChars);
            return;
        }
        innerWriter.WriteLine();
    }

    private void WriteEscapedLine(string s)
    {
        if (m_unicode)
        {
            Write(s);
            innerWriter.Write(newLineChars);
            return;
        }
        innerWriter.WriteLine(s);
    }

    /// <summary>
    /// Writes the word for the given family.
    /// </summary>
    public void WriteFontFamily(ConnectionState family)
    {
        int n = (int)family;
        if (n < 0 || n >= familyWords.Length)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 13));
        }
        Unicode = false;
        Write(familyWords[n]);
        Unicode = true;
    }

    #region private void EscapeRTFString(string v)

    /// <summary>
    /// Escape a string so it can be an RTF string.
    /// </summary>
    private void EscapeRTFString(string v)
    {
        if (v == null || v.Length == 0)
            return;
        if (!m_unicode)
        {
            innerWriter.Write(v);
            return;
        }
        int length = v.Length;
        for (int i = 0; i < length; i++)
        {
            Write(v[i]);
        }
    }
    #endregion

    /// <summary>
    /// Writes the control for the state of the given item.
    /// </summary>
    public void WriteRun(FontItem item)
    {
        if (item == null)
        {
            throw new ArgumentNullException(Module.Decode("", 19));
        }
        if (item.Required())
        {
            WriteControl(OperatorKind.p);
            return;
        }
        if (item.Focused())
        {
            WriteControl(OperatorKind.q);
        }
    }

    /// <summary>
    /// Writes the given control word.
    /// </summary>
    public void WriteControl(OperatorKind kind)
    {
        if (!m_isRtfOutput)
            return;
        int n = (int)kind;
        if (n < 0 || n >= controlWords.Length)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 15));
        }
        Unicode = false;
        innerWriter.Write(controlWords[n]);
        Unicode = true;
    }

    /// <summary>
    /// Writes the given control word formatted with the given arguments.
    /// </summary>
    public void WriteControlWithArgs(OperatorKind kind, params object[] args)
    {
        if (!m_isRtfOutput)
            return;
        int n = (int)kind;
        if (n < 0 || n >= controlWords.Length)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 9));
        }
        Unicode = false;
        innerWriter.Write(string.Format(controlWords[n], args));
        Unicode = true;
    }

    /// <summary>
    /// Writes the given text in the format of the given element,
    /// marking each line break.
    /// </summary>
    public void WriteTextWithLines(IVisualElement element, string text)
    {
        if (element == null)
        {
            throw new ArgumentNullException(Module.Decode("", 8));
        }
        if (text == null || text.Length == 0)
            return;
        WriteControl(OperatorKind.k);
        WriteNode(element);
        int pos = 0;
        int length = text.Length;
        bool more = true;
        while (pos < length)
        {
            int end = text.IndexOf(NewLine, pos);
            if (end == -1)
            {
                end = length;
                more = false;
            }
            string line = text.Substring(pos, end - pos);
            Write(line);
            if (more)
            {
                WriteControl(OperatorKind.m);
            }
            pos = end + NewLine.Length;
        }
        WriteControl(OperatorKind.l);
    }

    /// <summary>
    /// Writes the given text in the given font.
    /// </summary>
    public void WriteStyledText(Font aFont, string text)
    {
        WriteStyledText(aFont, Color.Empty, Color.Empty, text);
    }

    /// <summary>
    /// Writes the given text in the given font and color.
    /// </summary>
    public void WriteStyledText(Font aFont, Color color, string text)
    {
        WriteStyledText(aFont, color, Color.Empty, text);
    }

    /// <summary>
    /// Writes the given text in the given font and colors,
    /// marking each line break.
    /// </summary>
    public void WriteStyledText(Font aFont, Color color, Color highlight, string text)
    {
        if (aFont == null)
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }
        if (text == null || text.Length == 0)
            return;
        WriteControl(OperatorKind.k);
        WriteFontSpan(aFont);
        if (color != Color.Empty)
        {
            WriteBackgroundColor(color);
        }
        if (highlight != Color.Empty)
        {
            WriteForegroundColor(highlight);
        }
        int pos = 0;
        int length = text.Length;
        bool more = true;
        while (pos < length)
        {
            int end = text.IndexOf(NewLine, pos);
            if (end == -1)
            {
                end = length;
                more = false;
            }
            string line = text.Substring(pos, end - pos);
            Write(line);
            if (more)
            {
                WriteControl(OperatorKind.m);
            }
            pos = end + NewLine.Length;
        }
        WriteControl(OperatorKind.l);
    }

    /// <summary>
    /// Writes the delimiter for the alignment of the given item.
    /// </summary>
    public void WriteRunContent(FontItem item)
    {
        if (item == null)
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }
        Direction2 direction = item.Alignment();
        switch (direction)
        {
            case Direction2.Both2:
            case Direction2.Diagonal:
                WriteDelimiter(Category.a);
                return;
            case Direction2.Horizontal:
            case Direction2.Vertical:
                WriteDelimiter(Category.g);
                return;
        }
    }

    /// <summary>
    /// Writes the space delimiter.
    /// </summary>
    public void WriteSpace()
    {
        if (m_isRtfOutput)
        {
            WriteDelimiter(Category.a);
        }
    }

    /// <summary>
    /// Writes the word for the given delimiter.
    /// </summary>
    public void WriteDelimiter(Category category)
    {
        int n = (int)category;
        if (n < 0 || n >= delimiterWords.Length)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 17));
        }
        Unicode = false;
        Write(delimiterWords[n]);
        Unicode = true;
    }

    /// <summary>
    /// Encoding of the inner writer.
    /// </summary>
    public override Encoding Encoding
    {
        get { return innerWriter.Encoding; }
    }

    /// <summary>
    /// Whether text is written escaped.
    /// </summary>
    public bool Unicode
    {
        get { return m_unicode; }
        set { m_unicode = value; }
    }

    static RtfWriter()
    {
        controlWords = new string[]
        {
            Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8),
            Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8),
            Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8),
            Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8),
            Module.Decode("", 8), Module.Decode("", 8)
        };
        newLineChars = Module.Decode("", 8).ToCharArray();
        familyWords = new string[]
        {
            Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8)
        };
        delimiterWords = new string[]
        {
            Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8),
            Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8),
            Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8),
            Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8),
            Module.Decode("", 8), Module.Decode("", 8), Module.Decode("", 8)
        };
    }
}
#endregion
