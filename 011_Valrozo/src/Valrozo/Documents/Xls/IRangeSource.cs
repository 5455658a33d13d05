namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// GetName is declared again here, so it hides the INameProvider member of the same signature.
    /// </summary>
    internal interface IRangeSource : INameProvider
    {
        /// <summary>
        /// These add and remove a ChangeHandler in the manner of an event.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void AddChanged(ChangeHandler handler);

        [System.Runtime.CompilerServices.SpecialName]
        void RemoveChanged(ChangeHandler handler);

        void ApplyOptions(ItemCollection2 items);

        [System.Runtime.CompilerServices.SpecialName]
        string GetName();

        [System.Runtime.CompilerServices.SpecialName]
        void SetName(string value);

        [System.Runtime.CompilerServices.SpecialName]
        int GetIndex();

        [System.Runtime.CompilerServices.SpecialName]
        void SetIndex(int value);
    }
}
