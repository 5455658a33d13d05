/*
 * Decodes a barcode of digits 0–9 and a dash from runs of bar and space widths, reading each
 * character as six widths except a five-width stop. ComputeSpan slides along a row to find start
 * and stop characters and records them with CreateRun. Transform maps a width count to a character
 * count, and TryFit decodes one run from start to stop into values before BuildSegment.
 * TranslateName turns the decoded values into text, first checking two mod-11 check digits when
 * check characters are on. OnSegmentAdded moves trailing check digits from a placed word into its
 * label.
 */
using System.Collections;
using System.Text;

internal class Code11Decoder : SymbolDecoder
{
	private static readonly int stopCode;

	private int quietZoneScale;

	/// <summary>
	/// The index of each pattern is its character value: 0–9 are digits, 10 the dash, 11 start and
	/// 12 stop. In each pattern, 1 marks a narrow element and 2 a wide one, and the stop has only
	/// five.
	/// </summary>
	private static readonly int[] patterns;

	private static readonly Hashtable patternIndex;

	private DigitList values = new DigitList();

	private bool twoCheckDigits;

	private static readonly int startCode;

	private static readonly int elementCount;

	internal static SymbolDecoder[] Create(ScanSource context)
	{
		return new SymbolDecoder[1]
		{
			new Code11Decoder(context.CheckCharacters)
		};
	}

	static Code11Decoder()
	{
		elementCount = 6;
		startCode = 11;
		stopCode = 12;
		patterns = new int[13]
		{
			111121,
			211121,
			121121,
			221111,
			112121,
			212111,
			122111,
			111221,
			211211,
			211111,
			112111,
			112211,
			11221
		};
		patternIndex = new Hashtable();
		for (int i = 0; i < patterns.Length; i++)
		{
			patternIndex[patterns[i]] = i;
		}
	}

	internal Code11Decoder(bool twoCheckDigits)
	{
		this.twoCheckDigits = twoCheckDigits;
		this.quietZoneScale = 1;
	}

	public Code11Decoder()
	{
	}

	internal override void Prepare(ScanSource context)
	{
		this.values = new DigitList();
		this.twoCheckDigits = context.CheckCharacters;
		this.quietZoneScale = 1;
	}

	internal override long GetFlags()
	{
		return 2L;
	}

	internal override double Measure()
	{
		return 0.0;
	}

