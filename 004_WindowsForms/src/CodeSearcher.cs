/// <summary>
/// Searches for a code value that passes the small-prime sieve, the acceptance check and the primality test.
/// </summary>
internal class CodeSearcher : CodeSourceBase {

    /// <summary>
    /// Product of the odd primes 3 through 29 (3·5·7·…·29 = 3234846615), so one remainder covers
    /// all nine divisibility tests.
    /// </summary>
    private const uint SieveModulus = 3234846615u;

    /// <summary>
    /// Creates the initial search state with its lowest bit set.
    /// </summary>
    protected virtual SearchState CreateState(int length, object context) {
        SearchState state = SearchState.Create(length);
        // Setting the lowest bit makes the starting value odd, so stepping by two only visits odd
        // candidates.
        state.SetBit(0u);
        return state;
    }

    /// <summary>
    /// Searches for a code value of the specified length.
    /// </summary>
    public override SearchState Create(int length) {
        return Search(length, null);
    }

    /// <summary>
    /// Searches for a code value of the specified length, starting from the given context.
    /// </summary>
    public virtual SearchState Search(int length, object context) {
        SearchState state = CreateState(length, context);
        // The residue tracks the state modulo the sieve product and is updated arithmetically
        // afterwards. This avoids dividing the full value for each small prime.
        uint residue = SearchState.Remainder(state, SieveModulus);
        int limit = SieveLimit();
        uint[] primes = SearchState.SmallPrimes;
        // There is no exit other than a successful candidate, so this loops for as long as nothing
        // passes.
        while (true) {
            bool candidate = residue % 3u != 0u && residue % 5u != 0u && residue % 7u != 0u
                && residue % 11u != 0u && residue % 13u != 0u && residue % 17u != 0u
                && residue % 19u != 0u && residue % 23u != 0u && residue % 29u != 0u;
            // Larger primes up to SieveLimit are checked against the full value. The loop stops at
            // the first divisor found.
            for (int index = 10; candidate && index < primes.Length && primes[index] <= limit; index++) {
                if (SearchState.Remainder(state, primes[index]) == 0u) candidate = false;
            }
            if (candidate && IsAccepted(state, context) && PrimalityTest().Invoke(state, Certainty())) {
                return state;
            }
            // This must match the step made by state.Advance(), or the residue drifts from the
            // real value. The residue stays below the modulus, so adding two cannot overflow a
            // uint.
            residue += 2u;
            if (residue >= SieveModulus) residue -= SieveModulus;
            state.Advance();
        }
    }

    /// <summary>
    /// Decides whether the candidate state is accepted before the primality test.
    /// </summary>
    protected virtual bool IsAccepted(SearchState state, object context) {
        return true;
    }
}
