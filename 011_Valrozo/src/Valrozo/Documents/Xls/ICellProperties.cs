/*
 * Declares formatting for one item of an ElementList. Fill, pattern, text, font, indent, align,
 * outline and shade colours are given either as an Alignment2 index or as a System.Drawing.Color,
 * border lines as BorderStyle, and there are flags such as locked, struck, merged, protected and
 * selected. Reading and writing are separate methods, told apart by argument count, and a read and
 * its matching write are often declared far apart. Many names exist only as a reader or only as a
 * writer.
 */
using System.Drawing;

namespace Valrozo.Documents.Xls
{
    internal interface ICellProperties : IContextProvider, IDisposableResource
    {
        /// <summary>
        /// FillIndex's setter is declared further down, after CellData; FillColor's reader and
        /// setter sit here and just below.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        Alignment2 FillIndex();

        /// <summary>
        /// IndentIndex's reader comes near the end of the interface, just before ShadeIndex.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void IndentIndex(Alignment2 value);

        [System.Runtime.CompilerServices.SpecialName]
        Color FillColor();

        /// <summary>
        /// AlignColor's reader is declared further down, after AlignIndex's reader.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void AlignColor(Color value);

        /// <summary>
        /// PatternIndex's reader comes later, next to OutlineIndex; PatternColor, in contrast, is
        /// only a setter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void PatternIndex(Alignment2 value);

        [System.Runtime.CompilerServices.SpecialName]
        void FillColor(Color value);

        [System.Runtime.CompilerServices.SpecialName]
        BorderStyle BorderLine();

        [System.Runtime.CompilerServices.SpecialName]
        void BorderLine(BorderStyle value);

        /// <summary>
        /// AlignIndex's reader is declared further down, after Selected.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void AlignIndex(Alignment2 value);

        /// <summary>
        /// IndentColor's reader comes near the end; a bool overload added at the end is picked by
        /// argument type, so passing a bool never reaches this Color setter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void IndentColor(Color value);

        /// <summary>
        /// Comment here returns CommentInfo, a different type from the CommentCore that
        /// CellRange.Comment and AddComment return.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        CommentInfo Comment();

        /// <summary>
        /// Style returns ICellStyle2, while DataKind and Fill take a CellStyleKey as setters with
        /// no reader.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        ICellStyle2 Style();

        [System.Runtime.CompilerServices.SpecialName]
        void DataKind(CellStyleKey value);

        /// <summary>
        /// Text, CellData and RawText are string readers with no setters; DisplayText has both, its
        /// reader further down, and FormulaText is a setter only.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        string Text();

        [System.Runtime.CompilerServices.SpecialName]
        void DisplayText(string value);

        [System.Runtime.CompilerServices.SpecialName]
        string CellData();

        /// <summary>
        /// TextIndex's setter is declared further down, just after AlignIndex's reader; TextColor
        /// has no setter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        Alignment2 TextIndex();

        [System.Runtime.CompilerServices.SpecialName]
        void FillIndex(Alignment2 value);

        [System.Runtime.CompilerServices.SpecialName]
        Color TextColor();

        [System.Runtime.CompilerServices.SpecialName]
        void PatternColor(Color value);

        /// <summary>
        /// Mode reads and writes a LineStyle2 through two overloads of one name.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        LineStyle2 Mode();

        [System.Runtime.CompilerServices.SpecialName]
        void Mode(LineStyle2 value);

        /// <summary>
        /// Validation returns IListEntries and has no setter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        IListEntries Validation();

        /// <summary>
        /// IsLocked, Striked, Protected, CenterAligned and Selected each have a reader and a writer
        /// of the same name; IsLarge and Merged gain their setters at the end of the interface.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        bool IsLocked();

        [System.Runtime.CompilerServices.SpecialName]
        bool IsLarge();

        [System.Runtime.CompilerServices.SpecialName]
        void IsLocked(bool value);

        /// <summary>
        /// Vertical, Wrapped and RightAligned are setters with no readers, and Underline and Strike
        /// are readers with no setters.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void Vertical(bool value);

        [System.Runtime.CompilerServices.SpecialName]
        bool Striked();

        [System.Runtime.CompilerServices.SpecialName]
        void Striked(bool value);

        [System.Runtime.CompilerServices.SpecialName]
        bool Merged();

