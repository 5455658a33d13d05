/*
 * Turns the Code of a BarcodeObject into a run-length bar pattern and a caption string.
 * Enumeration drives all of it: GetEnumerator calls generate, which checks the code with isLinear,
 * builds a numeric identifier and the caption in getIdentifier, and passes the digits through
 * EncodeIfValid to EncodeSymbol. EncodeSymbol splits the number into four values and turns each
 * into eight element widths with setOuterGroup, setInnerGroup and GetSubsetPattern. It then
 * derives a mod-79 checksum that picks two finder patterns and joins everything into one string of
 * width digits. The enumerator expands each width digit into a run of '0' or '1' characters,
 * alternating between the two.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Valrozo.Barcodes;

internal class DataBarEncoder : IEnumerable<string>
{
	private const int Fnc1Char = 202;
	internal const string FrameMarker = "11";
	private const int TypeOne = 1;
	private const int TypeTwo = 2;
	internal const int TypeThree = 3;
	private const int TypeFour = 4;
	private const int TypeFive = 5;
	private const int TypeSix = 6;
	private const string AllowedSymbols = "*,-./!\"%&'()+:;<=>?_ ";

	private BarcodeObject barcode;
	/// <summary>
	/// Row 0 holds runs of '0' and row 1 runs of '1', each 1 to 10 long, so a width digit d maps to
	/// column d - 1.
	/// </summary>
	private static string[][] paterns = new string[][]
	{
		new string[] { "0", "00", "000", "0000", "00000", "000000", "0000000", "00000000", "000000000", "0000000000" },
		new string[] { "1", "11", "111", "1111", "11111", "111111", "1111111", "11111111", "111111111", "1111111111" }
	};
	private bool rightFinderIsFourth;
	/// <summary>
	/// These hold the outer group last chosen by setOuterGroup. EncodeSymbol reads them right after
	/// each setOuterGroup call, before the next call overwrites them.
	/// </summary>
	private int outerGroup;
	private int outerGroupStart;
	private int outerOddModules;
	private int outerEvenModules;
	private int outerOddWidest;
	private int outerEvenWidest;
	private int outerOddCount;
	private int outerEvenCount;
	/// <summary>
	/// These hold the inner group set by setInnerGroup, and are read the same way as the outer
	/// fields.
	/// </summary>
	private int innerGroup;
	private int innerGroupStart;
	private int innerOddModules;
	private int innerEvenModules;
	private int innerOddWidest;
	private int innerEvenWidest;
	private int innerOddCount;
	private int innerEvenCount;
	private bool showLinkageFlag;
	private string numval = "";
	/// <summary>
	/// binval holds the left finder widths and altval the mirrored right finder widths.
	/// setFinderPatterns fills them, and EncodeSymbol empties them after use, which matters because
	/// altval is built by appending.
	/// </summary>
	private string binval = "";
	private string altval = "";
	/// <summary>
	/// Values 1, 3, 4, 5 and 6 take the 14-digit numeric path in getIdentifier; any other value
	/// takes the empty-code or filtered-text path.
	/// </summary>
	protected internal int encodingMode = 1;
	private bool mLinearFormat = true;

	public DataBarEncoder (BarcodeObject Barcode)
		{
		this.binval = "";
		this.altval = "";
		this.barcode = Barcode;
		}

	/// <summary>
	/// Caption built alongside the digits by getIdentifier, for example "(01)" followed by the
	/// digits and the computed check digit.
	/// </summary>
	internal string Pattern { get; private set; }

	internal bool IsValid { get; private set; }

	//非ジェネリックなIEnumerable.GetEnumeratorの実装
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
		return this.GetEnumerator();
		}

	//ジェネリックなIEnumerable<int>.GetEnumeratorの実装
	public System.Collections.Generic.IEnumerator<string> GetEnumerator()
		{
		int i;
		string s;
		char c;

		// The iterator is lazy, so barcode.Code is read and numval rebuilt only when the first
		// element is requested, once per enumeration.
		this.generate();
		for (i = 0; i < this.numval.Length; i++ )
			{
			c = this.numval[i];
			// Even positions give '0' runs and odd positions give '1' runs; numval "1132" yields
			// "0", "1", "000", "11".
			s = DataBarEncoder.paterns[i % 2][c - '1'];
			yield return s;
			}
		}

	///<summary>バーコードデータのエンコード</summary>
	private void generate()
		{
		string code;
		string id;

		code = this.barcode.Code;
		// IsValid must be set before getIdentifier runs, because that method reads it to choose
		// the leading digit.
		this.IsValid = isLinear(code);
		id = this.getIdentifier(code);
		this.numval = this.EncodeIfValid(id);
		}

	private static bool isLinear(string code)
		{
		// Returns true only when the first 14 characters are digits and the first of them is not
		// '0'.
		if (code.Trim().Length < 14)
			return false;
		for (int index = 0; index < 14; index++)
			{
			if (!char.IsDigit(code[index]))
				return false;
			}
		return code[0] != '0';
		}

	private string getIdentifier(string code)
		{
		StringBuilder digits = new StringBuilder();
		StringBuilder caption = new StringBuilder();
		StringBuilder source = new StringBuilder();

		if (this.encodingMode == TypeOne || this.encodingMode == TypeFour || this.encodingMode == TypeFive
			|| this.encodingMode == TypeSix || this.encodingMode == TypeThree)
			{
			if (this.mLinearFormat)
				caption.Append("(01)");

			// Exactly 14 characters are examined: longer codes are cut, and shorter ones are
			// left-padded with '0', so "123" becomes "00000000000123".
			if (code.Length > 14)
				source.Append(code.Substring(0, 14));
			else
				source.Append(code.PadLeft(14, '0'));

			for (int index = 0; index < source.Length; index++)
				{
				if (!char.IsDigit(source[index]))
					continue;
				// The 14th character is kept out of the digits because the check digit is
				// recomputed; it still enters the caption until the trim below.
				if (index < source.Length - 1)
					digits.Append(source[index]);
				caption.Append(source[index]);
				}

			// If skipped non-digits left fewer than 13 digits, zeros go in after the first digit,
			// so "1234" becomes "1000000000234".
			if (digits.Length < 13)
				digits.Insert(Math.Min(1, digits.Length), new string('0', 13 - digits.Length));

			if (this.encodingMode == TypeThree)
				{
				try
					{
					// A value at or above this limit, or a parse failure, returns an empty string
					// without updating Pattern. EncodeIfValid then yields an empty pattern.
					if (Convert.ToInt64(digits.ToString()) >= 2015133531096L)
						return "";
					}
				catch (Exception)
					{
					return "";
					}
				caption.Append(computeCheckDigit(digits.ToString(0, 13)));
				}
			else
				{
				if (digits.ToString().Length == 13 && Convert.ToInt64(digits.ToString()) > 20577821991960L)
					return "";

				// The leading digit is 1 when isLinear accepted the code and 0 otherwise. It
				// becomes the most significant digit of the value that EncodeSymbol splits.
				if (this.IsValid)
					{
					digits.Insert(0, "1");
					if (this.showLinkageFlag)
						{
						if (this.mLinearFormat)
							caption.Insert(4, "1");
						else
							caption.Insert(0, "1");
						}
					}
				else
					{
					digits.Insert(0, "0");
					if (this.showLinkageFlag)
						{
						if (this.mLinearFormat)
							caption.Insert(4, "0");
						else
							caption.Insert(0, "0");
						}
					}
				// The check digit covers only the 13 identifier digits and skips the leading digit
				// inserted above.
				caption.Append(computeCheckDigit(digits.ToString(1, 13)));
				}

			// With the "(01)" prefix, the caption "(01)12345678901234" plus check digit 1 has 19
			// characters. Removing the second-to-last drops the source's own last digit, giving
			// "(01)12345678901231".
			if (caption.Length > 18)
				caption.Remove(caption.Length - 2, 1);
			}
		else if (code.Length == 0)
			{
			digits.Append("0000000000000");
			caption.Append("0000000000000");
			}
		else
			{
			// Keeps cased letters, digits, the character with code 202 and AllowedSymbols, drops
			// everything else, and caps the result at 70 characters.
			StringBuilder filtered = new StringBuilder();
			foreach (char c in code)
				{
				if (char.IsDigit(c) || char.IsUpper(c) || char.IsLower(c) || c == Fnc1Char
					|| AllowedSymbols.IndexOf(c) >= 0)
					filtered.Append(c);
				}
			if (filtered.Length <= 70)
				{
				digits.Append(filtered.ToString());
				caption.Append(filtered.ToString());
				}
			else
				{
				digits.Append(filtered.ToString(0, 70));
				caption.Append(filtered.ToString(0, 70));
				}
			}

		this.Pattern = caption.ToString();
		return digits.ToString();
		}

	/// <summary>
	/// evenSum collects even indexes and is tripled, and the result is 10 minus the total mod 10,
	/// or 0. For "1234567890123": 29*3 + 22 = 109, rest 9, check digit 1.
	/// </summary>
	private static string computeCheckDigit(string digits)
		{
		int oddSum = 0;
		int evenSum = 0;
		int rest;

		for (int index = 0; index < digits.Length; index++)
			{
			if (index % 2 != 0)
				oddSum += Convert.ToInt32(digits[index].ToString(), 10);
			else
				evenSum += Convert.ToInt32(digits[index].ToString(), 10);
			}
		rest = (evenSum * 3 + oddSum) % 10;
		if (rest == 0)
			return "0";
		return Convert.ToString(10 - rest);
		}

	protected internal virtual string EncodeIfValid(string digits)
		{
		string result = "";
		if (!string.IsNullOrEmpty(digits))
			{
			result = this.EncodeSymbol(digits);
			// The result "-1" counts as a failed encoding and is mapped to an empty string.
			if (result == "-1")
				result = "";
			}
		return result;
		}

	internal virtual string EncodeSymbol(string digits)
		{
		StringBuilder result = new StringBuilder();
		string odd, even;
		string leftOuterWidths = "";
		string leftInnerWidths = "";
		string rightOuterWidths = "";
		string rightInnerWidths = "";
		int checksum;

		// 4537077 equals 2841 * 1597, matching the outer range 0..2840 and the inner range
		// 0..1596. For 11234567890123 this gives leftOuter 1550, leftInner 818, rightOuter 1884
		// and rightInner 439.
		long value = Convert.ToInt64(digits);
		long leftPair = value / 4537077L;
		long rightPair = value % 4537077L;
		long leftOuter = leftPair / 1597L;
		long leftInner = leftPair % 1597L;
		long rightOuter = rightPair / 1597L;
		long rightInner = rightPair % 1597L;

		this.setOuterGroup(leftOuter);
		// Outer odd widths use the quotient and even widths the remainder by outerEvenCount.
		// leftOuter 1550 falls in group 3 (start 961), so offset 589 gives odd index 17 and even
		// index 11.
		odd = GetSubsetPattern((leftOuter - this.outerGroupStart) / this.outerEvenCount, this.outerOddModules, 4L, this.outerOddWidest, true);
		even = GetSubsetPattern((leftOuter - this.outerGroupStart) % this.outerEvenCount, this.outerEvenModules, 4L, this.outerEvenWidest, false);
		for (int index = 0; index <= 3; index++)
			{
			leftOuterWidths += odd.Substring(index, 1);
			leftOuterWidths += even.Substring(index, 1);
			}

		this.setOuterGroup(rightOuter);
		odd = GetSubsetPattern((rightOuter - this.outerGroupStart) / this.outerEvenCount, this.outerOddModules, 4L, this.outerOddWidest, true);
		even = GetSubsetPattern((rightOuter - this.outerGroupStart) % this.outerEvenCount, this.outerEvenModules, 4L, this.outerEvenWidest, false);
		// The right outer widths are stored back to front, even before odd, so they mirror the
		// left side.
		for (int index = 3; index >= 0; index--)
			{
			rightOuterWidths += even.Substring(index, 1);
			rightOuterWidths += odd.Substring(index, 1);
			}

		this.setInnerGroup(leftInner);
		// Inner values swap roles, and the noNarrow flags swap too. leftInner 818 lies in group 2
		// (start 336, odd count 20), so offset 482 gives odd index 2 and even index 24.
		odd = GetSubsetPattern((leftInner - this.innerGroupStart) % this.innerOddCount, this.innerOddModules, 4L, this.innerOddWidest, false);
		even = GetSubsetPattern((leftInner - this.innerGroupStart) / this.innerOddCount, this.innerEvenModules, 4L, this.innerEvenWidest, true);
		for (int index = 3; index >= 0; index--)
			{
			leftInnerWidths += even.Substring(index, 1);
			leftInnerWidths += odd.Substring(index, 1);
			}

		this.setInnerGroup(rightInner);
		odd = GetSubsetPattern((rightInner - this.innerGroupStart) % this.innerOddCount, this.innerOddModules, 4L, this.innerOddWidest, false);
		even = GetSubsetPattern((rightInner - this.innerGroupStart) / this.innerOddCount, this.innerEvenModules, 4L, this.innerEvenWidest, true);
		for (int index = 0; index <= 3; index++)
			{
			rightInnerWidths += odd.Substring(index, 1);
			rightInnerWidths += even.Substring(index, 1);
			}

		// The checksum needs all four finished width strings, and setFinderPatterns fills binval
		// and altval, which the assembly below reads.
		checksum = this.computeChecksum(leftOuterWidths, leftInnerWidths, rightOuterWidths, rightInnerWidths);
		this.setFinderPatterns(checksum);

		// The layout is 2 + 8 + 5 + 8 + 8 + 5 + 8 + 2 = 46 width digits.
		result.Append(FrameMarker);
		result.Append(leftOuterWidths);
		result.Append(this.binval);
		result.Append(leftInnerWidths);
		result.Append(rightInnerWidths);
		result.Append(this.altval);
		result.Append(rightOuterWidths);
		result.Append(FrameMarker);
		// Clearing here keeps the next call from appending to this call's altval.
		this.binval = "";
		this.altval = "";
		return result.ToString();
		}

	/// <summary>
	/// Turns an index into the widths of the given number of elements spanning the given modules,
	/// one digit per element. Each element but the last tries widths from 1 upward, subtracting the
	/// count of possible completions until value goes negative, then keeps that width. maxWidth
	/// caps every width, and without noNarrow only patterns containing a width-1 element are
	/// counted.
	/// </summary>
	protected internal static string GetSubsetPattern(long value, long modules, long elements, long maxWidth, bool noNarrow)
		{
		int narrowMask = 0;
		string widths = "";
		int elementWidth;
		int subValue;
		int lessValue;

		for (int bar = 0; bar < elements - 1; bar++)
			{
			elementWidth = 1;
			// This element's bit stays set only while its width is 1, so a mask of 0 means no
			// element so far, including this one, is narrow.
			narrowMask |= 1 << bar;
			while (true)
				{
				subValue = ComputeBinomial((int)(modules - elementWidth - 1L), (int)(elements - bar - 2L));
				// Without noNarrow, completions in which no element is narrow are removed from the
				// count.
				if (!noNarrow && narrowMask == 0
					&& modules - elementWidth - (elements - bar - 1L) >= elements - bar - 1L)
					subValue -= ComputeBinomial((int)(modules - elementWidth - (elements - bar)), (int)(elements - bar - 2L));

				if (elements - bar - 1L > 1L)
					{
					lessValue = 0;
					// This counts completions where a remaining element exceeds maxWidth and
					// removes them once for each element that could be that wide one.
					for (int widest = (int)(modules - elementWidth - (elements - bar - 2L)); widest > maxWidth; widest--)
						lessValue += ComputeBinomial((int)(modules - elementWidth - widest - 1L), (int)(elements - bar - 3L));
					subValue -= lessValue * (int)(elements - 1L - bar);
					}
				else if (modules - elementWidth > maxWidth)
					subValue--;

				value -= subValue;
				if (value < 0L)
					break;
				elementWidth++;
				narrowMask &= ~(1 << bar);
				}
			// The loop overshot by one width step, so adding subValue back restores the index
			// within the chosen width.
			value += subValue;
			modules -= elementWidth;
			widths += Convert.ToString(elementWidth);
			}
		// The leftover modules become the last width, so the widths add up to the modules passed
		// in.
		widths += Convert.ToString(modules);
		return widths;
		}

	/// <summary>
	/// Computes n choose r by multiplying from n down past the larger of r and n - r, dividing by
	/// 1, 2, ... along the way. C(5,2) runs 5/1 = 5, then 5*4/2 = 10. With r = 0 the loop never
	/// runs and the result is 1.
	/// </summary>
	protected internal static int ComputeBinomial(int n, int r)
		{
		int minDenominator, maxDenominator;
		int value = 1;
		int j = 1;

		if (n - r <= r)
			{
			minDenominator = n - r;
			maxDenominator = r;
			}
		else
			{
			minDenominator = r;
			maxDenominator = n - r;
			}

		for (int i = n; i > maxDenominator; i--)
			{
			value *= i;
			if (j <= minDenominator)
				{
				value /= j;
				j++;
				}
			}
		for (; j <= minDenominator; j++)
			value /= j;
		return value;
		}

	private int computeChecksum(string leftOuter, string leftInner, string rightOuter, string rightInner)
		{
		int[] leftOuterWeights = new int[] { 1, 3, 9, 27, 2, 6, 18, 54 };
		int[] leftInnerWeights = new int[] { 4, 12, 36, 29, 8, 24, 72, 58 };
		int[] rightOuterWeights = new int[] { 16, 48, 65, 37, 32, 17, 51, 74 };
		int[] rightInnerWeights = new int[] { 64, 34, 23, 69, 49, 68, 46, 59 };
		int leftOuterSum = 0;
		int leftInnerSum = 0;
		int rightOuterSum = 0;
		int rightInnerSum = 0;

		for (int index = 0; index < 8; index++)
			{
			leftOuterSum += Convert.ToInt32(leftOuter.Substring(index, 1)) * leftOuterWeights[index];
			rightInnerSum += Convert.ToInt32(rightInner.Substring(index, 1)) * rightInnerWeights[index];
			}
		// leftInner and rightOuter were stored back to front, so reading them from index 7 down
		// applies the weights in odd, even order.
		for (int weight = 0, index = 7; index >= 0; weight++, index--)
			{
			leftInnerSum += Convert.ToInt32(leftInner.Substring(index, 1)) * leftInnerWeights[weight];
			rightOuterSum += Convert.ToInt32(rightOuter.Substring(index, 1)) * rightOuterWeights[weight];
			}
		return (leftOuterSum + leftInnerSum + rightOuterSum + rightInnerSum) % 79;
		}

	/// <summary>
	/// Each range size equals oddCount * evenCount: 161, 800, 1054, 700 and 126, together covering
	/// 0 to 2840. A larger value changes nothing, so the previous fields stay.
	/// </summary>
	private void setOuterGroup(long value)
		{
		if (value <= 160L)
			{
			this.outerGroup = 1;
			this.outerGroupStart = 0;
			this.outerOddModules = 12;
			this.outerEvenModules = 4;
			this.outerOddWidest = 8;
			this.outerEvenWidest = 1;
			this.outerOddCount = 161;
			this.outerEvenCount = 1;
			}
		else if (value <= 960L)
			{
			this.outerGroup = 2;
			this.outerGroupStart = 161;
			this.outerOddModules = 10;
			this.outerEvenModules = 6;
			this.outerOddWidest = 6;
			this.outerEvenWidest = 3;
			this.outerOddCount = 80;
			this.outerEvenCount = 10;
			}
		else if (value <= 2014L)
			{
			this.outerGroup = 3;
			this.outerGroupStart = 961;
			this.outerOddModules = 8;
			this.outerEvenModules = 8;
			this.outerOddWidest = 4;
			this.outerEvenWidest = 5;
			this.outerOddCount = 31;
			this.outerEvenCount = 34;
			}
		else if (value <= 2714L)
			{
			this.outerGroup = 4;
			this.outerGroupStart = 2015;
			this.outerOddModules = 6;
			this.outerEvenModules = 10;
			this.outerOddWidest = 3;
			this.outerEvenWidest = 6;
			this.outerOddCount = 10;
			this.outerEvenCount = 70;
			}
		else if (value <= 2840L)
			{
			this.outerGroup = 5;
			this.outerGroupStart = 2715;
			this.outerOddModules = 4;
			this.outerEvenModules = 12;
			this.outerOddWidest = 1;
			this.outerEvenWidest = 8;
			this.outerOddCount = 1;
			this.outerEvenCount = 126;
			}
		}

	/// <summary>
	/// The inner ranges 336, 700, 480 and 81 are 4*84, 20*35, 48*10 and 81*1, covering 0 to 1596.
	/// Odd plus even modules is 15 here, against 16 for the outer groups.
	/// </summary>
	private void setInnerGroup(long value)
		{
		if (value <= 335L)
			{
			this.innerGroup = 1;
			this.innerGroupStart = 0;
			this.innerOddModules = 5;
			this.innerEvenModules = 10;
			this.innerOddWidest = 2;
			this.innerEvenWidest = 7;
			this.innerOddCount = 4;
			this.innerEvenCount = 84;
			}
		else if (value <= 1035L)
			{
			this.innerGroup = 2;
			this.innerGroupStart = 336;
			this.innerOddModules = 7;
			this.innerEvenModules = 8;
			this.innerOddWidest = 4;
			this.innerEvenWidest = 5;
			this.innerOddCount = 20;
			this.innerEvenCount = 35;
			}
		else if (value <= 1515L)
			{
			this.innerGroup = 3;
			this.innerGroupStart = 1036;
			this.innerOddModules = 9;
			this.innerEvenModules = 6;
			this.innerOddWidest = 6;
			this.innerEvenWidest = 3;
			this.innerOddCount = 48;
			this.innerEvenCount = 10;
			}
		else if (value <= 1596L)
			{
			this.innerGroup = 4;
			this.innerGroupStart = 1516;
			this.innerOddModules = 11;
			this.innerEvenModules = 4;
			this.innerOddWidest = 8;
			this.innerEvenWidest = 1;
			this.innerOddCount = 81;
			this.innerEvenCount = 1;
			}
		}

	private void setFinderPatterns(int checksum)
		{
		string[] finders = new string[]
		{
			"38211", "35511", "33711", "31911", "27411", "25611", "23811", "15711", "13911"
		};
		int value = checksum;
		int right;

		// Skipping 8 and 72 maps checksums 0..78 onto 0..80 minus the pairs 0/8 and 8/0. Checksum
		// 71 becomes 72, then 73, giving left finder 8 and right finder 1.
		if (value >= 8)
			value++;
		if (value >= 72)
			value++;

		this.binval = finders[value / 9];
		right = value % 9;
		this.rightFinderIsFourth = right == 3;
		// The right finder is appended in reverse to mirror the left. Because this appends, altval
		// must be empty on entry.
		for (int index = 4; index >= 0; index--)
			this.altval += finders[right].Substring(index, 1);
		}
}
