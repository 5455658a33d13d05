/*
 * Decodes a barcode whose characters are runs of narrow and wide widths, working on arrays of run
 * widths. ComputeSpan slides a six-run window along a scan line and registers candidate start and
 * stop patterns through CreateRun. TryFit takes runs that open with the six-run start and close
 * with a five-run stop, and decodes the ten-run characters between them into the shared digits
 * list before building a segment. TranslateName and OnSegmentAdded turn those values into text
 * and, when check characters are enabled, verify a weighted mod-10 check digit and split it off.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Text;

internal class Standard2Of5Decoder : SymbolDecoder
{
	private static int StopCode;

	/// <summary>
	/// Divides a window sum to give the quiet-zone threshold in ComputeSpan; both constructors and
	/// Prepare set it to 1.
	/// </summary>
	private int quietZoneFactor;

	/// <summary>
	/// Each entry is a run-width signature with one decimal digit per run, 1 for narrow and 2 for
	/// wide, in the form ReadCharacter builds.
	/// </summary>
	private static long[] Patterns;

	private static Hashtable PatternLookup;

	/// <summary>
	/// Holds the character values of the current TryFit attempt and is cleared at its start.
	/// </summary>
	private DigitList digits;

	private bool checkDigit;

	private static int StartCode;

	private static int CharacterWidth;

	private static int StartWidth;

	private static int StopWidth;

	internal static SymbolDecoder[] CreateReaders(ScanSource context)
	{
		return new SymbolDecoder[]
		{
			new Standard2Of5Decoder(context.CheckCharacters)
		};
	}

	static Standard2Of5Decoder()
	{
		Standard2Of5Decoder.CharacterWidth = 10;
		Standard2Of5Decoder.StartWidth = 6;
		Standard2Of5Decoder.StopWidth = 6;
		Standard2Of5Decoder.StartCode = 11;
		Standard2Of5Decoder.StopCode = 12;
		Standard2Of5Decoder.Patterns = new long[]
		{
			1111212111L,
			2111111121L,
			1121111121L,
			2121111111L,
			1111211121L,
			2111211111L,
			1121211111L,
			1111112121L,
			2111112111L,
			1121112111L,
			212111L,
			21112L
		};
		Standard2Of5Decoder.PatternLookup = new Hashtable();
		// Maps each signature to its array index, so a character signature looks up directly to
		// the value ReadCharacter returns.
		for (int index = 0; index < Standard2Of5Decoder.Patterns.Length; index++)
		{
			Standard2Of5Decoder.PatternLookup[Standard2Of5Decoder.Patterns[index]] = index;
		}
	}

	internal Standard2Of5Decoder(bool checkDigit)
	{
		this.digits = new DigitList();
		this.checkDigit = checkDigit;
		this.quietZoneFactor = 1;
	}

	public Standard2Of5Decoder()
	{
	}

	/// <summary>
	/// Resets the same state as the constructor so the instance can be reused for a new scan
	/// source.
	/// </summary>
	internal override void Prepare(ScanSource context)
	{
		this.digits = new DigitList();
		this.checkDigit = context.CheckCharacters;
		this.quietZoneFactor = 1;
	}

	internal override long GetFlags()
	{
		return 134217728L;
	}

	internal override double Measure()
	{
		return 0.0;
	}

	internal override string TranslateName(string text)
	{
		StringBuilder stringBuilder = new StringBuilder();
		for (int index = 0; index < text.Length; index++)
		{
			int value = (int)text[index];
			// Each character carries a raw value, so adding 48 turns a value of 7 into the text
			// "7".
			stringBuilder.Append((char)(48 + value));
		}
		if (this.checkDigit && !this.HasValidCheckDigit(stringBuilder.ToString()))
		{
			return null;
		}
		return stringBuilder.ToString();
	}

	internal override int Transform(int value)
	{
		// Only values ending in 1 and at least 21 are accepted, for example 21 gives 1 and 31
		// gives 2, while 20 and 11 give -1.
		if (value < 21 || value % 10 != 1)
		{
			return -1;
		}
		return (value - 11) / 10;
	}

	internal override bool TryFit(int runCount, int[] runs, Segment first, Segment second)
	{
		// Skips the six runs of the start pattern.
		int position = 6;
		this.digits.Clear();
		while (position < runCount - 5)
		{
			int code = this.ReadCharacter(runs, position, Standard2Of5Decoder.CharacterWidth);
			position += Standard2Of5Decoder.CharacterWidth;
			if (code == -1)
			{
				return false;
			}
			this.digits.Add(code);
		}
		// Fails unless the ten-run characters end exactly at the five-run stop, for example
		// runCount 31 reads characters at 6 and 16 and lands on 26.
		if (position != runCount - 5)
		{
			return false;
		}
		if (this.ReadStopPattern(runs, position, false) != Standard2Of5Decoder.StopCode)
		{
			return false;
		}
		// Passes the index of the last data value, one lower when the final value is a check
		// digit.
		int count = this.digits.Count - 1;
		if (this.checkDigit)
		{
			count--;
		}
		this.BuildSegment(this.digits, count, first, second);
		return true;
	}

	internal override int ComputeSpan(int line, int direction, int runCount, int[] runs, int origin, int extent)
	{
		// When runs[0] is zero, the scan begins at run 3.
		int position = (runs[0] != 0) ? 1 : 3;
		int windowSum = runs[position];
		for (int index = 1; index < 6; index++)
		{
			windowSum += runs[position + index];
		}
		int best = int.MaxValue;
		int quietDivisor = 2 * this.quietZoneFactor;
		while (position + Standard2Of5Decoder.StartWidth <= runCount)
		{
			// A start needs a wide enough run before it, or the window at the line's first run,
			// plus a narrow run right after the window.
			bool leadingQuiet = position == 1 || runs[position - 1] > windowSum / quietDivisor;
			if (leadingQuiet && runs[position + Standard2Of5Decoder.StartWidth] < windowSum / 2)
			{
				int code = this.ReadStartPattern(runs, position);
				if (code != -1)
				{
					this.CreateRun(line, direction, runs, position, 6, origin, code, true, extent);
					if (windowSum < best)
					{
						best = windowSum;
					}
				}
			}
			else if (runs[position - 1] < windowSum / 2)
			{
				// A stop needs a wide enough trailing run after its five runs, unless those runs
				// end the line.
				if (position + Standard2Of5Decoder.StopWidth - 1 == runCount - 1 || runs[position + Standard2Of5Decoder.StopWidth - 1] > windowSum / quietDivisor)
				{
					int code = this.ReadStopPattern(runs, position, true);
					if (code != -1)
					{
						this.CreateRun(line, direction, runs, position, Standard2Of5Decoder.StopWidth - 1, origin, code, false, extent);
						if (windowSum < best)
						{
							best = windowSum;
						}
					}
				}
			}
			// Moves the window by one bar-space pair while keeping windowSum at six runs, so bars
			// stay at even offsets.
			windowSum -= runs[position] + runs[position + 1];
			position += 2;
			windowSum += runs[position + 4] + runs[position + 5];
		}
		return best;
	}

	private int ReadStartPattern(int[] runs, int offset)
	{
		if (offset > runs.Length - 20)
		{
			return -1;
		}
		int spaceSum = runs[offset + 1] + runs[offset + 3] + runs[offset + 5];
		double average = spaceSum / 3.0;
		int minimum = Math.Min(Math.Min(runs[offset + 1], runs[offset + 3]), runs[offset + 5]);
		int maximum = Math.Max(Math.Max(runs[offset + 1], runs[offset + 3]), runs[offset + 5]);
		// The three spaces must be even, with a spread no larger than half their average.
		if (maximum - minimum > average / 2.0)
		{
			return -1;
		}
		if (offset > 0 && runs[offset - 1] < average * 2.0)
		{
			return -1;
		}
		int first = runs[offset];
		int second = runs[offset + 2];
		int third = runs[offset + 4];
		if (third > first || third > second)
		{
			return -1;
		}
		// Bars 8, 8 and 4 pass: the wide value is 8, the tolerance is 2, and both outer bars are
		// within it.
		int wide = third * 2;
		double tolerance = third / 2.0;
		if (!(Math.Abs(first - second) < tolerance))
		{
			return -1;
		}
		if (!(Math.Abs(first - wide) < tolerance))
		{
			return -1;
		}
		if (!(Math.Abs(second - wide) < tolerance))
		{
			return -1;
		}
		return Standard2Of5Decoder.StartCode;
	}

	private int ReadStopPattern(int[] runs, int offset, bool checkTrailing)
	{
		if (offset > runs.Length - 6)
		{
			return -1;
		}
		int spaceSum = runs[offset + 1] + runs[offset + 3];
		double average = spaceSum / 2.0;
		// Only the ComputeSpan search checks the trailing run; TryFit passes false.
		if (checkTrailing && runs[offset + 5] < average / 3.0)
		{
			return -1;
		}
		int first = runs[offset];
		int second = runs[offset + 2];
		int third = runs[offset + 4];
		if (second > first || second > third)
		{
			return -1;
		}
		// The middle bar must be narrowest and the outer bars about twice as wide.
		int wide = second * 2;
		double tolerance = second / 2.0;
		if (!(Math.Abs(first - third) < tolerance))
		{
			return -1;
		}
		if (!(Math.Abs(first - wide) < tolerance))
		{
			return -1;
		}
		if (!(Math.Abs(third - wide) < tolerance))
		{
			return -1;
		}
		return Standard2Of5Decoder.StopCode;
	}

	[SpecialName]
	internal override double Weight()
	{
		return 0.0;
	}

	private int ReadCharacter(int[] runs, int offset, int count)
	{
		int total = 0;
		for (int index = 0; index < count; index++)
		{
			total += runs[offset + index];
		}
		// Runs 10,10,10,10,20,10,20,10,10,10 total 120 and average 12, so only the two 20s count
		// as wide, giving 1111212111.
		int average = total / count;
		long pattern = 0L;
		for (int index = 0; index < count; index++)
		{
			int width = runs[offset + index];
			pattern *= 10L;
			// A run under a quarter or over four times the average rejects the character.
			if (width < average / 4)
			{
				return -1;
			}
			if (width > average)
			{
				if (width > average * 4)
				{
					return -1;
				}
				pattern += 2L;
			}
			else
			{
				pattern += 1L;
			}
		}
		object code = Standard2Of5Decoder.PatternLookup[pattern];
		if (code == null)
		{
			return 65535;
		}
		return (int)code;
	}

	private string ComputeCheckDigit(string text)
	{
		int sum = 0;
		int index = text.Length - 1;
		while (index > 0)
		{
			// From the right, weights alternate 1 and 3; for "12" the sum is 2 + 1×3 = 5.
			sum += (int)((short)text[index]) - 48 + ((int)((short)text[index - 1]) - 48) * 3;
			index -= 2;
		}
		if (index == 0)
		{
			sum += (int)((short)text[0]) - 48;
		}
		// A sum of 5 gives check digit 5; a sum of 10 gives 0.
		sum = (10 - sum % 10) % 10;
		return sum.ToString();
	}

	private bool HasValidCheckDigit(string text)
	{
		// Needs at least one data digit before the check digit.
		if (text.Length < 2)
		{
			return false;
		}
		char last = text[text.Length - 1];
		string expected = this.ComputeCheckDigit(text.Substring(0, text.Length - 1));
		if (expected == string.Empty)
		{
			return false;
		}
		return last == expected[0];
	}

	[SpecialName]
	internal override bool IsDirectional()
	{
		return this.checkDigit;
	}

	protected internal override void OnSegmentAdded(WordPlacement placement)
	{
		// Marks the placement as having no check digit unless validation succeeds.
		placement.SetIndex(-1);
		if (!this.HasValidCheckDigit(placement.Word()))
		{
			return;
		}
		// For "125" the prefix "12" yields check 5, so the index becomes 2, the label "5" and the
		// word "12".
		placement.SetIndex(placement.Word().Length - 1);
		placement.SetLabel(placement.Word().Substring(placement.Word().Length - 1));
		placement.SetWord(placement.Word().Substring(0, placement.Word().Length - 1));
	}
}
