/*
 * Decodes bar patterns for three symbology values (8192, 16384 and 262144) from a grayscale image.
 * The run-length scan slides an eight-run window along a row of bar and space widths, and when
 * four evenly sized pairs appear it hands the spot to the inherited a(...) overload. The bar
 * decoder then samples lines between two bounding boxes and counts dark pixels per line. It takes
 * one bar from each run of high counts and checks the bar total against the length table. Finally
 * it reads groups of bar heights into characters, verifies a check group and reports the text
 * together with both boxes.
 */
using System;
using System.Drawing;
using System.Text;

internal class LinearBarcodeDecoder : DecoderBase
{
	/// <summary>
	/// Selects the length table, the bar grouping and the check rule used by every later branch.
	/// </summary>
	private long symbology;

	/// <summary>
	/// Scales the quiet-run test in the scan: windows are compared against their sum divided by 2 *
	/// step, and step is set to 1 wherever it is assigned.
	/// </summary>
	private int step;

	private GrayImage image;

	internal LinearBarcodeDecoder(long symbology, GrayImage image)
	{
		this.symbology = symbology;
		this.step = 1;
		this.image = image;
	}

	/// <summary>
	/// Needed for the new() constraint that LinearScanner puts on its decoder type; the fields stay
	/// at their defaults until a(GrayImage) fills them.
	/// </summary>
	public LinearBarcodeDecoder()
	{
	}

	/// <summary>
	/// Reinitializes the decoder for an image, taking the symbology value from the image's q().
	/// </summary>
	internal override void a(GrayImage image)
	{
		this.symbology = image.q();
		this.step = 1;
		this.image = image;
	}

	/// <summary>
	/// Each factory returns a one-element array; the symbology value passed here decides every
	/// branch in the decoder.
	/// </summary>
	internal static DecoderBase[] CreateEan13Decoders(GrayImage image)
	{
		return new DecoderBase[]
		{
			new LinearBarcodeDecoder(8192L, image)
		};
	}

	internal static DecoderBase[] CreateUpcDecoders(GrayImage image)
	{
		return new DecoderBase[]
		{
			new LinearBarcodeDecoder(16384L, image)
		};
	}

	/// <summary>
	/// Joins type name, symbology, step and the image's string form with dashes and hashes that
	/// string, so decoders with equal fields give equal hashes.
	/// </summary>
	internal override int e()
	{
		return string.Join("-", new string[]
		{
			base.GetType().Name,
			this.symbology.ToString(),
			this.step.ToString(),
			this.image.ToString()
		}).GetHashCode();
	}

	internal override long a()
	{
		return this.symbology;
	}

	internal override double c()
	{
		return 0.0;
	}

	internal override string a(string text)
	{
		return text;
	}

	/// <summary>
	/// Maps the number of bar-and-space elements (2 * bars - 1) to a group count, or -1 when the
	/// length isn't listed. For example, 32 bars give 63 elements, and for 16384 that returns 6,
	/// which is two frame bars plus six groups of five. Similarly, 34 bars give 67 elements, which
	/// for 262144 means 8 groups of four.
	/// </summary>
	internal override int a(int length)
	{
		if (this.symbology == 8192L)
		{
			switch (length)
			{
				case 123:
					return 12;
				case 143:
					return 14;
				default:
					return -1;
			}
		}
		if (this.symbology == 16384L)
		{
			switch (length)
			{
				case 63:
					return 6;
				case 103:
					return 10;
				case 123:
					return 12;
				default:
					return -1;
			}
		}
		if (this.symbology == 262144L)
		{
			switch (length)
			{
				case 67:
					return 8;
				case 75:
					return 9;
				case 83:
					return 10;
				default:
					return -1;
			}
		}
		return -1;
	}

