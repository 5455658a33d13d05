namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// GetName is the readable name of INameProvider.gh; the short names (el, em, en, eo, ep) are the ones the callers use.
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

        void el(ChangeHandler handler);

        void em(ChangeHandler handler);

        void en(string value);

        int eo();

        void ep(int value);
    }
}
