using System;

/// <summary>
/// Searches for a code value starting from the state passed as context.
/// </summary>
internal class ContextCodeSearcher : CodeSearcher {

    /// <summary>
    /// Creates the initial search state from the context with its lowest bit set.
    /// </summary>
    protected override SearchState CreateState(int length, object context) {
        // A context is mandatory here, unlike the base class where it may be null.
        if (context == null) throw new ArgumentNullException("Context");
        // The search runs on a copy built from the context.
        SearchState state = new SearchState((SearchState)context);
        // The copy is forced odd, as in the base class, so the two-step residue update holds.
        state.SetBit(0u);
        return state;
    }
}
