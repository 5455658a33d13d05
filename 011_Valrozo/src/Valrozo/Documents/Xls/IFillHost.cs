namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// This adds a BackColor getter on top of FillCore.
    /// </summary>
    internal interface IFillHost : FillCore
    {
        [System.Runtime.CompilerServices.SpecialName]
        ColorValue BackColor();
    }
}
