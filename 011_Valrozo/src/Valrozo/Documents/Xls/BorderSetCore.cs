/*
 * Declares an enumerable set of border settings. Colour index, line colour, line style and
 * diagonal style can each be read and written for the set as a whole, and single entries are
 * fetched by a Style key. For each setting the argument-free overload reads and the one-argument
 * overload of the same name writes.
 */
using System.Reflection;

namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// DefaultMember names Item for reflection and late-bound callers, but C# builds no indexer
    /// from it, so C# code reaches entries through GetItem.
    /// </summary>
    [DefaultMember("Item")]
    internal interface BorderSetCore : System.Collections.IEnumerable, IContextProvider
    {
        [System.Runtime.CompilerServices.SpecialName]
        Alignment2 ColorIndex();

        [System.Runtime.CompilerServices.SpecialName]
        void ColorIndex(Alignment2 value);

        [System.Runtime.CompilerServices.SpecialName]
        System.Drawing.Color LineColor();

        [System.Runtime.CompilerServices.SpecialName]
        void LineColor(System.Drawing.Color value);

        int Count
        {
            get;
        }

        [System.Runtime.CompilerServices.SpecialName]
        ICommentSettings GetItem(Style style);

        /// <summary>
        /// a has the same parameter and return types as GetItem.
        /// </summary>
        ICommentSettings a(Style style);

        [System.Runtime.CompilerServices.SpecialName]
        BorderStyle LineStyle();

        [System.Runtime.CompilerServices.SpecialName]
        void LineStyle(BorderStyle value);

        [System.Runtime.CompilerServices.SpecialName]
        BorderStyle DiagonalStyle();

        [System.Runtime.CompilerServices.SpecialName]
        void DiagonalStyle(BorderStyle value);
    }
}
