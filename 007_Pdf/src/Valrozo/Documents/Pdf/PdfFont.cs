/*
 * Wraps one internal font implementation and records which of three kinds it is: standard, CJK or
 * TrueType. Standard and CJK fonts come from a PdfFontFamily whose code selects the
 * implementation. TrueType fonts come from a System.Drawing Font or a font file. Most
 * System.Drawing-style overloads build a Font and chain into the PdfFont(Font) constructor. Once
 * constructed, the impl is never replaced; every property asks it directly, and the kind tag is
 * read only by IsTrueType and Unicode.
 */
namespace Valrozo.Documents.Pdf
{
  using System;
  using System.Drawing;
  #region MemberDoc

  #endregion
  public sealed class PdfFont
  {
    /// <summary>
    /// Set in each constructor and not changed afterward.
    /// </summary>
    private FontKind kind;
    private global::Font impl;
    internal global::Font GetImpl()
    {
      return this.impl;
    }

    internal PdfFont(global::Font impl)
    {
      // The kind is chosen by exact runtime type, so a subclass of TrueTypeFontImpl or CjkFontImpl
      // is classed as Standard. A null impl throws NullReferenceException on GetType.
      if(impl.GetType() == typeof (TrueTypeFontImpl))
      {
        this.kind=FontKind.TrueType;
      }
      else if(impl.GetType() == typeof (CjkFontImpl))
      {
        this.kind=FontKind.Cjk;
      }
      else
      {
        this.kind=FontKind.Standard;
      }
      this.impl=impl;
    }

    #region MemberDoc

    #endregion
    public bool IsTrueType
    {
      get
      {
        return this.kind == FontKind.TrueType;
      }
    }

    #region MemberDoc

    #endregion
    public PdfFont(PdfFontFamily fontFamily, float size)
    {
      // Standard family codes 0 to 4 are cast to BlendMode, and the listed CJK codes to
      // CjkFontCode, so those enums must keep FontFamilyKind's numbers. For example,
      // HeiseiMinchoW3 has code 11 and becomes a CjkFontImpl built with code 11. Any code not
      // listed reaches default and throws ArgumentException naming the family; that includes
      // Unknown and HanyangSystemsShinMyeongJoMedium2.
      switch(fontFamily.FamilyCode)
      {
        case PdfFontFamily.FontFamilyKind.Helvetica2:
        case PdfFontFamily.FontFamilyKind.Courier2:
        case PdfFontFamily.FontFamilyKind.TimesRoman2:
        case PdfFontFamily.FontFamilyKind.Symbol2:
        case PdfFontFamily.FontFamilyKind.ZapfDingbats2:
          {
            this.kind=FontKind.Standard;
            this.impl=new global::FontStyle((BlendMode)fontFamily.FamilyCode,size);
            break;
          }

        case PdfFontFamily.FontFamilyKind.HeiseiKakuGothicW52:
        case PdfFontFamily.FontFamilyKind.HeiseiMinchoW32:
        case PdfFontFamily.FontFamilyKind.HanyangSystemsGothicMedium2:
        case PdfFontFamily.FontFamilyKind.MonotypeHeiMedium2:
        case PdfFontFamily.FontFamilyKind.MonotypeSungLight2:
        case PdfFontFamily.FontFamilyKind.SinoTypeSongLight2:
          {
            this.kind=FontKind.Cjk;
            this.impl=new CjkFontImpl((CjkFontCode)fontFamily.FamilyCode,size);
            break;
          }

        default:
          {
            throw new ArgumentException("Unknown font family:" + fontFamily.Name);
          }
      }
    }

    #region MemberDoc