	/// <summary>
	/// Reads the bars between the first and last boxes: their a() values give thresholds, k() gives
	/// areas and g() gives the orientation. It returns false as soon as any noise, length, shape or
	/// check test fails, and true after reporting the result.
	/// </summary>
	internal override bool a(int index, int[] widths, BoundingBox first, BoundingBox last)
	{
		int startThreshold = first.a();
		int endThreshold = last.a();
		int threshold = startThreshold;
		bool uniformThreshold;
		// With equal thresholds the per-line interpolation below is skipped.
		if (startThreshold == endThreshold)
		{
			uniformThreshold = true;
		}
		else
		{
			uniformThreshold = false;
		}
		Rectangle area = first.k();
		Rectangle firstArea = new Rectangle(area.X, area.Y, area.Width, area.Height);
		area = last.k();
		Rectangle lastArea = new Rectangle(area.X, area.Y, area.Width, area.Height);
		int[] lowerCounts = null;
		Rectangle firstInner = Rectangle.Empty;
		Rectangle lastInner = Rectangle.Empty;
		// Orientations 90 and 270 sample one pixel column per line; every other value samples one
		// row per line.
		int orientation = first.g();
		int[] counts;
		BarSegment[] segments;
		if (orientation == 90 || orientation == 270)
		{
			// Each box is stretched by twice its height. For 90 the main area grows toward lower
			// Y; for 262144 the inner copy grows the opposite way, so the two counts sample
			// opposite sides of the bars.
			int grow = 2 * firstArea.Height;
			if (this.symbology == 262144L)
			{
				firstInner = new Rectangle(firstArea.X, firstArea.Y, firstArea.Width, firstArea.Height);
				lastInner = new Rectangle(lastArea.X, lastArea.Y, lastArea.Width, lastArea.Height);
			}
			if (orientation == 90)
			{
				firstArea.Y -= grow;
			}
			firstArea.Height += grow;
			if (this.symbology == 262144L)
			{
				firstInner.Height += grow;
				if (orientation == 270)
				{
					firstInner.Y -= grow;
				}
			}
			grow = 2 * lastArea.Height;
			if (orientation == 90)
			{
				lastArea.Y -= grow;
			}
			lastArea.Height += grow;
			if (this.symbology == 262144L)
			{
				lastInner.Height += grow;
				if (orientation == 270)
				{
					lastInner.Y -= grow;
				}
			}
			int origin = firstArea.X;
			if (orientation == 270)
			{
				origin += firstArea.Width;
			}
			// One line per pixel between the boxes plus two. Example: firstArea.X 100 and a
			// lastArea right edge at 300 give 202 lines. The arrays hold 203 entries, so the final
			// slot stays 0.
			int lineCount = Math.Abs(lastArea.X + lastArea.Width - firstArea.X) + 2;
			counts = new int[lineCount + 1];
			segments = new BarSegment[lineCount + 1];
			if (this.symbology == 262144L)
			{
				lowerCounts = new int[lineCount + 1];
			}
			for (int line = 0; line < lineCount; line++)
			{
				if (!uniformThreshold)
				{
					threshold = endThreshold + (startThreshold - endThreshold) * (lineCount - line) / lineCount;
				}
				int from = lastArea.Y + (firstArea.Y - lastArea.Y) * (lineCount - line) / lineCount;
				int to = lastArea.Y + lastArea.Height + (firstArea.Y + firstArea.Height - lastArea.Y - lastArea.Height) * (lineCount - line) / lineCount;
				for (int y = from; y < to; y++)
				{
					// Column 90 scans rightward from the left edge, and 270 scans leftward from
					// the right edge.
					int x = origin + ((orientation == 90) ? line : (-line));
					if (this.image.a(x, y) < threshold)
					{
						if (counts[line] == 0)
						{
							segments[line] = new BarSegment(x, y, x, y);
						}
						counts[line]++;
						segments[line].b(x);
						segments[line].a(y);
					}
				}
				// From the ends recorded for this line, the loops walk outward along the same
				// column until a pixel reaches the threshold, feeding each dark y to the segment.
				if (counts[line] > 0)
				{
					int column = segments[line].b();
					int low = segments[line].d();
					int high = segments[line].c();
					for (int y = low; y > 0; y--)
					{
						if (this.image.a(column, y) >= threshold)
						{
							break;
						}
						segments[line].c(y);
					}
					for (int y = high; y < this.image.p(); y++)
					{
						if (this.image.a(column, y) >= threshold)
						{
							break;
						}
						segments[line].a(y);
					}
				}
				// For 262144 a second dark count is taken over the inner area, giving the lower
				// heights read later.
				if (this.symbology == 262144L)
				{
					from = lastInner.Y + (firstInner.Y - lastInner.Y) * (lineCount - line) / lineCount;
					to = lastInner.Y + lastInner.Height + (firstInner.Y + firstInner.Height - lastInner.Y - lastInner.Height) * (lineCount - line) / lineCount;
					for (int y = from; y < to; y++)
					{
						if (this.image.a(origin + ((orientation == 90) ? line : (-line)), y) < threshold)
						{
							lowerCounts[line]++;
						}
					}
				}
			}
		}
		else
		{
			// The same logic with x and y swapped: 360 stretches the boxes toward lower X and
			// scans upward from the bottom edge; other values scan downward from the top edge.
			int grow = 2 * firstArea.Width;
			if (this.symbology == 262144L)
			{
				firstInner = new Rectangle(firstArea.X, firstArea.Y, firstArea.Width, firstArea.Height);
				lastInner = new Rectangle(lastArea.X, lastArea.Y, lastArea.Width, lastArea.Height);
			}
			if (orientation == 360)
			{
				firstArea.X -= grow;
			}
			firstArea.Width += grow;
			if (this.symbology == 262144L)
			{
				firstInner.Width += grow;
				if (orientation == 180)
				{
					firstInner.X -= grow;
				}
			}
			grow = 2 * lastArea.Width;
			if (orientation == 360)
			{
				lastArea.X -= grow;
			}
			lastArea.Width += grow;
			if (this.symbology == 262144L)
			{
				lastInner.Width += grow;
				if (orientation == 180)
				{
					lastInner.X -= grow;
				}
			}
			int origin = firstArea.Y;
			if (orientation == 360)
			{
				origin += firstArea.Height;
			}
			int lineCount = Math.Abs(lastArea.Y + lastArea.Height - firstArea.Y) + 2;
			counts = new int[lineCount + 1];
			segments = new BarSegment[lineCount + 1];
			if (this.symbology == 262144L)
			{
				lowerCounts = new int[lineCount + 1];
			}
			for (int line = 0; line < lineCount; line++)
			{
				if (!uniformThreshold)
				{
					threshold = endThreshold + (startThreshold - endThreshold) * (lineCount - line) / lineCount;
				}
				int from = lastArea.X + (firstArea.X - lastArea.X) * (lineCount - line) / lineCount;
				int to = lastArea.X + lastArea.Width + (firstArea.X + firstArea.Width - lastArea.X - lastArea.Width) * (lineCount - line) / lineCount;
				for (int x = from; x < to; x++)
				{
					int y = origin + ((orientation == 360) ? (-line) : line);
					if (this.image.a(x, y) < threshold)
					{
						if (counts[line] == 0)
						{
							segments[line] = new BarSegment(x, y, x, y);
						}
						counts[line]++;
						segments[line].b(x);
						segments[line].a(y);
					}
				}
				if (counts[line] > 0)
				{
					int near = segments[line].b();
					int row = segments[line].d();
					int high = segments[line].e();
					for (int x = near; x > 0; x--)
					{
						if (this.image.a(x, row) >= threshold)
						{
							break;
						}
						segments[line].d(x);
					}
					for (int x = high; x < this.image.p(); x++)
					{
						if (this.image.a(x, row) >= threshold)
						{
							break;
						}
						segments[line].b(x);
					}
				}
				if (this.symbology == 262144L)
				{
					from = lastInner.X + (firstInner.X - lastInner.X) * (lineCount - line) / lineCount;
					to = lastInner.X + lastInner.Width + (firstInner.X + firstInner.Width - lastInner.X - lastInner.Width) * (lineCount - line) / lineCount;
					for (int x = from; x < to; x++)
					{
						if (this.image.a(x, origin + ((orientation == 360) ? (-line) : line)) < threshold)
						{
							lowerCounts[line]++;
						}
					}
				}
			}
		}
		// The peak and the mean of all counts include the trailing zero slot.
		int peak = counts[0];
		int average = counts[0];
		int total = counts.Length;
		for (int i = 1; i < total; i++)
		{
			if (counts[i] > peak)
			{
				peak = counts[i];
			}
			average += counts[i];
		}
		average /= total;
		// Noise check. Example: an average of 3 against a peak of 70 gives 60 < 70, so the decode
		// is rejected.
		if (average * 20 < peak)
		{
			return false;
		}
		// The bar capacity equals the largest entry in the length table for each symbology.
		int maxBars = 0;
		if (this.symbology == 16384L)
		{
			maxBars = 62;
		}
		else if (this.symbology == 8192L)
		{
			maxBars = 72;
		}
		else if (this.symbology == 262144L)
		{
			maxBars = 42;
		}
		int[] barPositions = new int[maxBars + 1];
		int[] barHeights = new int[maxBars + 1];
		int barCount = 0;
		int runStart = -1;
		// A run is a stretch of lines whose count is at least half the average. Each run becomes
		// one bar, placed at its highest count and given that count as its height.
		for (int i = 0; i < total - 1; i++)
		{
			if (i == 0 || counts[i - 1] < average / 2)
			{
				if (counts[i] >= average / 2)
				{
					runStart = i;
				}
			}
			// A run ends when the next line falls below half the average, or when the
			// second-to-last index is reached while still high.
			if (counts[i] >= average / 2 && counts[i + 1] < average / 2 || (i == total - 2 && counts[i + 1] >= average / 2))
			{
				int best = counts[runStart];
				int bestIndex = runStart;
				for (int j = runStart; j <= i; j++)
				{
					if (counts[j] > best)
					{
						best = counts[bestIndex = j];
					}
				}
				barPositions[barCount] = bestIndex;
				barHeights[barCount] = best;
				barCount++;
				// Stops once the position array is full, so extra runs are dropped.
				if (barCount >= barPositions.Length)
				{
					break;
				}
			}
		}
		// The bar total must match the length table. Example: 31 bars give 61 elements, which is
		// not listed, so the decode returns false.
		if (this.a(barCount * 2 - 1) == -1)
		{
			return false;
		}
		int[] lowerHeights = null;
		// The inner counts go through the same noise test, run detection and length check on their
		// own.
		if (this.symbology == 262144L)
		{
			peak = lowerCounts[0];
			average = lowerCounts[0];
			for (int i = 1; i < total; i++)
			{
				if (lowerCounts[i] > peak)
				{
					peak = lowerCounts[i];
				}
				average += lowerCounts[i];
			}
			average /= total;
			if (average * 20 < peak)
			{
				return false;
			}
			int[] lowerPositions = new int[maxBars + 1];
			lowerHeights = new int[maxBars + 1];
			int lowerCount = 0;
			runStart = -1;
			for (int i = 0; i < total - 1; i++)
			{
				if (i == 0 || lowerCounts[i - 1] < average / 2)
				{
					if (lowerCounts[i] >= average / 2)
					{
						runStart = i;
					}
				}
				if (lowerCounts[i] >= average / 2 && lowerCounts[i + 1] < average / 2 || (i == total - 2 && lowerCounts[i + 1] >= average / 2))
				{
					int best = lowerCounts[runStart];
					int bestIndex = runStart;
					for (int j = runStart; j <= i; j++)
					{
						if (lowerCounts[j] > best)
						{
							best = lowerCounts[bestIndex = j];
						}
					}
					lowerPositions[lowerCount] = bestIndex;
					lowerHeights[lowerCount] = best;
					lowerCount++;
					if (lowerCount >= lowerPositions.Length)
					{
						break;
					}
				}
			}
			if (this.a(lowerCount * 2 - 1) == -1)
			{
				return false;
			}
		}
		StringBuilder text = new StringBuilder();
		int checksum = 0;
		if (this.symbology == 16384L || this.symbology == 8192L)
		{
			// Bar 0 and the last bar are skipped as frame bars. Each step reads five bars, and the
			// group ending just before the final bar is the check group.
			for (int pos = 1; pos + 5 < barCount; pos += 5)
			{
				int firstBar = 0;
				int secondBar = 0;
				// For 16384 the two tallest bars mark the digit, and the second tallest must be at
				// least 1.5 times each remaining bar. Example: with remaining bars of height 20,
				// the second tallest needs at least 30.
				if (this.symbology == 16384L)
				{
					int tallest = 0;
					for (int k = 0; k < 5; k++)
					{
						if (barHeights[pos + k] > tallest)
						{
							tallest = barHeights[pos + k];
							firstBar = k;
						}
					}
					int nextTallest = 0;
					for (int k = 0; k < 5; k++)
					{
						if (k != firstBar && barHeights[pos + k] > nextTallest)
						{
							nextTallest = barHeights[pos + k];
							secondBar = k;
						}
					}
					for (int k = 0; k < 5; k++)
					{
						if (k != firstBar && k != secondBar && barHeights[pos + secondBar] < 3 * barHeights[pos + k] / 2)
						{
							return false;
						}
					}
				}
				else if (this.symbology == 8192L)
				{
					// For 8192 the two shortest bars mark the digit, and the second shortest must
					// be at most two-thirds of each remaining bar. Example: with remaining bars of
					// height 30, the second shortest may be at most 20.
					int shortest = int.MaxValue;
					for (int k = 0; k < 5; k++)
					{
						if (barHeights[pos + k] < shortest)
						{
							shortest = barHeights[pos + (firstBar = k)];
						}
					}
					int nextShortest = int.MaxValue;
					for (int k = 0; k < 5; k++)
					{
						if (k != firstBar && barHeights[pos + k] < nextShortest)
						{
							nextShortest = barHeights[pos + (secondBar = k)];
						}
					}
					for (int k = 0; k < 5; k++)
					{
						if (k != firstBar && k != secondBar && barHeights[pos + secondBar] > 2 * barHeights[pos + k] / 3)
						{
							return false;
						}
					}
				}
				// Positions 0 to 4 get weights 7, 4, 2, 1 and 0, and the two marked weights are
				// added. Example: marks at positions 1 and 3 give 4 + 1 = 5.
				firstBar = 4 - firstBar;
				if (firstBar == 3)
				{
					firstBar = 4;
				}
				else if (firstBar == 4)
				{
					firstBar = 7;
				}
				secondBar = 4 - secondBar;
				if (secondBar == 3)
				{
					secondBar = 4;
				}
				else if (secondBar == 4)
				{
					secondBar = 7;
				}
				int digit = firstBar + secondBar;
				// Marks at positions 0 and 1 give 7 + 4 = 11, which stands for digit 0.
				if (digit == 11)
				{
					digit = 0;
				}
				checksum += digit;
				// The check group's digit enters the checksum but not the text.
				if (pos < barCount - 6)
				{
					text.Append((char)('0' + digit));
				}
			}
			// All digits, including the check digit, must sum to a multiple of 10. Example: data
			// digits summing to 37 need a check digit of 3.
			if (checksum % 10 != 0)
			{
				return false;
			}
		}
		else
		{
			// Handles 262144 with groups of four bars, using the main counts as upper heights and
			// the inner counts as lower heights.
			int upperSum = 0;
			int lowerSum = 0;
			for (int pos = 1; pos + 4 < barCount; pos += 4)
			{
				int firstBar = 0;
				int secondBar = 0;
				int tallest = 0;
				for (int k = 0; k < 4; k++)
				{
					if (barHeights[pos + k] > tallest)
					{
						tallest = barHeights[pos + (firstBar = k)];
					}
				}
				int nextTallest = 0;
				for (int k = 0; k < 4; k++)
				{
					if (k != firstBar && barHeights[pos + k] > nextTallest)
					{
						nextTallest = barHeights[pos + (secondBar = k)];
					}
				}
				for (int k = 0; k < 4; k++)
				{
					if (k != firstBar && k != secondBar && barHeights[pos + secondBar] < 3 * barHeights[pos + k] / 2)
					{
						return false;
					}
				}
				// Positions 0 to 3 get weights 4, 2, 1 and 0, so two marks give a value from 1 to
				// 6.
				firstBar = 3 - firstBar;
				secondBar = 3 - secondBar;
				if (firstBar == 3)
				{
					firstBar = 4;
				}
				if (secondBar == 3)
				{
					secondBar = 4;
				}
				int upperValue = firstBar + secondBar;
				upperSum += upperValue;
				firstBar = 0;
				secondBar = 0;
				tallest = 0;
				for (int k = 0; k < 4; k++)
				{
					if (lowerHeights[pos + k] > tallest)
					{
						tallest = lowerHeights[pos + (firstBar = k)];
					}
				}
				nextTallest = 0;
				for (int k = 0; k < 4; k++)
				{
					if (k != firstBar && lowerHeights[pos + k] > nextTallest)
					{
						nextTallest = lowerHeights[pos + (secondBar = k)];
					}
				}
				for (int k = 0; k < 4; k++)
				{
					if (k != firstBar && k != secondBar && lowerHeights[pos + secondBar] < 3 * lowerHeights[pos + k] / 2)
					{
						return false;
					}
				}
				firstBar = 3 - firstBar;
				secondBar = 3 - secondBar;
				if (firstBar == 3)
				{
					firstBar = 4;
				}
				if (secondBar == 3)
				{
					secondBar = 4;
				}
				int lowerValue = firstBar + secondBar;
				lowerSum += lowerValue;
				// The upper and lower values combine into 0 to 35, which map to '0' to '9' and
				// then 'A' to 'Z'. Example: upper 5 and lower 3 give 4 * 6 + 2 = 26, which is 'Q'.
				int code = (upperValue - 1) * 6 + lowerValue - 1;
				char symbol;
				if (code < 10)
				{
					symbol = (char)('0' + code);
				}
				else
				{
					symbol = (char)('A' + code - 10);
				}
				if (pos < barCount - 5)
				{
					text.Append(symbol);
				}
				else
				{
					// The check group must equal the sums of the earlier groups modulo 6, with 0
					// read as 6. Example: earlier upper values summing to 14 need a check value of
					// 2.
					upperSum -= upperValue;
					lowerSum -= lowerValue;
					upperSum %= 6;
					if (upperSum == 0)
					{
						upperSum = 6;
					}
					lowerSum %= 6;
					if (lowerSum == 0)
					{
						lowerSum = 6;
					}
					if (upperSum != upperValue || lowerSum != lowerValue)
					{
						return false;
					}
				}
			}
		}
		// For 16384, if a box's extent along the bars (between its p() and d() points) is shorter
		// than the mean bar height, it is replaced by the extent of the segment at the first or
		// last bar.
		if (this.symbology == 16384L)
		{
			int meanHeight = 0;
			for (int i = 0; i < barCount; i++)
			{
				meanHeight += barHeights[i];
			}
			meanHeight /= barCount;
			int firstIndex = barPositions[0];
			int lastIndex = barPositions[barCount - 1];
			if (orientation == 90 || orientation == 270)
			{
				int firstSpan = (int)Math.Abs(first.d().b() - first.p().b());
				int lastSpan = (int)Math.Abs(last.d().b() - last.p().b());
				if (firstSpan < meanHeight)
				{
					first.p().b((double)segments[firstIndex].d());
					first.d().b((double)segments[firstIndex].c());
				}
				if (lastSpan < meanHeight)
				{
					last.p().b((double)segments[lastIndex].d());
					last.d().b((double)segments[lastIndex].c());
				}
			}
			else if (orientation == 180 || orientation == 360)
			{
				int firstSpan = (int)Math.Abs(first.d().a() - first.p().a());
				int lastSpan = (int)Math.Abs(last.d().a() - last.p().a());
				if (firstSpan < meanHeight)
				{
					first.p().a((double)segments[firstIndex].b());
					first.d().a((double)segments[firstIndex].e());
				}
				if (lastSpan < meanHeight)
				{
					last.p().a((double)segments[lastIndex].b());
					last.d().a((double)segments[lastIndex].e());
				}
			}
		}
		// Reports the text, both boxes and the symbology value from a() through m().e. The boxes
		// may have been adjusted just above.
		this.m().e(new DecodeContext(text.ToString(), -1, first, last, this.a()));
		return true;
	}

