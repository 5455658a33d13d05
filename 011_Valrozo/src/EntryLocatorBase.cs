using System;
using System.Linq;

/// <summary>
/// This class acts as base class for all entry locators.
/// </summary>
internal abstract class EntryLocatorBase
{

    /// <summary>
    /// When implemented in derived class finds an entry for specified value.
    /// </summary>
    /// <param name="value">The value to process.</param>
    /// <returns>The found entry.</returns>
    public abstract HashEntry FindEntry(int value);

    /// <summary>
    /// When overrided in derived class, gets the kind passed to the matcher.
    /// </summary>
    public virtual ResolverKind GetKind()
    {
        return ResolverKind.Default;
    }

    /// <summary>
    /// When overrided in derived class, gets a default match delegate.
    /// </summary>
    public virtual MatchDelegate GetMatcher()
    {
        return new MatchDelegate(MatchFunctions.IsMatch);
    }

    /// <summary>
    /// When overrided in derived class, gets default capacity value.
    /// </summary>
    public virtual int GetCapacity()
    {
        return 4000;
    }

    /// <summary>
    /// Checks the specified entry by using the current matcher.
    /// </summary>
    /// <param name="entry">The entry to verify.</param>
    /// <returns>True if the matcher accepts the entry.</returns>
    protected bool MatchesEntry(HashEntry entry)
    {
        return this.GetMatcher().Invoke(entry, this.GetKind());
    }

    protected EntryLocatorBase()
    {
    }

}

/// <summary>
/// This class searches an entry by probing candidates
/// that are not divisible by small primes.
/// </summary>
internal class EntryLocator : EntryLocatorBase
{

    /// <summary>
    /// Creates the initial entry for specified value.
    /// </summary>
    /// <param name="value">The value to process.</param>
    /// <param name="state">Additional arguments.</param>
    /// <returns>The created entry.</returns>
    protected virtual HashEntry CreateEntry(int value, object state)
    {
        HashEntry entry = HashEntry.FromValue(value);
        entry.SetFlags(0u);
        return entry;
    }

    public override HashEntry FindEntry(int value)
    {
        return this.ProbeEntry(value, null);
    }

    /// <summary>
    /// Advances the candidate entry until one is found
    /// that has no small prime divisor and is accepted.
    /// </summary>
    /// <param name="value">The value to process.</param>
    /// <param name="state">Additional arguments.</param>
    /// <returns>The found entry.</returns>
    public virtual HashEntry ProbeEntry(int value, object state)
    {
        HashEntry entry = this.CreateEntry(value, state);
        uint remainder = HashEntry.Remainder(entry, 3234846615u);
        int capacity = this.GetCapacity();
        uint[] primes = HashEntry.Primes;

        while (true)
        {
            if (remainder % 3u != 0u && remainder % 5u != 0u && remainder % 7u != 0u &&
                remainder % 11u != 0u && remainder % 13u != 0u && remainder % 17u != 0u &&
                remainder % 19u != 0u && remainder % 23u != 0u && remainder % 29u != 0u)
            {
                bool divisible = false;
                for (int k = 10; k < primes.Length && primes[k] <= capacity; k++)
                {
                    if (HashEntry.Remainder(entry, primes[k]) == 0u)
                    {
                        divisible = true;
                        break;
                    }
                }

                if (!divisible && this.Accepts(entry, state) && this.MatchesEntry(entry))
                {
                    return entry;
                }
            }

            remainder += 2u;
            if (remainder >= 3234846615u)
            {
                remainder -= 3234846615u;
            }
            entry.Advance();
        }
    }

    /// <summary>
    /// When overrided in derived class, checks whether the candidate entry is acceptable.
    /// </summary>
    /// <param name="entry">The entry to verify.</param>
    /// <param name="state">Additional arguments.</param>
    /// <returns>True if entry is acceptable.</returns>
    protected virtual bool Accepts(HashEntry entry, object state)
    {
        return true;
    }

    public EntryLocator()
    {
    }

}

/// <summary>
/// This locator starts the search from a copy of the specified entry.
/// </summary>
internal class CloneEntryLocator : EntryLocator
{

    protected override HashEntry CreateEntry(int value, object state)
    {
        if (state == null)
        {
            throw new System.ArgumentNullException("state");
        }
        HashEntry entry = new HashEntry((HashEntry)state);
        entry.SetFlags(0u);
        return entry;
    }

    public CloneEntryLocator()
    {
    }

}
