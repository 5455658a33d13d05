/*
 * Seeds each search from the BigNumber passed as context; GenerateCandidate passes null, which
 * throws ArgumentNullException.
 */
using System;

internal class ContextSearchStrategy : PrimeSearchStrategy
{
	protected override BigNumber CreateCandidate(int bits, object context)
	{
		if (context == null)
		{
			throw new ArgumentNullException("Context");
		}
		BigNumber candidate = new BigNumber((BigNumber)context);
		candidate.d(0U);
		return candidate;
	}
}