	/// <summary>
	/// Slides over the runs one bar-and-space pair at a time. It returns int.MaxValue when no
	/// window matches, otherwise an eighth of a matching window's sum.
	/// </summary>
	internal override int a(int scanX, int scanY, int runCount, int[] runs, int scanLine, int scanFlags)
	{
		int start;
		// When the first run is empty, windows start at run 3 instead of run 1.
		if (runs[0] == 0)
		{
			start = 3;
		}
		else
		{
			start = 1;
		}
		// Eight runs make four pairs, the shape that MatchesFourPairs tests.
		int window = 8;
		int sum = runs[start];
		for (int i = 1; i < window; i++)
		{
			sum += runs[start + i];
		}
		int result = int.MaxValue;
		int divisor = 2 * this.step;
		while (start + window <= runCount)
		{
			// The run before the window must exceed half the window sum, unless the window starts
			// at run 1, and the run after it must stay under half. Example: with a sum of 80 the
			// run before needs more than 40.
			if (start == 1 || runs[start - 1] > sum / divisor)
			{
				if (runs[start + window] < sum / 2)
				{
					int match = this.MatchesFourPairs(runs, start, window, 0);
					if (match > 0)
					{
						this.a(scanX, scanY, runs, start, window, scanLine, match, true, scanFlags);
						if (sum < result)
						{
							result = sum / 8;
						}
					}
				}
			}
			// The same window plus its next run is tried as a nine-run match, reported with false
			// instead of true.
			if (runs[start - 1] < sum)
			{
				if (start + window + 1 == runCount - 1 || runs[start + window + 1] > (sum + runs[start + window]) / divisor)
				{
					int extendedMatch = this.MatchesFourPairs(runs, start, window + 1, 0);
					if (extendedMatch > 0)
					{
						this.a(scanX, scanY, runs, start, window + 1, scanLine, extendedMatch, false, scanFlags);
						if (sum < result)
						{
							result = sum / 8;
						}
					}
				}
			}
			// Drops the first pair and adds the next one, so sum stays the total of
			// runs[start..start+7].
			sum -= runs[start] + runs[start + 1];
			start += 2;
			sum += runs[start + window - 2] + runs[start + window - 1];
		}
		return result;
	}

