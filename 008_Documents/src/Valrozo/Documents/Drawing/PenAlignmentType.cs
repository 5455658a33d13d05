namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Pen alignment
    /// </summary>
    public enum PenAlignmentType
    {
        Center,
        Insert
    }
}