    #endregion
    /// <summary>
    /// Same dispatch as the two-argument constructor. The style is cast by value to FontStyleFlags,
    /// so PdfFontStyle must share its numeric values.
    /// </summary>
    public PdfFont(PdfFontFamily fontFamily, float size, PdfFontStyle style)
    {
      switch(fontFamily.FamilyCode)
      {
        case PdfFontFamily.FontFamilyKind.Helvetica2:
        case PdfFontFamily.FontFamilyKind.Courier2:
        case PdfFontFamily.FontFamilyKind.TimesRoman2:
        case PdfFontFamily.FontFamilyKind.Symbol2:
        case PdfFontFamily.FontFamilyKind.ZapfDingbats2:
          {
            this.kind=FontKind.Standard;
            this.impl=new global::FontStyle((BlendMode)fontFamily.FamilyCode,size,(FontStyleFlags)style);
            break;
          }

        case PdfFontFamily.FontFamilyKind.HeiseiKakuGothicW52:
        case PdfFontFamily.FontFamilyKind.HeiseiMinchoW32:
        case PdfFontFamily.FontFamilyKind.HanyangSystemsGothicMedium2:
        case PdfFontFamily.FontFamilyKind.MonotypeHeiMedium2:
        case PdfFontFamily.FontFamilyKind.MonotypeSungLight2:
        case PdfFontFamily.FontFamilyKind.SinoTypeSongLight2:
          {
            this.kind=FontKind.Cjk;
            this.impl=new CjkFontImpl((CjkFontCode)fontFamily.FamilyCode,size,(FontStyleFlags)style);
            break;
          }

        default:
          {
            throw new ArgumentException("Unknown font family:" + fontFamily.Name);
          }
      }
    }

    #region MemberDoc

    #endregion
    /// <summary>
    /// Wraps a System.Drawing Font as TrueType. The overloads below either pass a size or unicode
    /// choice to TrueTypeFontImpl, or build a new Font and chain here.
    /// </summary>
    public PdfFont(Font font)
    {
      this.kind=FontKind.TrueType;
      this.impl=new TrueTypeFontImpl(font);
    }

    #region MemberDoc

    #endregion
    public PdfFont(Font font, bool unicode)
    {
      this.kind=FontKind.TrueType;
      this.impl=new TrueTypeFontImpl(font,unicode);
    }

    #region MemberDoc

    #endregion
    public PdfFont(Font font, float size)
    {
      this.kind=FontKind.TrueType;
      this.impl=new TrueTypeFontImpl(font,size);
    }

    #region MemberDoc

    #endregion
    /// <summary>
    /// Builds a restyled System.Drawing Font from the prototype and wraps it as TrueType.
    /// </summary>
    public PdfFont(Font prototype, FontStyle newStyle)
      : this(new Font(prototype,newStyle))
    {
    }

    #region MemberDoc

    #endregion
    public PdfFont(FontFamily family, float emSize)
      : this(new Font(family,emSize))
    {
    }

    #region MemberDoc

    #endregion
    public PdfFont(FontFamily family, float emSize, FontStyle style)
      : this(new Font(family,emSize,style))
    {
    }

    #region MemberDoc

    #endregion
    public PdfFont(FontFamily family, float emSize, GraphicsUnit unit)
      : this(new Font(family,emSize,unit))
    {
    }

    #region MemberDoc

    #endregion
    public PdfFont(string familyName, float emSize, FontStyle style)
      : this(new Font(familyName,emSize,style))
    {
    }

    #region MemberDoc

    #endregion
    public PdfFont(string familyName, float emSize, GraphicsUnit unit)
      : this(new Font(familyName,emSize,unit))
    {
    }

    #region MemberDoc

    #endregion
    public PdfFont(FontFamily family, float emSize, FontStyle style, GraphicsUnit unit)
      : this(new Font(family,emSize,style,unit))
    {
    }

    #region MemberDoc

    #endregion
    public PdfFont(string familyName, float emSize, FontStyle style, GraphicsUnit unit)
      : this(new Font(familyName,emSize,style,unit))
    {
    }

    #region MemberDoc

