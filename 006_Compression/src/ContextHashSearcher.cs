/*
 * Builds the search's starting lq from the context, which must be a non-null lq.
 */
using System;

internal class ContextHashSearcher : HashSearcher
{
	protected override lq CreateCandidate(int bits, object context)
	{
		if (context == null)
		{
			throw new ArgumentNullException("Context");
		}
		lq candidate = new lq((lq)context);
		candidate.e(0u);
		return candidate;
	}
}
