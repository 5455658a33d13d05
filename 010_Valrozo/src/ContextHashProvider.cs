/*
 * Seeds the base prime search from an odd copy of the BigNumber passed as context instead of a
 * random value.
 */
using System;

internal class ContextHashProvider : HashProvider
{
	protected override BigNumber CreateState(int bits, object context)
	{
		if (context == null)
		{
			throw new ArgumentNullException("Context");
		}
		BigNumber candidate = new BigNumber((BigNumber)context);
		candidate.SetBit(0u);
		return candidate;
	}
}
