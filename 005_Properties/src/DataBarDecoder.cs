/*
 * Decodes a two-sided barcode from row runs and image probes. ScanCombinations slides a five-run
 * window over each row and asks estimateValue to match three of the runs against finderPatterns.
 * The matches are handed on through a(). FilterCandidates then keeps only the left and right
 * candidates whose value findPool can read. For that, refineOrthogonalCode launches parseCode
 * probes along two lines, and decodePool turns each probe's eight widths into value*100 +
 * checksum, with the result chosen by a ValueCounter vote. TryBuildResult joins one left and one
 * right candidate into a single number. The scratch arrays are instance fields, so every probe
 * overwrites the previous one's widths.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;

internal class DataBarDecoder : DecoderBase
{

	internal static DecoderBase[] Create(GrayImage image)
	{
		// Each call returns a fresh one-element array holding a new decoder.
		DecoderBase[] decoders = new DecoderBase[1];
		decoders[0] = new DataBarDecoder();
		return decoders;
	}

	internal override void Prepare(GrayImage image)
	{

	}

	/// <summary>
	/// Buffers are sized for eight character elements, six adjacent pairs and three finder
	/// elements, and are reused on every probe.
	/// </summary>
	internal DataBarDecoder()
    {
		decodeFinderCounters = new int[8];
		dataCharacterCounters = new int[8];
		elementPairs = new int[6];
		pairWidths = new int[6];
		evenCounts = new int[3];
		oddRoundingErrors = new int[3];
		evenRoundingErrors = new int[3];
	}

	/// <summary>
	/// Elements per character read by parseCode, and runs per window in ScanCombinations.
	/// </summary>
	private const int dataCharacterLength = 8;
	private const int finderPatternLength = 5;
	
	/// <summary>
	/// Raw pixel run lengths from parseCode, stored from index 7 down to 0; dataCharacterCounters
	/// holds the module widths decodePool derives from them.
	/// </summary>
	private int[] decodeFinderCounters;
	private int[] dataCharacterCounters;
	private int[] elementPairs;
	private int[] pairWidths;
	private int[] oddRoundingErrors;
	private int[] evenRoundingErrors;
	private int[] evenCounts;

	/// <summary>
	/// Maps each finderPatterns entry to its index, filled once by the static constructor, for
	/// example 382 → 0 and 139 → 8.
	/// </summary>
	private static readonly Hashtable checkCharacterFinderTable = new Hashtable();

	/// <summary>
	/// Each entry is three rounded element widths written as digits, and each set of digits sums to
	/// 13, the fixedValue that estimateValue scales to.
	/// </summary>
	private static readonly int[] finderPatterns = new int[] 
	{
		382, 355, 337,319, 274, 256,238,157, 139
	};

	/// <summary>
	/// Holds one row per parseCode state 1–4. decodePool multiplies the eight module widths by the
	/// row for its state and keeps the sum mod 79.
	/// </summary>
	private static readonly int[,] dataCharacterEncodeMatrix = new int[,] {
		{    1,   3,   9,  27,   2,   6,  18,  54 },
		{    4,  12,  36,  29,   8,  24,  72,  58 },
		{   16,  48,  65,  37,  32,  17,  51,  74 },
		{   64,  34,  23,  69,  49,  68,  46,  59 }
	};

	static DataBarDecoder()
	{
		for (int i = 0; i < finderPatterns.Length; i++)
		{
			checkCharacterFinderTable[finderPatterns[i]] = i;
		}
	}

	/// <summary>
	/// Ranks a width pattern among all patterns with the same element count and total. For each
	/// element but the last, every smaller width it could have had adds the number of ways to split
	/// the remaining modules. From that count it removes splits where a later element would exceed
	/// maxWidth, and, when noNarrow is 0 and no earlier element was one module wide, splits with no
	/// single-module element.
	/// </summary>
	private int getValue(int[] widths, int elements, int maxWidth, int noNarrow)
	{
		int value = 0;
		int narrowMask = 0;
		int remaining = 0;
		for (int i = 0; i < elements; i++)
		{
			// remaining starts as the total module count and shrinks as each element is fixed.
			remaining += widths[i];
		}
		for (int bar = 0; bar < elements - 1; bar++)
		{
			int elementWidth = 1;
			narrowMask |= 1 << bar;
			for (; elementWidth < widths[bar]; elementWidth++)
			{
				// sign(n, k) is the binomial coefficient C(n, k), so this counts the ways to
				// divide the rest among the later elements.
				int subValue = sign(remaining - elementWidth - 1, elements - bar - 2);
				if (noNarrow == 0 && narrowMask == 0 && remaining - elementWidth - (elements - bar - 1) >= elements - bar - 1)
				{
					subValue -= sign(remaining - elementWidth - (elements - bar), elements - bar - 2);
				}
				if (elements - bar - 1 > 1)
				{
					int lessValue = 0;
					// Counts the completions whose widest later element would exceed maxWidth, so
					// they are not ranked.
					for (int widest = remaining - elementWidth - (elements - bar - 2); widest > maxWidth; widest--)
					{
						lessValue += sign(remaining - elementWidth - widest - 1, elements - bar - 3);
					}
					subValue -= lessValue * (elements - 1 - bar);
				}
				else if (remaining - elementWidth > maxWidth)
				{
					subValue--;
				}
				value += subValue;
				narrowMask &= ~(1 << bar);
			}
			remaining -= elementWidth;
		}
		return value;
	}

	/// <summary>
	/// 2^19 = 524288, passed into every DecodeContext that TryBuildResult creates.
	/// </summary>
	internal override long GetCapacity() 
	{
		return 1L << 19;
	}

	internal override void Process(GrayImage image, int[] rows)
    {
        this.FilterCandidates(image);
    }

	/// <summary>
	/// Replaces leftPools and rightPools with only the candidates findPool could decode. findPool
	/// writes the decoded value into each kept candidate's alp field.
	/// </summary>
	internal void FilterCandidates(GrayImage image)
	{
		BoundingBox candidate;
		CandidateList leftGlyphs = new CandidateList();
		
		for (IEnumerator it = leftPools.GetEnumerator(); it.MoveNext(); )
		{
			candidate = (BoundingBox)it.Current;
			if (findPool(candidate, true, image)) 
			{
				leftGlyphs.e(candidate);
			}
		}
		leftPools = leftGlyphs;

		CandidateList rightGlyphs = new CandidateList();
		for (IEnumerator it = rightPools.GetEnumerator();it.MoveNext();)
		{
			candidate = (BoundingBox)it.Current;
			if (findPool(candidate, false,image))
			{
				rightGlyphs.e(candidate);
			}
		}
		rightPools = rightGlyphs;
	}

	/// <summary>
	/// Makes two probes beside the candidate, one along the line through the shifted points and one
	/// along a second line shifted again. Each probe returns value*100 + checksum. Example: 123456
	/// and 7850 give checksum (56+50) mod 79 = 27 and alp = (1597*1234 + 78)*100 + 27 = 197077627.
	/// </summary>
	private bool findPool(BoundingBox centerPool, bool leftPool, GrayImage image)
	{
		int offset = centerPool.l();
		if (!leftPool)
		{
			// Right candidates are probed on the opposite side, so the shift is mirrored.
			offset = -offset;
		}
		int barSign = centerPool.g();
		centerPool.a();

		Coordinate centerPoints = centerPool.m();
		Point2 topCenter = centerPoints.f();
		double topRightX = topCenter.d();
		double topRightY = topCenter.c();
		Coordinate centerPointsb = centerPool.m();
		Point2 bottomCenter = centerPointsb.b();
		double bottomRightX = bottomCenter.d();
		double bottomRightY = bottomCenter.c();

		Point2 leftCenter = null, rightCenter = null;
		Point2 topLeft, bottomLeft;
		double leftX, leftY;
		int degree = barSign;

		// g() selects which axis the shift runs along. Only 90, 180, 270 and 360 are matched here.
		switch (degree)
		{
		case 270:
			leftCenter = new Point2(topRightX - offset, topRightY);
			rightCenter = new Point2(bottomRightX - offset, bottomRightY);
			break;
		case 360:
			leftCenter = new Point2(topRightX, topRightY - offset);
			rightCenter = new Point2(bottomRightX, bottomRightY - offset);
			break;
		case 90:
			leftCenter = new Point2(topRightX + offset, topRightY);
			rightCenter = new Point2(bottomRightX + offset, bottomRightY);
			break;
		case 180:
			leftCenter = new Point2(topRightX, topRightY + offset);
			rightCenter = new Point2(bottomRightX, bottomRightY + offset);
			break;
		}

		Coordinate leftPoints = centerPool.m();
		topLeft = leftPoints.b(leftCenter);
		bottomLeft = centerPool.m().b(rightCenter);
	
		// The first probe passes outside = true, so parseCode expects 16 modules; -1 means no
		// sample line produced a value.
		int refined2 = refineOrthogonalCode(topLeft, bottomLeft, leftPool, true,centerPool,image);
		if (refined2 == -1)
		{
			return false;
		}

		int partialCodeA = refined2 % 100;
		refined2 /= 100;

		// calculate center of the left pool
		leftX = topRightX - topLeft.d();
		leftY = topRightY - topLeft.c();
		// Moves the second probe line by the same displacement that separates the first line's
		// start from the top point.
		leftCenter = new Point2(leftCenter.d() + leftX, leftCenter.c()+ leftY);

		// perform the same procedure as above for retrieving the right corner point
		leftX = bottomRightX - bottomLeft.d();
		leftY = bottomRightY - bottomLeft.c();
		rightCenter = new Point2(rightCenter.d() + leftX, rightCenter.c() + leftY);
		// The second probe passes outside = false, so its characters are read as 15 modules.
		int refined3 = refineOrthogonalCode(leftCenter, rightCenter, leftPool, false,centerPool,image);
	
		if (refined3 == -1) 
		{
			return false;
		}
	

		// combine codes to one more accurate code covering the entire code space
		partialCodeA += refined3 % 100;
		// Both parts are below 79, so one subtraction keeps the combined checksum in 0..78.
		if (partialCodeA >= 79) 
		{
			partialCodeA -= 79;
		}
		refined3 /= 100;
		centerPool.alp = (1597 * refined2 + refined3) * 100 + partialCodeA;

		return true;
	}

	internal override double GetStartOffset()
	{
		return 0;
	}

	/// <summary>
	/// Calls a() on each box's point set with the other's, then adjusts each box through the
	/// overload, treating the first as the left box.
	/// </summary>
	private void fetchRadialperpendicular(BoundingBox first, BoundingBox second)
	{
		// fetch the points of the starting and ending point
		Coordinate points = first.m();
		Coordinate pointsb = second.m();

		// get the intersection
		points.a(pointsb);
		pointsb.a(points);
		// correct the intersection points of the pools
		fetchRadialperpendicular(first, true);
		fetchRadialperpendicular(second, false);
	}

	/// <summary>
	/// Left-pads data with zeros to 13 digits, weights even positions by 3 and odd positions by 1,
	/// and appends (10 − sum mod 10) mod 10. Example: "1" becomes "0000000000001", the sum is 3 and
	/// the result is "00000000000017". Longer input is not padded, and only its first 13 digits are
	/// summed.
	/// </summary>
	internal override string AppendCheckDigit(string data)
	{
		StringBuilder builder = new StringBuilder();
		int zerosToAppend = 13 - data.Length;
		int j;
		for (j = 0; j < zerosToAppend; j++) 
		{
			builder.Append('0');
		}
		builder.Append(data);

		int sum = 0;
		for (j = 0; j < 13; j++) 
		{
			int digit = builder[j] - '0';
			sum += (((j & 0x01) == 0) ? 3 * digit : digit);
		}
		sum %= 10;
		if (sum != 0) 
		{
			sum = 10 - sum;
		}
		builder.Append((char) ('0' + sum));
		return builder.ToString();
	}

	/// <summary>
	/// Rescales counters in place so they sum to total. Each scaled counter is divided by the old
	/// sum and rounded, any 0 becomes 1, and the rounding error carries into the next counter.
	/// Example: eight counters of 2 with total 16 give eight 2s.
	/// </summary>
	private void dataCharacterValues(int total, int[] values, int[] counters)
	{
		int j;
		int oddTotal = 0;
		for (j = 0; j < dataCharacterLength; j++) 
		{
			oddTotal += counters[j];
			counters[j] *= total;
		}
		for (j = 0; j < dataCharacterLength; j++) 
		{
			int value = counters[j] / oddTotal;
			int error = counters[j] % oddTotal;
			if (value == 0 || error > oddTotal / 2) 
			{
				value++;
				error -= oddTotal;
			}
			if (j < dataCharacterLength - 1) 
			{
				counters[j + 1] += error;
			}
			values[j] = value;
		}
	}

	/// <summary>
	/// Scales the three runs to 13 modules with carried rounding, reading them in reverse when
	/// doubleFinder is false, then caps each element: the first at 3 and the second at 8. The third
	/// is rejected at 11 or more and moved into 2..9 by shifting one module to or from the second.
	/// Example: runs 6,16,4 give 3,8,2 and the key 382, which returns index 0.
	/// </summary>
	private int estimateValue(int[] runs, int offset, bool doubleFinder)
	{
		int length = 3;
		int fixedValue = 13;
		int sum = 0;
		int j;
		for (j = 0; j < length; j++) 
		{
			int index = doubleFinder ? j : 2 - j;
			this.evenCounts[j] = runs[offset + index] * fixedValue;
			sum += runs[offset + j];
		}

		bool invalid = false;
		for (j = 0; j < length; j++) 
		{
			oddRoundingErrors[j] = this.evenCounts[j];
		}

		for (j = 0; j < length; j++) 
		{
			int value = oddRoundingErrors[j] / sum;
			int error = oddRoundingErrors[j] % sum;
			if (value == 0 || error > sum / 2) 
			{
				value++;
				error -= sum;
			}
			switch (j)
			{
			case 0:
				if (value >= 5)
				{
					return -1;
				}
				if (value == 4)
				{
					value = 3;
					error += sum;
				}
				break;
			case 1:
				if (value >= 10)
				{
					return -1;
				}
				if (value == 9)
				{
					value = 8;
					error += sum;
				}
				break;
			default:
				if (value >= 11)
				{
					invalid = true;
				}
				else if (value == 10)
				{
					value = 9;
					// By this point index 1 already holds the second element's final value, so
					// this moves one module into it.
					oddRoundingErrors[1]++;
				}
				else if (value == 1)
				{
					value = 2;
					oddRoundingErrors[1]--;
				}
				break;
			}
			evenRoundingErrors[j] = error;
			if (j < length - 1) 
			{
				oddRoundingErrors[j + 1] += error;
			}
			oddRoundingErrors[j] = value;
		}
		
		if (!invalid)
		{
			int number = 0;
			for (j = 0; j < length; j++) 
			{
				number = number * 10 + oddRoundingErrors[j];
			}
			object value = checkCharacterFinderTable[number];
			if (value != null)
			{
				return (int)value;
			}
		}
		return -1;
	}

	/// <summary>
	/// Rebuilds eight widths from the six rounded pair sums, with the first element fixed at 1 and
	/// the last taking whatever remains of total. For 16 modules it then shifts modules between
	/// alternate elements so the smallest odd-index element becomes 1. For 15 modules it does the
	/// same so the smallest even-index element becomes 1.
	/// </summary>
	private void evenCountsValue(int total, int[] widths, int[] elements)
	{
		int decodedChecksum = 10;
		int numeric = 1;
		int numericSum = elements[0] = 1;
		for (int j = 1; j < dataCharacterLength - 1; j += 2)
		{
			elements[j] = widths[j-1] - elements[j-1];
			elements[j+1] = widths[j] - elements[j];
			numericSum += elements[j] + elements[j+1];
			if (elements[j] < decodedChecksum)
			{
				decodedChecksum = elements[j];
			}
			if (elements[j+1] < numeric) 
			{
				numeric = elements[j+1];
			}
		}
		elements[dataCharacterLength-1] = total - numericSum;
		if (elements[dataCharacterLength-1] < decodedChecksum)
		{
			decodedChecksum = elements[dataCharacterLength-1];
		}

		int oecorrection = 0;
		if (total == 16 && decodedChecksum != 1) 
		{
			oecorrection = decodedChecksum - 1;
		} 
		else if (total == 15 && numeric != 1)
		{
			oecorrection = -numeric + 1;
		}

		if (oecorrection != 0) 
		{
			for (int i= 0; i < dataCharacterLength; i += 2)
			{
				elements[i] += oecorrection;
				elements[i+1] -= oecorrection;
			}
		}
	}

	/// <summary>
	/// Only state 27 maps to an index (itself); every other value returns -1.
	/// </summary>
	internal override int MapStateIndex(int state)
	{
		if (state == 27)
		{
			return 27;
		}
		return -1;
	}

	/// <summary>
	/// Steps one pixel at a time along the start–end line, on y for 90/270 and on x otherwise,
	/// rounding the other coordinate from the line equation. At each point it starts a parseCode
	/// probe across the line and returns the value seen most often. Example: left pool, degree 90,
	/// outside gives stepX = −1.
	/// </summary>
	private int refineOrthogonalCode(Point2 start, Point2 end, bool leftPool, bool outside, BoundingBox pool, GrayImage image) 
	{
		double deltaX;
		double deltaY;
		int coordinate;
		int stepX;
		int directionY;
		int directionX;
		int stepY;
		int value;

		int codeNumber = 0;
		ValueCounter refiner = new ValueCounter();
		double leftX = start.d();
		double leftY = start.c();
		double rightX = end.d();
		double rightY = end.c();
		int degree = pool.g();

		int i;
		switch (degree)
		{
		case 90:
		case 270:
			deltaX = (rightX - leftX) / (rightY - leftY);
			deltaY = leftX - leftY * deltaX;
			stepX = leftPool ? -1 : 1;
			stepX *= degree == 90 ? 1 : -1;
			stepX *= outside ? 1 : -1;
			stepY = 0;
			directionY = rightY > leftY ? 1 : -1;
			// Multiplying by the direction lets one comparison cover both ascending and descending
			// walks, end point included.
			for (i = (int) leftY; i * directionY <= (int) rightY * directionY; i += directionY)
			{
				coordinate = (int) (deltaY + i * deltaX + 0.5);
				value = parseCode(coordinate, stepX, i, stepY, leftPool, outside, image, pool);
				if (value != -1)
				{
					refiner.Increment(value);
				}
			}
			break;
		default:
			deltaX = (rightY - leftY) / (rightX - leftX);
			deltaY = leftY - leftX * deltaX;
			stepY = leftPool ? -1 : 1;
			stepY *= degree == 180 ? 1 : -1;
			stepY *= outside ? 1 : -1;
			stepX = 0;
			directionX = rightX > leftX ? 1 : -1;
			for (i = (int) leftX; i * directionX <= (int) rightX * directionX; i += directionX)
			{
				coordinate = (int) (deltaY + i * deltaX + 0.5);
				value = parseCode(i, stepX, coordinate, stepY, leftPool, outside, image, pool);
				if (value != -1)
				{
					refiner.Increment(value);
				}
			}
			break;
		}
		// GetMostFrequent throws when no probe succeeded, and that case is reported as -1.
		try
		{
			codeNumber = refiner.GetMostFrequent();
		}
		catch (Exception)
		{
			codeNumber = -1;
		}
		return codeNumber;
	}

	/// <summary>
	/// After the base reset, each DecodeContext's two boxes are passed to fetchRadialperpendicular
	/// as a first/second pair.
	/// </summary>
	internal override void ResetLinks()
	{
		base.ResetLinks();

		foreach (DecodeContext glyph in this.m())
		{
			BoundingBox x = glyph.m();
			BoundingBox y = glyph.g();
			
			this.fetchRadialperpendicular(x, y);
		}
	}

	/// <summary>
	/// constructs the barcode data
	/// </summary>
	/// <param name="left">the candidate on the left side of the symbol</param>
	/// <param name="right">the candidate on the right side of the symbol</param>
	internal override bool TryBuildResult(int count, int[] values, BoundingBox left, BoundingBox right)
	{
		// Joins both checksum parts mod 79, then skips 8 and 72. The result must split into
		// left.r() as the quotient and right.r() as the remainder by 9. Example: 40 + 50 → 11 →
		// 12, so r() must give 1 and 3.
		int phase = (left.alp % 100 + right.alp % 100) % 79;
		if (phase >= 8) phase += 1;
		if (phase >= 72) phase += 1;

		if ((phase / 9 != left.r()) || (phase % 9 != right.r()))
		{
			return false;
		}

		long leftval= left.alp / 100;
		long rightval = right.alp / 100;
		// Example: leftval 2 and rightval 5 give 4537077*2 + 5 = 9074159, stored as decimal text.
		long codeNumber = 4537077L * leftval + rightval;
		m().e(new DecodeContext(codeNumber.ToString(), 13, -1, left, right, GetCapacity()));
		return true;
	}

	

	/// <summary>
	/// Slides a five-run window over the row, updating its width sum in steps. The first run is
	/// skipped when it is empty. Window parity chooses which end holds the two narrow runs, and the
	/// integer ratio must be 4..9 before estimateValue is tried. Returns the smallest accepted
	/// window width, or Int32.MaxValue when nothing matched. Example: 6,16,4,2,2 gives ratio 20/4 =
	/// 5 and index 0.
	/// </summary>
	internal override int ScanCombinations(int row, int column, int runCount, int[] runs, int mode, int step)
	{
		int startOffset = 0;
		if (runs[0] == 0) 
		{
			startOffset = 1;
		}
		int sum = runs[startOffset];
		for (int jj = 1; jj < finderPatternLength; jj++) 
		{
			sum += runs[startOffset + jj];
		}
		int minimumWidth = Int32.MaxValue;
		while (startOffset + finderPatternLength <= runCount) 
		{
			int ratio;
			if ((startOffset & 0x01) == 0) 
			{
				ratio = (runs[startOffset + 1] + runs[startOffset + 2] ) / (runs[startOffset + 3] + runs[startOffset + 4]);
				if (ratio >= 4 && ratio <= 9)
				{
					// probe a symbol with a bar code on the left
					int characterValue = estimateValue(runs, startOffset, true);
					if (characterValue >= 0) 
					{
						a(row, column, runs, startOffset, finderPatternLength,  mode, characterValue, true, step);
						if (sum < minimumWidth)
						{
							minimumWidth = sum;
						}
					}
				}
			} 
			else 
			{
				ratio = (runs[startOffset + 2] + runs[startOffset + 3]) / (runs[startOffset] + runs[startOffset + 1]);
				if (ratio >= 4 && ratio <= 9)
				{
					// probe symbol surrounded by the bar code
					int characterValue = estimateValue(runs, startOffset + 2, false);
					if (characterValue >= 0) 
					{
						a(row, column, runs, startOffset, finderPatternLength,  mode, characterValue, false, step);
						if (sum < minimumWidth)
						{
							minimumWidth = sum;
						}
					}
				}
			}
			// Drops the leftmost run and adds the next one, keeping sum equal to the window's five
			// runs.
			sum -= runs[startOffset];
			startOffset++;
			sum += runs[startOffset + finderPatternLength - 1];
		}
		return minimumWidth;
	}

	/// <summary>
	/// Determines the barcode value. The probe starts at the given point,
	/// moves by the step vector and records the widths of the bars and
	/// spaces it crosses.
	/// </summary>
	/// <returns>the value assigned to the barcode</returns>
	private int parseCode(int x, int stepX, int y, int stepY, bool leftPool, bool outside, GrayImage image, BoundingBox pool) 
	{
		// The state picks the dataCharacterEncodeMatrix row: 1/2 for left outside/inside, 3/4 for
		// right.
		int state = leftPool ? (outside ? 1 : 2) : (outside ? 3 : 4);
		int threshold = pool.a();
		int shortWidth = pool.l();
	
		int thidx=0;
		int colvalue = image.a(x, y) < threshold ? 0 : 255;
		int previous = leftPool ? 0 : 255;

		// Moves the start to the first pixel of a run of the expected colour, dark for left and
		// light for right. If the start pixel already has that colour it walks back; otherwise it
		// walks forward. Either walk gives up after shortWidth/8 + 1 steps.
		if (colvalue == previous)
		{
			bool steady = false;
			do
			{
				colvalue = image.a(x - stepX, y - stepY) < threshold ? 0 : 255;
				if (colvalue != previous)
				{
					steady = true;
					break;
				}
				x -= stepX;
				y -= stepY;
			} while (++thidx <= shortWidth / 8);

			if(!steady) return -1;
		}
		else
		{
			bool steady = false;
			do
			{
				x += stepX;
				y += stepY;
				colvalue = image.a(x, y) < threshold ? 0 : 255;
				if (colvalue == previous)
				{
					steady = true;
					break;
				}
			}while (++thidx <= shortWidth / 8);
			if (!steady) return -1;
		}

		thidx = 0;
		int fbpool = 7;
		
		decodeFinderCounters[fbpool] = 0;

    // Records eight runs from slot 7 down to 0 and stops at the colour change that would start a
    // ninth. The probe fails once it passes 2*shortWidth pixels.
    int blackred = previous;
		while (true)
		{
			colvalue = image.a(x, y) < threshold ? 0 : 255;
			if (colvalue != blackred)
			{
				if (--fbpool < 0)
				{
					break;
				}
				decodeFinderCounters[fbpool] = 1;
        blackred = colvalue;
			}
			else
			{
				decodeFinderCounters[fbpool]++;
      }
			thidx++;
			if (thidx > 2 * shortWidth)
			{
				return -1;
			}
			x += stepX;
			y += stepY;
		}

		return decodePool(outside ? 16 : 15, state);
	}

	/// <summary>
	/// Computes a shift of l()*20/15 pixels and splits it by the slope's direction cosines, then
	/// orients it by g() and mirrors it for left boxes. Example: slope 0 and l() = 15 give 20 and
	/// 0; for 270 that becomes (−20, 0), and a left box gets (20, 0).
	/// </summary>
	private void fetchRadialperpendicular(BoundingBox glyph, bool leftPool)
	{
		int offset;
		double slope = glyph.e();
		int xOffset = glyph.l() * 20 / 15;
		int code = glyph.g();
		double root = Math.Sqrt(slope * slope + 1);
		double cosx = slope / root;
		double cosy = 1 / root;
		int erry = (int)(xOffset * cosy * cosy);
		int errx = erry;
		int erryorg = (int)(xOffset * cosy * cosx);
		switch (code)
		{
		case 270:
			errx = -errx;
			break;
		case 360:
			offset = errx;
			errx = erryorg;
			erryorg = -offset;
			break;
		case 90:
			erryorg = -erryorg;
			break;
		case 180:
			offset = errx;
			errx = -erryorg;
			erryorg = offset;
			break;
		}
		if (leftPool) 
		{
			errx = -errx;
			erryorg = -erryorg;
		}
		glyph.a(errx, erryorg);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal override double GetModuleWidth()
	{
		return 0;
	}

	/// <summary>
	/// Even positions go to oddElements and odd positions to evenElements. The even-position sum
	/// must always be even, the odd-position sum must be even for 16 modules and odd for 15, and
	/// other module counts have no further check.
	/// </summary>
	private bool splitElements(int moduleCount, int[] oddElements, int[] evenElements, out int oddSum)
	{
		oddSum = 0;
		int evenSum = 0;
		for (int i = 0; i < 4; i++)
		{
			oddElements[i] = dataCharacterCounters[2 * i];
			evenElements[i] = dataCharacterCounters[2 * i + 1];
			oddSum += oddElements[i];
			evenSum += evenElements[i];
		}
		if (evenSum % 2 != 0)
		{
			return false;
		}
		if (moduleCount == 16)
		{
			return oddSum % 2 == 0;
		}
		if (moduleCount == 15)
		{
			return oddSum % 2 != 0;
		}
		return true;
	}

	/// <summary>
	/// Rounds each adjacent pair to moduleCount scale and rejects any pair outside 2..9. Example: a
	/// pair of 6 with 16 modules and a total of 32 gives 3. Widths come from the pairs first. If
	/// parity fails, the raw counters are rescaled directly and checked again. oddSum then selects
	/// the group offset and weight for the combined getValue rank.
	/// </summary>
	private int decodePool(int moduleCount, int state)
	{
		int i;
		for (i = 0; i < dataCharacterLength; i++)
		{
			dataCharacterCounters[i] = decodeFinderCounters[i];
		}
		int total = 0;
		for (i = 0; i < dataCharacterLength; i++)
		{
			total += dataCharacterCounters[i];
		}
		for (i = 0; i < dataCharacterLength - 2; i++)
		{
			elementPairs[i] = dataCharacterCounters[i] + dataCharacterCounters[i + 1];
			int scaled = elementPairs[i] * moduleCount;
			pairWidths[i] = scaled / total;
			if (scaled % total > total / 2)
			{
				pairWidths[i]++;
			}
			if (pairWidths[i] < 2 || pairWidths[i] > 9)
			{
				return -1;
			}
		}
		evenCountsValue(moduleCount, pairWidths, dataCharacterCounters);

		int[] oddElements = new int[4];
		int[] evenElements = new int[4];
		int oddSum;
		if (!splitElements(moduleCount, oddElements, evenElements, out oddSum))
		{
			// Fallback path, which scales decodeFinderCounters in place and writes the result into
			// dataCharacterCounters.
			dataCharacterValues(moduleCount, dataCharacterCounters, decodeFinderCounters);
			if (!splitElements(moduleCount, oddElements, evenElements, out oddSum))
			{
				return -1;
			}
		}

		int oddWidest;
		int evenWidest;
		int group;
		int weight;
		int value;
		if (moduleCount == 15)
		{
			switch (oddSum)
			{
			case 5:
				oddWidest = 2; evenWidest = 7; group = 0; weight = 4;
				break;
			case 7:
				oddWidest = 4; evenWidest = 5; group = 336; weight = 20;
				break;
			case 9:
				oddWidest = 6; evenWidest = 3; group = 1036; weight = 48;
				break;
			case 11:
				oddWidest = 8; evenWidest = 1; group = 1516; weight = 81;
				break;
			default:
				return -1;
			}
			value = getValue(evenElements, 4, evenWidest, 1) * weight + getValue(oddElements, 4, oddWidest, 0) + group;
		}
		else
		{
			switch (oddSum)
			{
			case 12:
				oddWidest = 8; evenWidest = 1; group = 0; weight = 1;
				break;
			case 10:
				oddWidest = 6; evenWidest = 3; group = 161; weight = 10;
				break;
			case 8:
				oddWidest = 4; evenWidest = 5; group = 961; weight = 34;
				break;
			case 6:
				oddWidest = 3; evenWidest = 6; group = 2015; weight = 70;
				break;
			case 4:
				oddWidest = 1; evenWidest = 8; group = 2715; weight = 126;
				break;
			default:
				return -1;
			}
			value = getValue(oddElements, 4, oddWidest, 1) * weight + getValue(evenElements, 4, evenWidest, 0) + group;
		}

		if (value != -1)
		{
			int checksum = 0;
			for (i = 0; i < dataCharacterLength; i++)
			{
				checksum += dataCharacterCounters[i] * dataCharacterEncodeMatrix[state - 1, i];
			}
			// The checksum keeps the last two decimal digits, so findPool and TryBuildResult
			// recover it with % 100.
			value = value * 100 + checksum % 79;
		}
		return value;
	}

	/// <summary>
	/// Returns C(A_0, A_1), dividing by 1..min(k, n−k) while multiplying down from A_0 so each step
	/// stays a whole number. Example: sign(5, 2) runs 5/1 = 5, then 5*4/2 = 10.
	/// </summary>
	private int sign(int A_0, int A_1)
	{
		int decodedAddress;
		int factor;

		if (A_0 - A_1 > A_1) 
		{
			factor = A_1;
			decodedAddress = A_0 - A_1;
		} 
		else 
		{
			factor = A_0 - A_1;
			decodedAddress = A_1;
		}
		int result = 1;
		int counter = 1;
		for (int i = A_0; i > decodedAddress; i--) 
		{
			result *= i;
			if (counter <= factor)
			{
				result /= counter;
				counter++;
			}
		}
		for (; counter <= factor; counter++) 
		{
			result /= counter;
		}
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal override bool SupportsRowScan()
	{
		return true;
	}

	/// <summary>
	/// Hands the left/right pair to TryBuildResult and returns true whatever that call returns.
	/// </summary>
	internal override bool Decode(Bitmap image, ScanContext2 context, Rectangle area, int row, int column, DecoderBase previous, BoundingBox left, BoundingBox right, int[] runs)
    {
		TryBuildResult(0, null, left, right);
		return true;
    }
}

/// <summary>
/// The result collector is used to accurately estimate the encoded value of the
/// GS1Databar code.
/// </summary>
internal class ValueCounter
{
	/// <summary>
	/// Maps each decoded value to the number of probes that produced it.
	/// </summary>
	private Hashtable data;

	internal ValueCounter()
	{
		data = new Hashtable();
	}

	internal void Increment(int value)
	{
		object count = data[value];
		if (count == null)
		{
			data[value] = 1;
		}
		else
		{
			data[value] = (int) count + 1;
		}
	}

	/// <summary>
	/// Throws NotFoundException when nothing was counted. Otherwise it returns the key with the
	/// highest count. Only a strictly greater count replaces the leader, so a tie goes to whichever
	/// key the Hashtable enumerates first.
	/// </summary>
	internal int GetMostFrequent()
	{
		if (data.Count == 0)
		{
			throw new NotFoundException();
		}
		IEnumerator it = data.Keys.GetEnumerator();
		int grey = -1;
		int maximum = -1;
		while (it.MoveNext())
		{
			int knew = (int) it.Current;
			int count = (int) data[knew];
			if (count > grey)
			{
				grey = count;
				maximum = knew;
			}
		}
		return maximum;
	}
}
