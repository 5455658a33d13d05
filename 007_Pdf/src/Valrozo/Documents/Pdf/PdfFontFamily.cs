/*
 * Names a font family and carries the internal code that PdfFont switches on to pick a standard or
 * CJK font implementation. The public families are static instances in two nested classes, one for
 * standard fonts and one for CJK fonts. A family made with only a name gets the Unknown code,
 * which PdfFont's family constructors reject. The class also holds the default font used by list
 * and numbered-heading constructors that take no font.
 */
namespace Valrozo.Documents.Pdf
{
  #region MemberDoc

  #endregion
  public sealed class PdfFontFamily
  {
    private string name;
    private FontFamilyKind familyCode;
    internal PdfFontFamily(string name)
    {
      this.name=name;
      // Unknown (-1) matches no case in PdfFont's family constructors, so such a family cannot
      // become a PdfFont through them.
      this.familyCode=PdfFontFamily.FontFamilyKind.Unknown;
    }

    internal PdfFontFamily(string name, PdfFontFamily.FontFamilyKind familyCode)
    {
      this.name=name;
      this.familyCode=familyCode;
    }
    #region MemberDoc

    #endregion
    public string Name
    {
      get
      {
        return this.name;
      }
    }

    /// <summary>
    /// PdfFont reads this code and casts it to its own implementation enums.
    /// </summary>
    internal PdfFontFamily.FontFamilyKind FamilyCode
    {
      get
      {
        return this.familyCode;
      }
    }

    #region MemberDoc

    #endregion
    /// <summary>
    /// One static Helvetica instance at size 8. It is passed to every bullet list, numbered list
    /// and numbered heading that is built without an explicit font, and this class never reassigns
    /// it.
    /// </summary>
    internal static Font DefaultFont = new FontStyle(BlendMode.Helvetica,8f);

    #region MemberDoc

    /// <summary>
    /// Constains PDF standard fonts.
    /// </summary>
    #endregion
    public static class StandardFonts
    {
      #region MemberDoc

      #endregion
      /// <summary>
      /// Each standard family pairs a name with a code from 0 to 4. PdfFont casts that code to
      /// BlendMode, so the numbers must stay as they are.
      /// </summary>
      public static PdfFontFamily Helvetica = new PdfFontFamily("Helvetica",PdfFontFamily.FontFamilyKind.Helvetica2);
      #region MemberDoc

      #endregion
      public static PdfFontFamily Courier = new PdfFontFamily("Courier",PdfFontFamily.FontFamilyKind.Courier2);
      #region MemberDoc

      #endregion
      public static PdfFontFamily TimesRoman = new PdfFontFamily("TimesRoman",PdfFontFamily.FontFamilyKind.TimesRoman2);
      #region MemberDoc

      #endregion
      public static PdfFontFamily Symbol = new PdfFontFamily("Symbol",PdfFontFamily.FontFamilyKind.Symbol2);
      #region MemberDoc

      #endregion
      public static PdfFontFamily ZapfDingbats = new PdfFontFamily("ZapfDingbats",PdfFontFamily.FontFamilyKind.ZapfDingbats2);
    }

    #region MemberDoc

    /// <summary>
    /// Contains Chinese/Japanese/Korean standard fonts.
    /// </summary>
    #endregion
    public static class ChineseJapaneseKoreanFonts
    {
      #region MemberDoc

      #endregion
      /// <summary>
      /// CJK families use codes from 10 upward, which PdfFont casts to CjkFontCode; the two groups
      /// share one enum with separate ranges.
      /// </summary>
      public static PdfFontFamily HeiseiKakuGothicW5 = new PdfFontFamily("HeiseiKakuGothicW5",PdfFontFamily.FontFamilyKind.HeiseiKakuGothicW52);
      #region MemberDoc

      #endregion
      public static PdfFontFamily HeiseiMinchoW3 = new PdfFontFamily("HeiseiMinchoW3",PdfFontFamily.FontFamilyKind.HeiseiMinchoW32);
      #region MemberDoc

      #endregion
      public static PdfFontFamily HanyangSystemsGothicMedium = new PdfFontFamily("HanyangSystemsGothicMedium",PdfFontFamily.FontFamilyKind.HanyangSystemsGothicMedium2);
      #region MemberDoc

      #endregion
      public static PdfFontFamily HanyangSystemsShinMyeongJoMedium = new PdfFontFamily("HanyangSystemsShinMyeongJoMedium",PdfFontFamily.FontFamilyKind.HanyangSystemsShinMyeongJoMedium2);
      #region MemberDoc

      #endregion
      public static PdfFontFamily MonotypeHeiMedium = new PdfFontFamily("MonotypeHeiMedium",PdfFontFamily.FontFamilyKind.MonotypeHeiMedium2);
      #region MemberDoc

      #endregion
      public static PdfFontFamily MonotypeSungLight = new PdfFontFamily("MonotypeSungLight",PdfFontFamily.FontFamilyKind.MonotypeSungLight2);
      #region MemberDoc

      #endregion
      public static PdfFontFamily SinoTypeSongLight = new PdfFontFamily("SinoTypeSongLight",PdfFontFamily.FontFamilyKind.SinoTypeSongLight2);
    }
    #region MemberDoc

    #endregion
    /// <summary>
    /// PdfFont casts these values to other enums, so renumbering any member changes which font gets
    /// built.
    /// </summary>
    internal enum FontFamilyKind
    {
      Unknown = -1,
      Helvetica2 = 0,
      Courier2 = 1,
      TimesRoman2 = 2,
      Symbol2 = 3,
      ZapfDingbats2 = 4,
      HeiseiKakuGothicW52 = 10,
      HeiseiMinchoW32 = 11,
      HanyangSystemsGothicMedium2 = 12,
      HanyangSystemsShinMyeongJoMedium2 = 13,
      MonotypeHeiMedium2 = 14,
      MonotypeSungLight2 = 15,
      SinoTypeSongLight2 = 16      
    }      
  }
}
