namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// This adds a BackColor getter on top of FillCore.
    /// </summary>
    internal interface IFillHost : FillCore
    {
        [System.Runtime.CompilerServices.SpecialName]
        ColorValue BackColor();

        /// <summary>The colour of the pattern's foreground, as <see cref="BackColor"/> gives its background.</summary>
        ColorValue a();
    }
}