    #endregion
    public PdfFont(FontFamily family, float emSize, FontStyle style, GraphicsUnit unit, byte gdiCharSet)
      : this(new Font(family,emSize,style,unit,gdiCharSet))
    {
    }

    #region MemberDoc

    #endregion
    public PdfFont(string familyName, float emSize, FontStyle style, GraphicsUnit unit, byte gdiCharSet)
      : this(new Font(familyName,emSize,style,unit,gdiCharSet))
    {
    }

    #region MemberDoc

    #endregion
    public PdfFont(FontFamily family, float emSize, FontStyle style, GraphicsUnit unit, byte gdiCharSet, bool gdiVerticalFont)
      : this(new Font(family,emSize,style,unit,gdiCharSet,gdiVerticalFont))
    {
    }

    #region MemberDoc

    #endregion
    public PdfFont(string familyName, float emSize, FontStyle style, GraphicsUnit unit, byte gdiCharSet, bool gdiVerticalFont)
      : this(new Font(familyName,emSize,style,unit,gdiCharSet,gdiVerticalFont))
    {
    }

    #region MemberDoc

    #endregion
    /// <summary>
    /// Loads the TrueType font from a font file path rather than from a System.Drawing Font.
    /// </summary>
    public PdfFont(string fontFile, float size)
    {
      this.kind=FontKind.TrueType;
      this.impl=new TrueTypeFontImpl(fontFile,size);
    }

    #region MemberDoc

    #endregion
    public PdfFont(Font font, float size, bool unicode)
    {
      this.kind=FontKind.TrueType;
      this.impl=new TrueTypeFontImpl(font,size,unicode);
    }

    #region MemberDoc

    #endregion
    public PdfFont(string fontFile, float size, PdfFontStyle style)
    {
      this.kind=FontKind.TrueType;
      this.impl=new TrueTypeFontImpl(fontFile,size,(FontStyleFlags)style);
    }

    #region MemberDoc

    #endregion
    public bool Unicode
    {
      get
      {
        // Only TrueType fonts can report Unicode; standard and CJK fonts return false. Every path
        // that sets the TrueType kind stores a TrueTypeFontImpl, so the as-cast is non-null here.
        if(this.kind == FontKind.TrueType)
        {
          TrueTypeFontImpl trueTypeFont=this.impl as TrueTypeFontImpl;
          return trueTypeFont.IsUnicode();
        }
        return false;
      }
    }

    #region MemberDoc

    #endregion
    public bool Bold
    {
      get
      {
        // Bold, Italic, Strikeout and Underline are read from the impl on each call, not cached.
        return this.impl.IsBold();
      }
    }

    #region MemberDoc

    #endregion
    public float Height
    {
      get
      {
        return this.impl.Height();
      }
    }

    #region MemberDoc

    #endregion
    public bool Italic
    {
      get
      {
        return this.impl.IsItalic();
      }
    }

    #region MemberDoc

    #endregion
    public string Name
    {
      get
      {
        // The name comes from the impl, not from any PdfFontFamily used to create the font.
        return this.impl.Name();
      }
    }

    #region MemberDoc

    #endregion
    public float Size
    {
      get
      {
        return this.impl.Size();
      }
    }

    #region MemberDoc

    #endregion
    public bool Strikeout
    {
      get
      {
        return this.impl.IsStrikeout();
      }
    }

    #region MemberDoc

    #endregion
    public PdfFontStyle Style
    {
      get
      {
        // Casts the impl's style back to PdfFontStyle by value, the reverse of the cast used in
        // the style constructors.
        return (PdfFontStyle)this.impl.Style();
      }
    }

    #region MemberDoc

    #endregion
    public bool Underline
    {
      get
      {
        return this.impl.IsUnderline();
      }
    }
    /// <summary>
    /// Kind tag stored per instance. Its values are only compared, never converted to another enum.
    /// </summary>
    internal enum FontKind
    {
      Standard = 0,
      TrueType = 1,
      Reserved = 2,
      Cjk = 3
    }
  }
}
