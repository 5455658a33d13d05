/*
 * Declares a node whose column kind, linked flag, format code string, pattern and precision can be
 * read and written. Each of these is a Get and Set method pair, and the worksheet part it belongs
 * to is read-only.
 */
namespace Valrozo.Documents.Xls
{
    internal interface IStyledNode : IContextProvider
    {
        [System.Runtime.CompilerServices.SpecialName]
        ColumnKind2 GetColumnKind();

        [System.Runtime.CompilerServices.SpecialName]
        void SetColumnKind(ColumnKind2 value);

        [System.Runtime.CompilerServices.SpecialName]
        bool GetLinked();

        [System.Runtime.CompilerServices.SpecialName]
        void SetLinked(bool value);

        /// <summary>
        /// GetPart returns the same IWorksheetPart type as CellRange.GetWorksheetPart.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        IWorksheetPart GetPart();

        [System.Runtime.CompilerServices.SpecialName]
        string GetFormatCode();

        [System.Runtime.CompilerServices.SpecialName]
        void SetFormatCode(string value);

        [System.Runtime.CompilerServices.SpecialName]
        Pattern GetPattern();

        [System.Runtime.CompilerServices.SpecialName]
        void SetPattern(Pattern value);

        [System.Runtime.CompilerServices.SpecialName]
        Precision GetPrecision();

        [System.Runtime.CompilerServices.SpecialName]
        void SetPrecision(Precision value);
    }
}
