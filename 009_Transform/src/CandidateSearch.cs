/*
 * Finds a probable prime by scanning odd numbers upward from a starting value. SearchPrime takes
 * that value from CreateCandidate, which is random in CandidateSearch and built from a
 * caller-supplied FilterContext in ContextCandidateSearch. It keeps a running residue modulo
 * 3234846615, the product of the primes 3 through 29, so small factors can be rejected without
 * big-number division. Survivors are trial-divided by further SmallPrimes, checked by the
 * IsAccepted hook, then passed to the configured primality test. PrimalityTester supplies two
 * strong-probable-prime tests whose round counts depend on bit length and ItemInfo confidence.
 */
using System;

internal class CandidateSearch : SearchBase
{
    /// <summary>
    /// Setting bit 0 makes the start odd, so the steps of 2 in SearchPrime only ever visit odd
    /// numbers.
    /// </summary>
    protected virtual FilterContext CreateCandidate(int bits, object context)
    {
        FilterContext candidate = FilterContext.GenerateRandom(bits);
        candidate.SetBit(0u);
        return candidate;
    }

    /// <summary>
    /// Passes a null context. ContextCandidateSearch rejects null with ArgumentNullException, so
    /// that subclass has to be called through SearchPrime with a context.
    /// </summary>
    public override FilterContext CreateCandidate(int bits)
    {
        return this.SearchPrime(bits, null);
    }

    public virtual FilterContext SearchPrime(int bits, object context)
    {
        FilterContext candidate = this.CreateCandidate(bits, context);
        // 3234846615 = 3·5·7·11·13·17·19·23·29. Because residue ≡ candidate modulo this product,
        // residue % p equals candidate % p for each of those primes, and the single big-number Mod
        // here replaces nine per step.
        uint residue = FilterContext.Mod(candidate, 3234846615u);
        int bound = this.GetTrialDivisionBound();
        uint[] primes = FilterContext.SmallPrimes;
        // The loop only exits by returning. The candidate keeps growing by 2 until one passes
        // every check.
        while (true)
        {
            if (residue % 3u != 0u && residue % 5u != 0u && residue % 7u != 0u && residue % 11u != 0u &&
                residue % 13u != 0u && residue % 17u != 0u && residue % 19u != 0u && residue % 23u != 0u &&
                residue % 29u != 0u)
            {
                bool divisible = false;
                // Entries of SmallPrimes before index 10 are not tried here. Primes above bound
                // are skipped, so a bound below primes[10] disables this trial division entirely.
                for (int index = 10; index < primes.Length && primes[index] <= bound; index++)
                {
                    if (FilterContext.Mod(candidate, primes[index]) == 0u)
                    {
                        divisible = true;
                        break;
                    }
                }
                // Checks run cheapest first. Because && short-circuits, the costly primality test
                // runs only on candidates that passed trial division and IsAccepted.
                if (!divisible && this.IsAccepted(candidate, context) &&
                    this.GetPrimalityTest().Invoke(candidate, this.GetConfidence()))
                {
                    return candidate;
                }
            }
            // Advancing residue together with AddTwo keeps the congruence true. The subtraction
            // wraps it back below the product, and residue + 2 stays below 2^32, so the uint
            // cannot overflow.
            residue += 2u;
            if (residue >= 3234846615u)
            {
                residue -= 3234846615u;
            }
            candidate.AddTwo();
        }
    }

    /// <summary>
    /// Extension point that can reject a candidate before the primality test. This base version
    /// accepts every candidate.
    /// </summary>
    protected virtual bool IsAccepted(FilterContext candidate, object context)
    {
        return true;
    }
}

/// <summary>
/// Starts the search from the value passed as context instead of a random one. The context must be
/// a FilterContext, or the cast throws InvalidCastException.
/// </summary>
internal class ContextCandidateSearch : CandidateSearch
{
    protected override FilterContext CreateCandidate(int bits, object context)
    {
        if (context == null)
        {
            throw new ArgumentNullException("Context");
        }
        FilterContext candidate = new FilterContext((FilterContext)context);
        candidate.SetBit(0u);
        return candidate;
    }
}

internal static class PrimalityTester
{
    /// <summary>
    /// Picks a base count from the value's BitCount, with larger values getting fewer rounds, then
    /// scales it by confidence. Example: 512 bits falls in the ≤600 band, giving 5; High doubles
    /// that to 10. Example: 1300 bits gives 2; VeryLow shifts that to 0, which is raised to 1.
    /// </summary>
    private static int GetRounds(FilterContext value, ItemInfo confidence)
    {
        int bits = value.BitCount();
        int rounds;
        if (bits <= 100)
            rounds = 27;
        else if (bits <= 150)
            rounds = 18;
        else if (bits <= 200)
            rounds = 15;
        else if (bits <= 250)
            rounds = 12;
        else if (bits <= 300)
            rounds = 9;
        else if (bits <= 350)
            rounds = 8;
        else if (bits <= 400)
            rounds = 7;
        else if (bits <= 500)
            rounds = 6;
        else if (bits <= 600)
            rounds = 5;
        else if (bits <= 800)
            rounds = 4;
        else if (bits <= 1250)
            rounds = 3;
        else
            rounds = 2;

        switch (confidence)
        {
            case ItemInfo.VeryLow:
                rounds >>= 2;
                return rounds != 0 ? rounds : 1;
            case ItemInfo.Low:
                rounds >>= 1;
                return rounds != 0 ? rounds : 1;
            case ItemInfo.Medium:
                return rounds;
            case ItemInfo.High:
                return rounds << 1;
            case ItemInfo.VeryHigh:
                return rounds << 2;
            case ItemInfo.Provable:
                throw new Exception("The Rabin-Miller test can not be executed in a way such that its results are provable");
            default:
                throw new ArgumentOutOfRangeException("confidence");
        }
    }