	internal override double b()
	{
		return 0.0;
	}

	/// <summary>
	/// Returns 1 when each of three pairs lies strictly between a quarter and a half of their total
	/// and every second run is at most a third of that total; otherwise it returns 0.
	/// </summary>
	private int MatchesThreePairs(int[] runs, int start, int length, int options)
	{
		int first = runs[start] + runs[start + 1];
		int second = runs[start + 2] + runs[start + 3];
		int third = runs[start + 4] + runs[start + 5];
		int total = first + second + third;
		if (runs[start + 1] <= total / 3 && runs[start + 3] <= total / 3)
		{
			if (runs[start + 5] <= total / 3)
			{
				if (first < total / 2 && first > total / 4)
				{
					if (second < total / 2 && second > total / 4)
					{
						if (third < total / 2 && third > total / 4)
						{
							return 1;
						}
					}
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// The four-pair test. Example: runs 2,3,2,3,2,3,2,3 give pairs of 5 and a total of 20. Each 5
	/// lies between 3 and 10, and each 3 is at most 5, so the result is 1.
	/// </summary>
	private int MatchesFourPairs(int[] runs, int start, int length, int options)
	{
		int first = runs[start] + runs[start + 1];
		int second = runs[start + 2] + runs[start + 3];
		int third = runs[start + 4] + runs[start + 5];
		int fourth = runs[start + 6] + runs[start + 7];
		int total = first + second + third + fourth;
		if (runs[start + 1] <= total / 4 && runs[start + 3] <= total / 4)
		{
			if (runs[start + 5] <= total / 4 && runs[start + 7] <= total / 4)
			{
				if (first < total / 2 && first > total / 6)
				{
					if (second < total / 2 && second > total / 6)
					{
						if (third < total / 2 && third > total / 6)
						{
							if (fourth < total / 2 && fourth > total / 6)
							{
								return 1;
							}
						}
					}
				}
			}
		}
		return 0;
	}

	internal override bool d()
	{
		return true;
	}

	/// <summary>
	/// When image.a() is false or the context's i() differs from 16384, the runs are passed to both
	/// m() and g(). f() is called either way.
	/// </summary>
	internal virtual void ProcessRow(GrayImage image, DecodeContext context, int[] runs)
	{
		if (!image.a() || context.i() != 16384L)
		{
			context.m().a(image, runs);
			context.g().a(image, runs);
		}
		context.f();
	}

	internal override bool a(Bitmap bitmap, ScanContext2 context, Rectangle area, int offsetX, int offsetY, DecoderBase decoder, BoundingBox first, BoundingBox last, int[] runs)
	{
		// Decodes with index 0 and null widths; the method returns true whatever that decode
		// returns.
		this.a(0, null, first, last);
		return true;
	}
}