        [System.Runtime.CompilerServices.SpecialName]
        bool Protected();

        [System.Runtime.CompilerServices.SpecialName]
        void Protected(bool value);

        [System.Runtime.CompilerServices.SpecialName]
        bool Underline();

        [System.Runtime.CompilerServices.SpecialName]
        void Wrapped(bool value);

        [System.Runtime.CompilerServices.SpecialName]
        bool Strike();

        [System.Runtime.CompilerServices.SpecialName]
        bool CenterAligned();

        [System.Runtime.CompilerServices.SpecialName]
        void CenterAligned(bool value);

        [System.Runtime.CompilerServices.SpecialName]
        void RightAligned(bool value);

        [System.Runtime.CompilerServices.SpecialName]
        bool Selected();

        [System.Runtime.CompilerServices.SpecialName]
        void Selected(bool value);

        [System.Runtime.CompilerServices.SpecialName]
        Alignment2 AlignIndex();

        [System.Runtime.CompilerServices.SpecialName]
        void TextIndex(Alignment2 value);

        [System.Runtime.CompilerServices.SpecialName]
        Color AlignColor();

        /// <summary>
        /// FontColor's reader is declared at the end, beside FontIndex and BorderColor.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void FontColor(Color value);

        /// <summary>
        /// Tint is a BorderStyle pair whose setter follows a few members below; Orientation is also
        /// a BorderStyle pair, its reader near the end.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        BorderStyle Tint();

        [System.Runtime.CompilerServices.SpecialName]
        void Orientation(BorderStyle value);

        /// <summary>
        /// Alignment takes an AlignmentKind and has no reader.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void Alignment(AlignmentKind value);

        [System.Runtime.CompilerServices.SpecialName]
        Alignment2 PatternIndex();

        /// <summary>
        /// OutlineIndex and OutlineColor are setters with no readers; Outline at the end sets a
        /// BorderStyle.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void OutlineIndex(Alignment2 value);

        [System.Runtime.CompilerServices.SpecialName]
        void OutlineColor(Color value);

        /// <summary>
        /// GetRefCount returns a BorderStyle and has no setter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        BorderStyle GetRefCount();

        [System.Runtime.CompilerServices.SpecialName]
        void Tint(BorderStyle value);

        [System.Runtime.CompilerServices.SpecialName]
        string DisplayText();

        [System.Runtime.CompilerServices.SpecialName]
        void FormulaText(string value);

        [System.Runtime.CompilerServices.SpecialName]
        string RawText();

        [System.Runtime.CompilerServices.SpecialName]
        Alignment2 IndentIndex();

        /// <summary>
        /// ShadeIndex and ShadeColor are setters with no readers, like Pattern just below.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void ShadeIndex(Alignment2 value);

        [System.Runtime.CompilerServices.SpecialName]
        Color IndentColor();

        [System.Runtime.CompilerServices.SpecialName]
        void ShadeColor(Color value);

        [System.Runtime.CompilerServices.SpecialName]
        BorderStyle Orientation();

        [System.Runtime.CompilerServices.SpecialName]
        void Pattern(BorderStyle value);

        /// <summary>
        /// Layout reads and writes a Direction2 through two overloads of one name.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        Direction2 Layout();

        [System.Runtime.CompilerServices.SpecialName]
        void Layout(Direction2 value);
    
        /// <summary>Members the conditional format (<see cref="CellFormat2"/>) implements beside the ones above.</summary>
        Alignment2 FontIndex();
        Color FontColor();
        Color BorderColor();
        /// <summary>
        /// These two setters pair with the IsLarge and Merged readers declared above.
        /// </summary>
        void IsLarge(bool value);
        void Merged(bool value);
        void Bold(bool value);
        /// <summary>Members a table style element sets (<see cref="SettingsApplier"/>): the fill pattern and its flag, bold, italic, strikeout, the bottom border.</summary>
        void Fill(CellStyleKey value);
        void Patterned(bool value);
        /// <summary>
        /// This bool overload sits beside the Color pair of the same name; overload resolution
        /// picks it by argument type.
        /// </summary>
        void IndentColor(bool value);
        void Emphasized(bool value);
        void Hidden(bool value);
        void Outline(BorderStyle value);
    }
}