	internal override string TranslateName(string codes)
	{
		if (this.twoCheckDigits && !this.VerifyCheckDigits(codes))
		{
			return null;
		}
		StringBuilder stringBuilder = new StringBuilder();
		// Skips the start and stop values; any check digits stay in the text.
		for (int i = 1; i < codes.Length - 1; i++)
		{
			int code = codes[i];
			if (code == 10)
			{
				stringBuilder.Append('-');
			}
			else
			{
				stringBuilder.Append((char)('0' + code));
			}
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// A valid run is k six-width characters plus the five-width stop, so 17 widths gives 17/6 + 1
	/// = 3 characters (start, one data character, stop); other counts give -1.
	/// </summary>
	internal override int Transform(int count)
	{
		if (count >= 17 && count % 6 == 5)
		{
			return count / 6 + 1;
		}
		return -1;
	}

	/// <summary>
	/// The loop must land exactly on count - 5 so the last five widths form the stop. dataLength
	/// leaves out start, stop and one check digit, and one more when two are expected.
	/// </summary>
	internal override bool TryFit(int count, int[] widths, Segment first, Segment second)
	{
		int offset = 0;
		int code = this.DecodeCharacter(widths, offset, elementCount);
		offset += 6;
		if (code != startCode)
		{
			return false;
		}
		this.values.Clear();
		this.values.Add(code);
		while (offset < count - 5)
		{
			code = this.DecodeCharacter(widths, offset, elementCount);
			offset += 6;
			if (code == -1)
			{
				return false;
			}
			this.values.Add(code);
		}
		if (offset != count - 5)
		{
			return false;
		}
		code = this.DecodeCharacter(widths, offset, elementCount - 1);
		if (code != stopCode)
		{
			return false;
		}
		this.values.Add(code);
		int dataLength = this.values.Count - 3;
		if (this.twoCheckDigits)
		{
			dataLength--;
		}
		this.BuildSegment(this.values, dataLength, first, second);
		return true;
	}

	/// <summary>
	/// Moves a six-width window two widths at a time, keeping its total in sum. A start needs the
	/// row edge or a wide gap before it and a narrow element after it; a stop is tried only where
	/// the start test did not apply. Returns the smallest sum of any match, or int.MaxValue if
	/// there is none.
	/// </summary>
	internal override int ComputeSpan(int row, int column, int length, int[] widths, int step, int mode)
	{
		int offset = widths[0] != 0 ? 1 : 3;
		int sum = widths[offset];
		for (int i = 1; i < elementCount; i++)
		{
			sum += widths[offset + i];
		}
		int best = int.MaxValue;
		int quietDivisor = 2 * this.quietZoneScale;
		while (offset + elementCount <= length)
		{
			bool checkStop = true;
			if (offset == 1 || widths[offset - 1] > sum / quietDivisor)
			{
				if (widths[offset + elementCount] < sum / 2)
				{
					checkStop = false;
					int code = this.DecodeCharacter(widths, offset, elementCount);
					if (code == startCode)
					{
						this.CreateRun(row, column, widths, offset, 6, step, code, true, mode);
						if (sum < best)
						{
							best = sum;
						}
					}
				}
			}
			if (checkStop && widths[offset - 1] < sum / 2)
			{
				if (offset + elementCount - 1 == length - 1 || widths[offset + elementCount - 1] > sum / quietDivisor)
				{
					int code = this.DecodeCharacter(widths, offset, elementCount - 1);
					if (code == stopCode)
					{
						this.CreateRun(row, column, widths, offset, 5, step, code, false, mode);
						if (sum < best)
						{
							best = sum;
						}
					}
				}
			}
			// Drops the leading pair of widths and adds the two widths that now end the window.
			sum -= widths[offset] + widths[offset + 1];
			offset += 2;
			sum += widths[offset + 4] + widths[offset + 5];
		}
		return best;
	}

	internal override double Weight()
	{
		return 0.0;
	}

	/// <summary>
	/// Counts a width as wide when it is above the integer mean. A width under a quarter or over
	/// four times the mean gives -1, and an unknown pattern gives 65535.
	/// </summary>
	private int DecodeCharacter(int[] widths, int start, int count)
	{
		int total = 0;
		for (int i = 0; i < count; i++)
		{
			total += widths[start + i];
		}
		int mean = total / count;
		int pattern = 0;
		int wideCount = 0;
		int narrowestWide = int.MaxValue;
		int narrowestWideIndex = -1;
		for (int i = 0; i < count; i++)
		{
			int width = widths[start + i];
			pattern *= 10;
			if (width < mean / 4)
			{
				return -1;
			}
			if (width > mean)
			{
				if (width > mean * 4)
				{
					return -1;
				}
				pattern += 2;
				wideCount++;
				if (width < narrowestWide)
				{
					narrowestWide = width;
					narrowestWideIndex = i;
				}
			}
			else
			{
				pattern++;
			}
		}
		// With three wide elements the narrowest becomes narrow: for count 6, pattern 212121 with
		// its narrowest wide at index 2 gives place 10^3 and 211121, which is value 1.
		if (wideCount == 3)
		{
			int place = 1;
			for (int i = 0; i < count - narrowestWideIndex - 1; i++)
			{
				place *= 10;
			}
			pattern -= place;
		}
		object index = patternIndex[pattern];
		if (index == null)
		{
			return 65535;
		}
		return (int)index;
	}

	/// <summary>
	/// codes holds raw values with start first and stop last. The first check weights the data from
	/// the right with 1 to 10 repeating, mod 11; the second also covers the first check digit and
	/// cycles weights 1 to 9.
	/// </summary>
	private bool VerifyCheckDigits(string codes)
	{
		int sum = 0;
		int weight = 1;
		int check = codes[codes.Length - (this.twoCheckDigits ? 3 : 2)];
		for (int i = codes.Length - (this.twoCheckDigits ? 4 : 3); i > 0; i--)
		{
			sum += codes[i] * weight;
			if (++weight == 11)
			{
				weight = 1;
			}
		}
		if (sum % 11 != check)
		{
			return false;
		}
		if (!this.twoCheckDigits)
		{
			return true;
		}
		sum = 0;
		weight = 1;
		check = codes[codes.Length - 2];
		for (int i = codes.Length - 3; i > 0; i--)
		{
			sum += codes[i] * weight;
			if (++weight == 10)
			{
				weight = 1;
			}
		}
		return sum % 11 == check;
	}

	internal override bool IsDirectional()
	{
		return this.twoCheckDigits;
	}

	protected internal override void OnSegmentAdded(WordPlacement placement)
	{
		// This test runs first. After a split, the shortened word is not tested for a single
		// check digit.
		if (HasDoubleCheckDigits(placement.Word()))
		{
			// Index marks where the check digits began; the label takes them and the word keeps
			// the rest.
			placement.SetIndex(placement.Word().Length - 2);
			placement.SetLabel(placement.Word().Substring(placement.Word().Length - 2));
			placement.SetWord(placement.Word().Substring(0, placement.Word().Length - 2));
		}
		else if (HasSingleCheckDigit(placement.Word()))
		{
			placement.SetIndex(placement.Word().Length - 1);
			placement.SetLabel(placement.Word().Substring(placement.Word().Length - 1));
			placement.SetWord(placement.Word().Substring(0, placement.Word().Length - 1));
		}
	}

	/// <summary>
	/// Counts '-' as 10; the last character must equal the mod-11 weighted sum of those before it,
	/// weights 1 to 10 from the right.
	/// </summary>
	private static bool HasSingleCheckDigit(string text)
	{
		if (text.Length < 3)
		{
			return false;
		}
		int sum = 0;
		int weight = 1;
		int check = text[text.Length - 1] == '-' ? 10 : text[text.Length - 1] - '0';
		for (int i = text.Length - 2; i >= 0; i--)
		{
			int value = text[i] == '-' ? 10 : text[i] - '0';
			sum += value * weight;
			if (++weight == 11)
			{
				weight = 1;
			}
		}
		return sum % 11 == check;
	}

	/// <summary>
	/// Both checks must pass: the next-to-last character against the data before it, then the last
	/// character against all before it with weights 1 to 9.
	/// </summary>
	private static bool HasDoubleCheckDigits(string text)
	{
		if (text.Length < 2)
		{
			return false;
		}
		int sum = 0;
		int weight = 1;
		int check = text[text.Length - 2] == '-' ? 10 : text[text.Length - 2] - '0';
		for (int i = text.Length - 3; i >= 0; i--)
		{
			int value = text[i] == '-' ? 10 : text[i] - '0';
			sum += value * weight;
			if (++weight == 11)
			{
				weight = 1;
			}
		}
		if (sum % 11 != check)
		{
			return false;
		}
		sum = 0;
		weight = 1;
		check = text[text.Length - 1] == '-' ? 10 : text[text.Length - 1] - '0';
		for (int i = text.Length - 2; i >= 0; i--)
		{
			int value = text[i] == '-' ? 10 : text[i] - '0';
			sum += value * weight;
			if (++weight == 10)
			{
				weight = 1;
			}
		}
		return sum % 11 == check;
	}
}
