/// <summary>
/// Finds an lq that passes a sieve, IsValid and Matcher, starting from CreateCandidate; Create
/// searches with a null context. Each pass rejects the candidate when the tracked residue has a
/// factor from 3 to 29, or when lq.d yields zero for an lq.ns entry from index 10 up to
/// MaxIterations. After a rejection the residue grows by 2, wrapping at the modulus, candidate.c()
/// is called, and the loop repeats with no other exit.
/// </summary>
internal class HashSearcher : HashSearchBase
{
	public override lq Create(int bits)
	{
		return Search(bits, null);
	}

	protected virtual lq CreateCandidate(int bits, object context)
	{
		lq candidate = lq.b(bits);
		candidate.e(0u);
		return candidate;
	}

	public virtual lq Search(int bits, object context)
	{
		lq candidate = CreateCandidate(bits, context);
		// residue modulo the product of the odd primes 3 through 29
		uint residue = lq.d(candidate, 3234846615u);
		int bound = MaxIterations;
		uint[] smallPrimes = lq.ns;
		while (true)
		{
			bool rejected = residue % 3 == 0 || residue % 5 == 0 || residue % 7 == 0 || residue % 11 == 0 || residue % 13 == 0 || residue % 17 == 0 || residue % 19 == 0 || residue % 23 == 0 || residue % 29 == 0;
			if (!rejected)
			{
				for (int i = 10; i < smallPrimes.Length && smallPrimes[i] <= bound; i++)
				{
					if (lq.d(candidate, smallPrimes[i]) == 0)
					{
						rejected = true;
						break;
					}
				}
			}
			if (!rejected && IsValid(candidate, context) && Matcher(candidate, Mode))
			{
				return candidate;
			}
			residue += 2;
			if (residue >= 3234846615u)
			{
				residue -= 3234846615u;
			}
			candidate.c();
		}
	}

	protected virtual bool IsValid(lq candidate, object context)
	{
		return true;
	}
}
