/// <summary>
/// Searches for a prime candidate: starts from CreateCandidate and steps with candidate.i() until a
/// value passes, with no other exit. residue starts as d(candidate, 3234846615U), gains 2 each step
/// and drops by that modulus once it reaches it, so 3234846614 becomes 1 and the uint never
/// overflows. Values whose residue is divisible by an odd prime up to 29, or with d(candidate,
/// blu[i]) zero for i from 10 while blu[i] is at most c(), are skipped; the rest must pass
/// IsAcceptable, true by default, and the b() test at mode a(). GenerateCandidate searches with a
/// null context.
/// </summary>
internal class PrimeSearchStrategy : SearchStrategy
{
	protected virtual BigNumber CreateCandidate(int bits, object context)
	{
		BigNumber candidate = BigNumber.b(bits);
		candidate.d(0U);
		return candidate;
	}

	public override BigNumber GenerateCandidate(int bits)
	{
		return this.SearchCandidate(bits, null);
	}

	public virtual BigNumber SearchCandidate(int bits, object context)
	{
		BigNumber candidate = this.CreateCandidate(bits, context);
		uint residue = BigNumber.d(candidate, 3234846615U);
		int limit = this.c();
		uint[] primes = BigNumber.blu;
		while (true)
		{
			if (residue % 3U != 0U && residue % 5U != 0U && residue % 7U != 0U && residue % 11U != 0U
				&& residue % 13U != 0U && residue % 17U != 0U && residue % 19U != 0U && residue % 23U != 0U
				&& residue % 29U != 0U)
			{
				bool divisible = false;
				for (int i = 10; i < primes.Length && (long)primes[i] <= limit; i++)
				{
					if (BigNumber.d(candidate, primes[i]) == 0U)
					{
						divisible = true;
						break;
					}
				}
				if (!divisible && this.IsAcceptable(candidate, context) && this.b().Invoke(candidate, this.a()))
				{
					return candidate;
				}
			}
			residue += 2U;
			if (residue >= 3234846615U)
			{
				residue -= 3234846615U;
			}
			candidate.i();
		}
	}

	protected virtual bool IsAcceptable(BigNumber candidate, object context)
	{
		return true;
	}
}
