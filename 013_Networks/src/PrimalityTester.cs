/*
 * Static probable-prime test on BigNumber; the private constructor blocks instances.
 * IsProbablePrime sends values whose g() is below 33 to PassesWitnessLoop, whose witnesses come in
 * order from BigNumber.blu, and all others to PassesMillerRabin, which draws witnesses with
 * BigNumber.b. Both take their round count from GetIterationCount and return false at the first
 * failed round.
 */
using System;

internal sealed class PrimalityTester
{
	private PrimalityTester()
	{
	}

	/// <summary>
	/// The count falls from 27 to 2 as g() of the argument grows, then scales by mode: 120 gives
	/// 18, so Coarse 4, Medium 9, Double 36; quartering 2 gives 0, which is clamped to 1.
	/// </summary>
	private static int GetIterationCount(BigNumber number, SearchMode mode)
	{
		int bitLength = number.g();
		int rounds;
		if (bitLength <= 100)
		{
			rounds = 27;
		}
		else if (bitLength <= 150)
		{
			rounds = 18;
		}
		else if (bitLength <= 200)
		{
			rounds = 15;
		}
		else if (bitLength <= 250)
		{
			rounds = 12;
		}
		else if (bitLength <= 300)
		{
			rounds = 9;
		}
		else if (bitLength <= 350)
		{
			rounds = 8;
		}
		else if (bitLength <= 400)
		{
			rounds = 7;
		}
		else if (bitLength <= 500)
		{
			rounds = 6;
		}
		else if (bitLength <= 600)
		{
			rounds = 5;
		}
		else if (bitLength <= 800)
		{
			rounds = 4;
		}
		else if (bitLength <= 1250)
		{
			rounds = 3;
		}
		else
		{
			rounds = 2;
		}
		switch (mode)
		{
		case SearchMode.Coarse:
			rounds >>= 2;
			return rounds != 0 ? rounds : 1;
		case SearchMode.Medium:
			rounds >>= 1;
			return rounds != 0 ? rounds : 1;
		case SearchMode.Fine:
			return rounds;
		case SearchMode.Double:
			return rounds << 1;
		case SearchMode.Quadruple:
			return rounds << 2;
		// Unsupported and any unknown mode throw instead of returning a count.
		case SearchMode.Unsupported:
			throw new Exception("The Rabin-Miller test can not be executed in a way such that its results are provable");
		default:
			throw new ArgumentOutOfRangeException("confidence");
		}
	}

	public static bool IsProbablePrime(BigNumber number, SearchMode mode)
	{
		if (number.g() < 33)
		{
			return PrimalityTester.PassesWitnessLoop(number, mode);
		}
		return PrimalityTester.PassesMillerRabin(number, mode);
	}

	public static bool PassesMillerRabin(BigNumber number, SearchMode mode)
	{
		int bitLength = number.g();
		int rounds = PrimalityTester.GetIterationCount(BigNumber.c(bitLength), mode);
		BigNumber nMinusOne = BigNumber.o(number, BigNumber.c(1));
		int shift = nMinusOne.e();
		BigNumber oddPart = BigNumber.d(nMinusOne, shift);
		BigNumber.ModularReducer reducer = new BigNumber.ModularReducer(number);
		BigNumber value = null;
		// Only above 100 is round 0 seeded with witness 2; later rounds, and round 0 when f(value,
		// null) holds, draw a new witness.
		if (bitLength > 100)
		{
			value = reducer.a(2U, oddPart);
		}
		for (int round = 0; round < rounds; round++)
		{
			if (round > 0 || BigNumber.f(value, (BigNumber)null))
			{
				BigNumber witness = null;
				do
				{
					witness = BigNumber.b(bitLength);
				}
				while (BigNumber.a(witness, BigNumber.c(2)) && BigNumber.b(witness, nMinusOne));
				value = reducer.a(witness, oddPart);
			}
			if (BigNumber.b(value, 1U))
			{
				continue;
			}
			// Runs at most shift steps and stops once e(value, nMinusOne) fails; hitting the
			// b(value, 1U) case inside rejects the number.
			for (int j = 0; j < shift && BigNumber.e(value, nMinusOne); j++)
			{
				value = reducer.a(value, BigNumber.c(2));
				if (BigNumber.b(value, 1U))
				{
					return false;
				}
			}
			if (BigNumber.e(value, nMinusOne))
			{
				return false;
			}
		}
		return true;
	}

	public static bool PassesWitnessLoop(BigNumber number, SearchMode mode)
	{
		int rounds = PrimalityTester.GetIterationCount(number, mode);
		BigNumber nMinusOne = BigNumber.o(number, BigNumber.c(1));
		int shift = nMinusOne.e();
		BigNumber oddPart = BigNumber.d(nMinusOne, shift);
		BigNumber.ModularReducer reducer = new BigNumber.ModularReducer(number);
		// Round i uses blu[i], so rounds must not exceed blu's length; Quadruple at 27 rounds
		// needs 108 entries.
		for (int round = 0; round < rounds; round++)
		{
			BigNumber value = reducer.a(BigNumber.blu[round], oddPart);
			if (BigNumber.b(value, 1U))
			{
				continue;
			}
			bool passed = false;
			for (int j = 0; j < shift; j++)
			{
				if (BigNumber.f(value, nMinusOne))
				{
					passed = true;
					break;
				}
				value = BigNumber.n(BigNumber.l(value, value), number);
			}
			// With shift 0 the inner loop never runs, so only the b(value, 1U) case lets a round
			// pass.
			if (!passed)
			{
				return false;
			}
		}
		return true;
	}
}
