namespace Valrozo.Documents.Xls
{
    /// <summary>A sheet whose cells can be read and written; <c>Worksheet</c> implements it.</summary>
    internal interface ICellSource
    {
    }
}
