/// <summary>
/// Searches upward from CreateState's odd start (random in the base) for a number that passes the
/// small-prime sieve, trial division by further SmallPrimes up to GetSieveLimit, IsValid and
/// GetPrimalityTest at GetConfidence. Subclasses alter the start and add conditions.
/// </summary>
internal class HashProvider : HashProviderBase
{
	// Product of the odd primes 3 through 29.
	private const uint SmallPrimeProduct = 3234846615u;

	protected virtual BigNumber CreateState(int bits, object context)
	{
		BigNumber candidate = BigNumber.CreateRandom(bits);
		candidate.SetBit(0u);
		return candidate;
	}

	public override BigNumber Hash(int bits)
	{
		return this.ComputeHash(bits, null);
	}

	public virtual BigNumber ComputeHash(int bits, object context)
	{
		BigNumber candidate = this.CreateState(bits, context);
		uint residue = BigNumber.Mod(candidate, SmallPrimeProduct);
		int limit = this.GetSieveLimit();
		uint[] primes = BigNumber.SmallPrimes;
		while (true)
		{
			if (residue % 3u != 0u && residue % 5u != 0u && residue % 7u != 0u && residue % 11u != 0u && residue % 13u != 0u && residue % 17u != 0u && residue % 19u != 0u && residue % 23u != 0u && residue % 29u != 0u)
			{
				bool divisible = false;
				for (int index = 10; index < primes.Length && primes[index] <= limit; index++)
				{
					if (BigNumber.Mod(candidate, primes[index]) == 0u)
					{
						divisible = true;
						break;
					}
				}
				if (!divisible && this.IsValid(candidate, context) && this.GetPrimalityTest().Invoke(candidate, this.GetConfidence()))
				{
					return candidate;
				}
			}
			// The residue moves by 2 beside each Advance and wraps, so the nine checks use a uint;
			// e.g. 3234846614 + 2 wraps to 1.
			residue += 2u;
			if (residue >= SmallPrimeProduct)
			{
				residue -= SmallPrimeProduct;
			}
			candidate.Advance();
		}
	}

	protected virtual bool IsValid(BigNumber candidate, object context)
	{
		return true;
	}
}
