namespace Valrozo.Barcodes
{
    /// <summary>
    /// Codabar编码中的起止字符. 
    /// </summary>
    public enum CodabarStartStopCharacter
    {
        /// <summary>
        /// Values are implicit, 0 to 3, so reordering changes every stored number.
        /// </summary>
        A,B,C,D
    }
}
