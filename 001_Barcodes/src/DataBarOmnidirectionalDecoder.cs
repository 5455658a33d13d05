/*
 * Decodes a symbol made of a left and a right half, each with a finder pattern between an outer
 * and an inner eight-element character. ComputeSpan finds three-element finders in a row's run
 * lengths and records segments. Through Paint, ExpandPairs reads the two characters beside each
 * segment with ScanLine and ReadCharacter. DecodeCharacter turns run widths into a value and a
 * mod-79 checksum, packed as value*100+checksum. TryFit pairs a left and right segment, checks the
 * checksum against both finder indices and builds the number, and TranslateName pads it and
 * appends a mod-10 check digit.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;

internal class DataBarOmnidirectionalDecoder : SymbolDecoder
{
	/// <summary>
	/// Module widths of the current finder after rounding; DecodeFinder overwrites them on each
	/// call.
	/// </summary>
	private int[] finderWidths;
	/// <summary>
	/// Each entry is the three finder widths written as decimal digits, so widths 3, 8, 2 form key
	/// 382, which maps to index 0.
	/// </summary>
	private static int[] finderPatterns = new int[] {382, 355, 337, 319, 274, 256, 238, 157, 139};
	/// <summary>
	/// Raw pixel run lengths of the character being read, filled by ReadCharacter from index 7 down
	/// to 0.
	/// </summary>
	private int[] counts;
	/// <summary>
	/// Maps a finder key to its index 0..8 in finderPatterns; filled once by the static
	/// constructor.
	/// </summary>
	private static Hashtable finderLookup = new Hashtable();
	private int[] widths;
	/// <summary>
	/// One row of eight weights per character position; DecodeCharacter picks the row as character
	/// - 1, so rows 0..3 serve characters 1..4.
	/// </summary>
	private static int[,] checksumWeights = new int[,] {{1, 3, 9, 27, 2, 6, 18, 54}, {4, 12, 36, 29, 8, 24, 72, 58}, {16, 48, 65, 37, 32, 17, 51, 74}, {64, 34, 23, 69, 49, 68, 46, 59}};
	/// <summary>
	/// Rounding remainder left after each finder element; written by DecodeFinder.
	/// </summary>
	private int[] remainders;
	/// <summary>
	/// Sums of adjacent element pairs, rounded to modules; all must lie in 2..9 for a character to
	/// be accepted.
	/// </summary>
	private int[] pairModules;
	private int[] finderScaled;
	private int[] pairSums;

	/// <summary>
	/// Buffers are sized for eight character elements, six adjacent pairs and three finder
	/// elements, and are reused by every decode on this instance.
	/// </summary>
	public DataBarOmnidirectionalDecoder()
	{
		counts = new int[8];
		widths = new int[8];
		pairSums = new int[6];
		pairModules = new int[6];
		finderScaled = new int[3];
		finderWidths = new int[3];
		remainders = new int[3];
	}

	static DataBarOmnidirectionalDecoder()
	{
		for (int index = 0; index < 9; index++)
			finderLookup[finderPatterns[index]] = index;
	}

	/// <summary>
	/// Returns a one-element array holding a fresh decoder; the context is not used.
	/// </summary>
	internal static SymbolDecoder[] Create(ScanSource context)
	{
		SymbolDecoder[] renderers = new SymbolDecoder[1];
		renderers[0] = new DataBarOmnidirectionalDecoder();
		return renderers;
	}

	internal override void Prepare(ScanSource context)
	{
	}

	/// <summary>
	/// Ranks a set of element widths among all width sets with the same count and total: for each
	/// element except the last it adds the number of completions that would have used a smaller
	/// width there. maxWidth removes completions with any element wider than maxWidth. When
	/// noNarrow is 0, completions whose elements are all wider than one module are also removed.
	/// </summary>
	private int ComputeValue(int[] elements, int count, int maxWidth, int noNarrow)
	{
		int value = 0;
		int narrowMask = 0;
		int total = 0;
		for (int index = 0; index < count; index++)
			total += elements[index];
		for (int bar = 0; bar < count - 1; bar++)
		{
			int width = 1;
			// The bit stays set only while the current element is at width 1, so narrowMask is 0
			// exactly when no element so far has width 1.
			narrowMask |= 1 << bar;
			for (; width < elements[bar]; width++)
			{
				int subValue = Combinations(total - width - 1, count - bar - 2);
				if (noNarrow == 0 && narrowMask == 0 && total - width - (count - bar - 1) >= count - bar - 1)
					subValue -= Combinations(total - width - (count - bar), count - bar - 2);
				if (count - bar - 1 > 1)
				{
					int lessValue = 0;
					// Counts completions in which one remaining element would be wider than
					// maxWidth; that element can be any of the remaining ones, hence the
					// multiplication below.
					for (int maxElement = total - width - (count - bar - 2); maxElement > maxWidth; maxElement--)
						lessValue += Combinations(total - width - maxElement - 1, count - bar - 3);
					subValue -= lessValue * (count - 1 - bar);
				}
				else if (total - width > maxWidth)
				{
					subValue--;
				}
				value += subValue;
				narrowMask &= ~(1 << bar);
			}
			// The remaining elements share what is left of the total.
			total -= width;
		}
		return value;
	}

	internal override long GetFlags()
	{
		return 524288L;
	}

	internal override void Paint(ScanSource context, int[] values)
	{
		this.ExpandPairs(context);
	}

	/// <summary>
	/// Cells are read as left halves and Bands as right halves; a segment whose characters cannot
	/// be read is dropped from its list.
	/// </summary>
	internal void ExpandPairs(ScanSource context)
	{
		SegmentList kept = new SegmentList();
		foreach (Segment segment in Cells)
		{
			if (this.DecodeSegment(segment, true, context))
				kept.Add(segment);
		}

		Cells = kept;
		kept = new SegmentList();
		foreach (Segment segment in Bands)
		{
			if (this.DecodeSegment(segment, false, context))
				kept.Add(segment);
		}

		Bands = kept;
	}

	/// <summary>
	/// Reads the outer character on a line moved one segment width sideways, then the inner one on
	/// a line through the segment's own ends. On success Code holds (1597 * outer + inner) * 100
	/// plus the combined checksum.
	/// </summary>
	private bool DecodeSegment(Segment segment, bool left, ScanSource context)
	{
		int offset = segment.Width();
		// Right halves lie on the other side of their finder, so the sideways move is reversed.
		if (!left)
			offset = -offset;
		int angle = segment.Angle();
		segment.Threshold();
		Edge startEdge = segment.GetEdge();
		Point2D start = startEdge.Start();
		Edge endEdge = segment.GetEdge();
		Point2D end = endEdge.End();
		double startX = start.X();
		double startY = start.Y();
		double endX = end.X();
		double endY = end.Y();
		Point2D outerStart = null;
		Point2D outerEnd = null;
		switch (angle)
		{
			case 90:
				outerStart = new Point2D(startX + offset, startY);
				outerEnd = new Point2D(endX + offset, endY);
				break;
			case 180:
				outerStart = new Point2D(startX, startY + offset);
				outerEnd = new Point2D(endX, endY + offset);
				break;
			case 270:
				outerStart = new Point2D(startX - offset, startY);
				outerEnd = new Point2D(endX - offset, endY);
				break;
			case 360:
				outerStart = new Point2D(startX, startY - offset);
				outerEnd = new Point2D(endX, endY - offset);
				break;
		}

		Edge firstEdge = segment.GetEdge();
		// Projecting the moved ends onto the edge gives the displacement that is later reused to
		// place the inner scan line.
		Point2D projectedStart = firstEdge.Project(outerStart);
		Edge secondEdge = segment.GetEdge();
		Point2D projectedEnd = secondEdge.Project(outerEnd);
		int outer = this.ScanLine(projectedStart, projectedEnd, left, true, segment, context);
		if (outer == -1)
			return false;
		// The two low decimal digits carry each character's checksum; the rest is its value.
		int checksum = outer % 100;
		outer /= 100;
		double deltaX = start.X() - projectedStart.X();
		double deltaY = start.Y() - projectedStart.Y();
		// Adding the gap between each segment end and its projection to the moved ends gives the
		// start and end of the inner scan line.
		Point2D innerStart = new Point2D(outerStart.X() + deltaX, outerStart.Y() + deltaY);
		deltaX = end.X() - projectedEnd.X();
		deltaY = end.Y() - projectedEnd.Y();
		Point2D innerEnd = new Point2D(outerEnd.X() + deltaX, outerEnd.Y() + deltaY);
		int inner = this.ScanLine(innerStart, innerEnd, left, false, segment, context);
		if (inner == -1)
			return false;
		checksum += inner % 100;
		// Both parts are below 79, so one subtraction keeps the sum in 0..78.
		if (checksum >= 79)
			checksum -= 79;
		inner /= 100;
		segment.Code = (1597 * outer + inner) * 100 + checksum;
		return true;
	}

	internal override double Measure()
	{
		return 0;
	}

	/// <summary>
	/// Links the two edges to each other, then moves the first segment outward to the left and the
	/// second to the right.
	/// </summary>
	private void LinkPair(Segment first, Segment second)
	{
		Edge firstEdge = first.GetEdge();
		Edge secondEdge = second.GetEdge();
		firstEdge.Link(secondEdge);
		secondEdge.Link(firstEdge);
		this.ShiftSegment(first, true);
		this.ShiftSegment(second, false);
	}

	/// <summary>
	/// Left-pads text with zeros to 13 digits and appends a mod-10 check digit: digits at even
	/// positions weigh 3, odd ones 1, and the digit is (10 - sum % 10) % 10. Only the first 13
	/// characters enter the sum.
	/// </summary>
	internal override string TranslateName(string text)
	{
		StringBuilder digits = new StringBuilder();
		int padding = 13 - text.Length;
		for (int index = 0; index < padding; index++)
			digits.Append('0');
		digits.Append(text);
		int sum = 0;
		for (int index = 0; index < 13; index++)
		{
			int digit = digits[index] - 48;
			if (index % 2 == 0)
				digit *= 3;
			sum += digit;
		}

		sum %= 10;
		if (sum != 0)
			sum = 10 - sum;
		digits.Append((char)(48 + sum));
		return digits.ToString();
	}

	/// <summary>
	/// Rounds eight raw widths to a total of modules, adding each element's rounding error to the
	/// next element. Elements that round to 0 become 1. The elements array is multiplied by modules
	/// in place.
	/// </summary>
	private void ScaleWidths(int modules, int[] result, int[] elements)
	{
		int total = 0;
		for (int index = 0; index < 8; index++)
		{
			total += elements[index];
			elements[index] *= modules;
		}

		for (int index = 0; index < 8; index++)
		{
			// Example with total 32 and modules 16: a raw width 5 becomes 80, count 2, remainder
			// 16; 16 is not over 16, so 2 is kept and 16 carries to the next element.
			int count = elements[index] / total;
			int remainder = elements[index] % total;
			if (count == 0 || remainder > total / 2)
			{
				count++;
				remainder -= total;
			}
			if (index < 7)
				elements[index + 1] += remainder;
			result[index] = count;
		}
	}

	/// <summary>
	/// Rounds three finder runs to 13 modules and returns the finder's index 0..8, or -1 if the
	/// widths match no entry. When forward is false the runs are read in reverse order.
	/// </summary>
	private int DecodeFinder(int[] elements, int start, bool forward)
	{
		int count = 3;
		int modules = 13;
		int total = 0;
		for (int index = 0; index < count; index++)
		{
			int source = forward ? index : 2 - index;
			finderScaled[index] = elements[start + source] * modules;
			total += elements[start + index];
		}

		bool invalid = false;
		for (int index = 0; index < count; index++)
			finderWidths[index] = finderScaled[index];
		for (int index = 0; index < count; index++)
		{
			int width = finderWidths[index] / total;
			int remainder = finderWidths[index] % total;
			if (width == 0 || remainder > total / 2)
			{
				width++;
				remainder -= total;
			}
			switch (index)
			{
				case 0:
					// The first element is capped at 3 modules and the second at 8; one module
					// over the cap is pulled back and its remainder carried on.
					if (width >= 5)
						return -1;
					if (width == 4)
					{
						width = 3;
						remainder += total;
					}
					break;
				case 1:
					if (width >= 10)
						return -1;
					if (width == 9)
					{
						width = 8;
						remainder += total;
					}
					break;
				default:
					if (width >= 11)
					{
						invalid = true;
					}
					else if (width == 10)
					{
						width = 9;
						finderWidths[1]++;
					}
					else if (width == 1)
					{
						width = 2;
						finderWidths[1]--;
					}
					break;
			}
			remainders[index] = remainder;
			if (index < count - 1)
				finderWidths[index + 1] += remainder;
			finderWidths[index] = width;
		}

		if (invalid)
			return -1;
		int key = 0;
		for (int index = 0; index < count; index++)
			key = key * 10 + finderWidths[index];
		object value = finderLookup[key];
		if (value == null)
			return -1;
		return (int)value;
	}

	/// <summary>
	/// Rebuilds eight element widths from the six pair sums, starting from a first element of 1 and
	/// giving the last element what is left of modules. It then shifts every odd/even pair by the
	/// same amount. For 16 modules the smallest element at an even index becomes 1; for 15 the
	/// smallest at an odd index becomes 1.
	/// </summary>
	private void AdjustWidths(int modules, int[] sums, int[] elements)
	{
		int minOdd = 10;
		int minEven = 1;
		int total = elements[0] = 1;
		for (int index = 1; index < 6; index += 2)
		{
			elements[index] = sums[index - 1] - elements[index - 1];
			elements[index + 1] = sums[index] - elements[index];
			total += elements[index] + elements[index + 1];
			if (elements[index] < minOdd)
				minOdd = elements[index];
			if (elements[index + 1] < minEven)
				minEven = elements[index + 1];
		}

		elements[7] = modules - total;
		if (elements[7] < minOdd)
			minOdd = elements[7];
		int shift = 0;
		if (modules == 16 && minOdd != 1)
			shift = minOdd - 1;
		else if (modules == 15 && minEven != 1)
			shift = -minEven + 1;
		if (shift == 0)
			return;
		for (int index = 0; index < 8; index += 2)
		{
			elements[index] += shift;
			elements[index + 1] -= shift;
		}
	}

	/// <summary>
	/// Only 27 maps to itself; any other value gives -1.
	/// </summary>
	internal override int Transform(int value)
	{
		if (value == 27)
		{
			return 27;
		}
		return -1;
	}

	/// <summary>
	/// Walks the line from one pixel to the next along its longer axis and reads one character at
	/// each step, stepping across the symbol at right angles. The most frequent reading wins, and
	/// an exception from Result counts as -1.
	/// </summary>
	private int ScanLine(Point2D from, Point2D to, bool left, bool outside, Segment segment, ScanSource context)
	{
		int angle = segment.Angle();
		Accumulator votes = new Accumulator();
		double fromX = from.X();
		double fromY = from.Y();
		double toX = to.X();
		double toY = to.Y();
		int stepX;
		int stepY;
		if (angle == 90 || angle == 270)
		{
			// Used only when the segment runs vertically. A segment seen on one scan line has
			// equal ends; the direction is then taken as 1 so that the loop below still ends.
			double slope = (toX - fromX) / (toY - fromY);
			double intercept = fromX - fromY * slope;
			// The sign of the cross step depends on the half, the orientation and whether the
			// outer or the inner character is read.
			stepX = left ? -1 : 1;
			stepX *= angle == 90 ? 1 : -1;
			stepX *= outside ? 1 : -1;
			stepY = 0;
			int direction = (int)toY >= (int)fromY ? 1 : -1;
			for (int y = (int)fromY; y != (int)toY + direction; y += direction)
			{
				int x = (int)(intercept + y * slope + 0.5);
				int value = this.ReadCharacter(x, stepX, y, stepY, left, outside, context, segment);
				if (value != -1)
					votes.Add(value);
			}
		}
		else
		{
			double slope = (toY - fromY) / (toX - fromX);
			double intercept = fromY - fromX * slope;
			stepY = left ? -1 : 1;
			stepY *= angle == 180 ? 1 : -1;
			stepY *= outside ? 1 : -1;
			stepX = 0;
			int direction = (int)toX >= (int)fromX ? 1 : -1;
			for (int x = (int)fromX; x != (int)toX + direction; x += direction)
			{
				int y = (int)(intercept + x * slope + 0.5);
				int value = this.ReadCharacter(x, stepX, y, stepY, left, outside, context, segment);
				if (value != -1)
					votes.Add(value);
			}
		}

		int result;
		try
		{
			result = votes.Result();
		}
		catch (Exception)
		{
			result = -1;
		}

		return result;
	}

	/// <summary>
	/// After the base rebuild, each placement's two spans are linked and moved apart.
	/// </summary>
	internal override void RebuildSegments()
	{
		base.RebuildSegments();
		foreach (WordPlacement placement in this.Segments())
		{
			Segment first = placement.FirstSpan();
			Segment second = placement.SecondSpan();
			this.LinkPair(first, second);
		}
	}

	/// <summary>
	/// Combines the two checksums mod 79 and skips the values 8 and 72 to get a combined index. Its
	/// quotient by 9 must equal the left finder index and its remainder the right. For example,
	/// sums 30 and 40 give 70, then 71, so the left finder must be 7 and the right 8.
	/// </summary>
	internal override bool TryFit(int index, int[] values, Segment left, Segment right)
	{
		int checksum = left.Code % 100 + right.Code % 100;
		checksum %= 79;
		if (checksum >= 8)
			checksum++;
		if (checksum >= 72)
			checksum++;
		if (checksum / 9 != left.FinderIndex())
			return false;
		if (checksum % 9 != right.FinderIndex())
			return false;
		long leftValue = left.Code / 100;
		long rightValue = right.Code / 100;
		long value = 4537077L * leftValue + rightValue;
		this.Segments().Add(new WordPlacement(value.ToString(), 13, -1, left, right, this.GetFlags()));
		return true;
	}

	/// <summary>
	/// Slides a five-run window along the row. A window matches when two runs divided by the two
	/// narrow runs beside them gives 4..9 and the three wide-side runs decode as a finder. Returns
	/// the smallest window sum among matches, or int.MaxValue if there is none.
	/// </summary>
	internal override int ComputeSpan(int x, int y, int length, int[] runs, int row, int column)
	{
		int start = 0;
		// A leading zero-length run is skipped so that the window starts on a real run.
		if (runs[0] == 0)
			start = 1;
		int sum = runs[start];
		for (int index = 1; index < 5; index++)
			sum += runs[start + index];
		int minimum = int.MaxValue;
		while (start + 5 <= length)
		{
			// The parity of the start run tells the two narrow runs' side, and so the order in
			// which the finder is read.
			if (start % 2 != 0)
			{
				int ratio = (runs[start + 2] + runs[start + 3]) / (runs[start] + runs[start + 1]);
				if (ratio >= 4 && ratio <= 9)
				{
					int value = this.DecodeFinder(runs, start + 2, false);
					if (value >= 0)
					{
						this.CreateRun(x, y, runs, start, 5, row, value, false, column);
						if (sum < minimum)
							minimum = sum;
					}
				}
			}
			else
			{
				int ratio = (runs[start + 1] + runs[start + 2]) / (runs[start + 3] + runs[start + 4]);
				if (ratio >= 4 && ratio <= 9)
				{
					int value = this.DecodeFinder(runs, start, true);
					if (value >= 0)
					{
						this.CreateRun(x, y, runs, start, 5, row, value, true, column);
						if (sum < minimum)
							minimum = sum;
					}
				}
			}
			// Keeps sum equal to the five runs of the current window as it moves one run.
			sum -= runs[start];
			start++;
			sum += runs[start + 4];
		}

		return minimum;
	}

	/// <summary>
	/// Moves up to width / 8 + 1 steps to reach the edge where the expected colour begins, then
	/// counts eight colour runs from there. When a ninth run begins, the runs are decoded with 16
	/// modules for outer characters and 15 for inner ones. Returns -1 if no edge is found or if
	/// more than 2 * width pixels pass first.
	/// </summary>
	private int ReadCharacter(int x, int stepX, int y, int stepY, bool left, bool outside, ScanSource context, Segment segment)
	{
		int character;
		if (left)
			character = outside ? 1 : 2;
		else
			character = outside ? 3 : 4;
		int threshold = segment.Threshold();
		int width = segment.Width();
		// Left halves start on a dark pixel and right halves on a light one.
		int expected = left ? 0 : 255;
		int steps = 0;
		bool found = false;
		int color = context.GetPixel(x, y) < threshold ? 0 : 255;
		if (color != expected)
		{
			do
			{
				x += stepX;
				y += stepY;
				color = context.GetPixel(x, y) < threshold ? 0 : 255;
				if (color == expected)
				{
					found = true;
					break;
				}
			}
			while (++steps <= width / 8);
		}
		else
		{
			do
			{
				// Already on the expected colour: back up until the pixel behind is different, so
				// that counting starts at the first pixel of the run.
				color = context.GetPixel(x - stepX, y - stepY) < threshold ? 0 : 255;
				if (color != expected)
				{
					found = true;
					break;
				}
				x -= stepX;
				y -= stepY;
			}
			while (++steps <= width / 8);
		}

		if (!found)
			return -1;
		steps = 0;
		int index = 7;
		counts[index] = 0;
		int current = expected;
		for (;;)
		{
			color = context.GetPixel(x, y) < threshold ? 0 : 255;
			if (color == current)
			{
				counts[index]++;
			}
			else
			{
				// The first run goes to counts[7], so counts holds the runs in reverse order of
				// reading.
				if (--index < 0)
					return this.DecodeCharacter(outside ? 16 : 15, character);
				counts[index] = 1;
				current = color;
			}
			if (++steps > 2 * width)
				return -1;
			x += stepX;
			y += stepY;
		}
	}

	/// <summary>
	/// Moves a segment at right angles by four thirds of its width, using the slope to split the
	/// distance into x and y and the angle to pick the signs. A left segment moves the opposite
	/// way.
	/// </summary>
	private void ShiftSegment(Segment segment, bool left)
	{
		double slope = segment.Slope();
		int distance = segment.Width() * 20 / 15;
		int angle = segment.Angle();
		double length = Math.Sqrt(slope * slope + 1d);
		double sine = slope / length;
		double cosine = 1d / length;
		int shiftX = (int)(distance * cosine * cosine);
		int shiftY = (int)(distance * cosine * sine);
		int swap;
		switch (angle)
		{
			case 90:
				shiftY = -shiftY;
				break;
			case 180:
				swap = shiftX;
				shiftX = -shiftY;
				shiftY = swap;
				break;
			case 270:
				shiftX = -shiftX;
				break;
			case 360:
				swap = shiftX;
				shiftX = shiftY;
				shiftY = -swap;
				break;
		}

		if (left)
		{
			shiftX = -shiftX;
			shiftY = -shiftY;
		}
		segment.Offset(shiftX, shiftY);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal override double Weight()
	{
		return 0;
	}

	/// <summary>
	/// Rounds adjacent pair sums to modules, rebuilds the widths and checks parity. If parity fails
	/// it retries once with direct per-element rounding from counts. The odd-index total then
	/// chooses a group, whose offset and multiplier turn the two ComputeValue ranks into one value.
	/// </summary>
	private int DecodeCharacter(int modules, int character)
	{
		for (int index = 0; index < 8; index++)
			widths[index] = counts[index];
		int total = widths[0];
		for (int index = 1; index < 8; index++)
			total += widths[index];
		for (int index = 0; index < 6; index++)
		{
			pairSums[index] = widths[index] + widths[index + 1];
			pairModules[index] = pairSums[index] * modules / total;
			// Rounds half up: the product's remainder over total must be over total / 2 for the
			// pair to gain a module.
			if (pairSums[index] * modules % total > total / 2)
				pairModules[index]++;
			if (pairModules[index] < 2 || pairModules[index] > 9)
				return -1;
		}

		this.AdjustWidths(modules, pairModules, widths);
		int[] odd = new int[4];
		int[] even = new int[4];
		int oddSum = 0;
		int evenSum = 0;
		for (int index = 0; index < 4; index++)
		{
			odd[index] = widths[index * 2];
			even[index] = widths[index * 2 + 1];
			oddSum += odd[index];
			evenSum += even[index];
		}

		// Accepted widths have an even even-index total, and an odd-index total that is even for
		// 16 modules and odd for 15.
		if (evenSum % 2 != 0 || (modules == 16 && oddSum % 2 != 0) || (modules == 15 && oddSum % 2 == 0))
		{
			// Replaces widths with a direct rounding of counts; this also multiplies counts in
			// place.
			this.ScaleWidths(modules, widths, counts);
			oddSum = 0;
			evenSum = 0;
			for (int index = 0; index < 4; index++)
			{
				odd[index] = widths[index * 2];
				even[index] = widths[index * 2 + 1];
				oddSum += odd[index];
				evenSum += even[index];
			}
			if (evenSum % 2 != 0 || (modules == 16 && oddSum % 2 != 0) || (modules == 15 && oddSum % 2 == 0))
				return -1;
		}

		int oddMax;
		int evenMax;
		int offset;
		int multiplier;
		int value;
		if (modules != 15)
		{
			switch (oddSum)
			{
				case 12:
					oddMax = 8;
					evenMax = 1;
					offset = 0;
					multiplier = 1;
					break;
				case 10:
					oddMax = 6;
					evenMax = 3;
					offset = 161;
					multiplier = 10;
					break;
				case 8:
					oddMax = 4;
					evenMax = 5;
					offset = 961;
					multiplier = 34;
					break;
				case 6:
					oddMax = 3;
					evenMax = 6;
					offset = 2015;
					multiplier = 70;
					break;
				case 4:
					oddMax = 1;
					evenMax = 8;
					offset = 2715;
					multiplier = 126;
					break;
				default:
					return -1;
			}
			int oddValue = this.ComputeValue(odd, 4, oddMax, 1);
			int evenValue = this.ComputeValue(even, 4, evenMax, 0);
			value = oddValue * multiplier + evenValue + offset;
		}
		else
		{
			switch (oddSum)
			{
				case 11:
					oddMax = 8;
					evenMax = 1;
					offset = 1516;
					multiplier = 81;
					break;
				case 9:
					oddMax = 6;
					evenMax = 3;
					offset = 1036;
					multiplier = 48;
					break;
				case 7:
					oddMax = 4;
					evenMax = 5;
					offset = 336;
					multiplier = 20;
					break;
				case 5:
					oddMax = 2;
					evenMax = 7;
					offset = 0;
					multiplier = 4;
					break;
				default:
					return -1;
			}
			int oddValue = this.ComputeValue(odd, 4, oddMax, 0);
			// For inner characters the even-index rank is the high part and the odd-index rank the
			// low part, the reverse of the outer case.
			value = this.ComputeValue(even, 4, evenMax, 1) * multiplier + oddValue + offset;
		}

		if (value == -1)
			return value;
		int checksum = 0;
		int row = character - 1;
		for (int index = 0; index < 8; index++)
			checksum += widths[index] * checksumWeights[row, index];
		checksum %= 79;
		return value * 100 + checksum;
	}

	/// <summary>
	/// Computes n choose r by multiplying n down to max(r, n - r) + 1 and dividing by 1 up to
	/// min(r, n - r) as it goes. For C(5, 2): 5/1 gives 5, 5*4/2 gives 10.
	/// </summary>
	private int Combinations(int n, int r)
	{
		int minDenominator;
		int maxDenominator;
		if (n - r > r)
		{
			minDenominator = r;
			maxDenominator = n - r;
		}
		else
		{
			minDenominator = n - r;
			maxDenominator = r;
		}

		int value = 1;
		int divisor = 1;
		for (int factor = n; factor > maxDenominator; factor--)
		{
			value *= factor;
			if (divisor <= minDenominator)
			{
				value /= divisor;
				divisor++;
			}
		}

		while (divisor <= minDenominator)
		{
			value /= divisor;
			divisor++;
		}

		return value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal override bool IsDirectional()
	{
		return true;
	}

	/// <summary>
	/// Offers the pair to TryFit and returns true whatever TryFit reports.
	/// </summary>
	internal override bool Render(Bitmap bitmap, PixelReader reader, Rectangle bounds, int x, int y, SymbolDecoder renderer, Segment first, Segment second, int[] values)
	{
		this.TryFit(0, null, first, second);
		return true;
	}
}