    /// <summary>
    /// Values with a BitCount under 33 take the fixed-base test, and all others take the randomised
    /// one.
    /// </summary>
    public static bool IsProbablePrime(FilterContext value, ItemInfo confidence)
    {
        if (value.BitCount() < 33)
        {
            return FermatTest(value, confidence);
        }
        return MillerRabinTest(value, confidence);
    }

    /// <summary>
    /// Writes value − 1 as odd · 2^shift, then for each round checks that base^odd is 1 or reaches
    /// value − 1 by repeated squaring. Reaching 1 before value − 1, or never reaching value − 1,
    /// proves value composite. GetRounds is handed FromInt(bits), so the round count depends on the
    /// BitCount of that small number, not of value itself.
    /// </summary>
    public static bool MillerRabinTest(FilterContext value, ItemInfo confidence)
    {
        int bits = value.BitCount();
        int rounds = GetRounds(FilterContext.FromInt(bits), confidence);
        FilterContext valueMinusOne = FilterContext.Subtract(value, FilterContext.FromInt(1));
        int shift = valueMinusOne.LowestSetBit();
        FilterContext odd = FilterContext.ShiftRight(valueMinusOne, shift);
        FilterContext.ModularReducer reducer = new FilterContext.ModularReducer(value);
        FilterContext witness = null;
        // Above 100 bits, the first round uses base 2 instead of a random base. Otherwise witness
        // stays null, which makes round 0 draw a random base like the others.
        if (value.BitCount() > 100)
        {
            witness = reducer.Pow(2u, odd);
        }
        for (int round = 0; round < rounds; round++)
        {
            if (round > 0 || FilterContext.AreEqual(witness, (FilterContext)null))
            {
                FilterContext baseValue;
                do
                {
                    baseValue = FilterContext.GenerateRandom(bits);
                }
                while (FilterContext.LessOrEqual(baseValue, FilterContext.FromInt(2)) &&
                       FilterContext.GreaterOrEqual(baseValue, valueMinusOne));
                witness = reducer.Pow(baseValue, odd);
            }
            if (FilterContext.AreEqual(witness, 1u))
            {
                continue;
            }
            for (int step = 0; step < shift && FilterContext.NotEqual(witness, valueMinusOne); step++)
            {
                witness = reducer.Pow(witness, FilterContext.FromInt(2));
                if (FilterContext.AreEqual(witness, 1u))
                {
                    return false;
                }
            }
            if (FilterContext.NotEqual(witness, valueMinusOne))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Despite its name, this runs the same strong-probable-prime check as MillerRabinTest, but
    /// with fixed bases taken from SmallPrimes in order. SmallPrimes must have at least as many
    /// entries as rounds; for a value under 33 bits at VeryHigh confidence that is 27 × 4 = 108. If
    /// value equals the current base, it is accepted at once.
    /// </summary>
    public static bool FermatTest(FilterContext value, ItemInfo confidence)
    {
        int rounds = GetRounds(value, confidence);
        FilterContext valueMinusOne = FilterContext.Subtract(value, FilterContext.FromInt(1));
        int shift = valueMinusOne.LowestSetBit();
        FilterContext odd = FilterContext.ShiftRight(valueMinusOne, shift);
        FilterContext.ModularReducer reducer = new FilterContext.ModularReducer(value);
        for (int round = 0; round < rounds; round++)
        {
            if (FilterContext.AreEqual(value, FilterContext.SmallPrimes[round]))
            {
                return true;
            }
            FilterContext witness = reducer.Pow(FilterContext.SmallPrimes[round], odd);
            if (FilterContext.AreEqual(witness, 1u))
            {
                continue;
            }
            bool passed = false;
            // Each pass compares with value − 1 first and only then squares, so at most shift
            // squarings are done. A witness that becomes 1 is not rejected right away; it never
            // reaches value − 1 afterwards, so the round fails when the loop ends.
            for (int step = 0; step < shift; step++)
            {
                if (FilterContext.AreEqual(witness, valueMinusOne))
                {
                    passed = true;
                    break;
                }
                witness = FilterContext.Mod(FilterContext.Multiply(witness, witness), value);
            }
            if (!passed)
            {
                return false;
            }
        }
        return true;
    }
}
