using System;
using System.Drawing;

internal partial class Pdf417Decoder : SymbolDecoder
{
#if VALROZO_DUPLICATE
	private int Revision;
	private int[] CodeCounts;
	private static int[] sharedOffsets;
	private int[] ModeFlags;
#endif

	/// <summary>
	/// Samples positions from start toward end along the guessed line (x from y when vertical, y
	/// from x otherwise), reads a row-indicator codeword at each, and succeeds only if the
	/// indicators agree on a plausible symbol size and a good line fits through the agreeing hits.
	/// </summary>
	private bool TryFitSegment(Segment segment, bool reversed, ScanSource context, int[] buffer, bool vertical, bool shifted, double slope, double intercept, int offsetX, int offsetY, int start, int end, int shift)
	{
		int cluster = -1;
		int row = -1;
		int size = segment.Threshold();
		Accumulator first = new Accumulator();
		Accumulator second = new Accumulator();
		Accumulator third = new Accumulator();
		int position = start;
		int step = end < start ? -1 : 1;
		// Inclusive span length: start 10, end 4 gives step -1 and count 7. The loop stops on
		// reaching end, so end itself is never sampled.
		int count = (end - start) * step + 1;
		if (count < 3)
		{
			return false;
		}
		Rectangle[] hits = new Rectangle[count];
		do
		{
			int x;
			int y;
			if (vertical)
			{
				y = position;
				x = (int)(slope * y + intercept);
				if (shifted)
				{
					x += shift;
				}
			}
			else
			{
				x = position;
				y = (int)(slope * x + intercept);
				if (shifted)
				{
					y += shift;
				}
			}
			// When reversed and shifted, the offset is subtracted before tracing, so the sample
			// point sits on the other side of the trace window.
			if (reversed && shifted)
			{
				x -= offsetX;
				y -= offsetY;
			}
			Point[] ends = TraceSegment(context, x, y, offsetX, offsetY, size, size, vertical, buffer);
			if (ends != null)
			{
				x = ends[0].X;
				y = ends[0].Y;
				int value = -1;
				int modules = ContourTracer.TraceContourCore(context.GetSourceBitmap(), context.GetPixelSource(), context.GetScanRegion(), context.GetImageWidth(), context.GetImageHeight(), x, y, ends[1].X, ends[1].Y, buffer, size, size, false);
				if (modules >= 8 && modules <= 10)
				{
					value = Encode(buffer, 0, 8, 17, 0, 2786, 0);
					if (value == -1 && segment.Length() > 0)
					{
						// Retries with up to four extra attempt levels, more as segment.i() grows,
						// before falling back to ScoreRow.
						int attempts = segment.Length() % 4 + 1;
						for (int attempt = 1; attempt <= attempts; attempt++)
						{
							value = Encode(buffer, 0, 8, 17, 0, 2786, attempt);
							if (value != -1)
							{
								break;
							}
						}
					}
				}
				if (value == -1)
				{
					value = ScoreRow(context, x, y, ends[1].X - x, ends[1].Y - y, buffer, size, vertical, 0, 2786);
				}
				int index = (position - start) * step;
				hits[index].X = x;
				hits[index].Y = y;
				// Width holds the decoded value, with -1 meaning no hit, so later passes need no
				// second array.
				hits[index].Width = value;
				if (value != -1)
				{
					// A value is cluster * 929 + codeword. Codeword 95 in cluster 1 gives row 95 /
					// 30 * 3 + 1 + 1 = 11 and indicator 5.
					cluster = value / 929;
					value %= 929;
					row = value / 30 * 3 + 1 + cluster;
					int indicator = value % 30;
					switch (cluster)
					{
					// Reading in reverse swaps which cluster carries each size field.
					case 0:
						(reversed ? third : first).Add(indicator);
						break;
					case 1:
						(reversed ? first : second).Add(indicator);
						break;
					case 2:
						(reversed ? second : third).Add(indicator);
						break;
					}
				}
			}
			position += step;
		}
		while (position != end);

		int firstValue;
		int secondValue;
		int thirdValue;
		try
		{
			// Any accumulator that got no usable indicator throws here, and that rejects the
			// segment.
			firstValue = first.Result();
			secondValue = second.Result();
			thirdValue = third.Result();
		}
		catch (Exception)
		{
			return false;
		}
		// The first field gives rows in threes, and the second field carries both the row
		// remainder (mod 3) and the level (div 3).
		int rows = firstValue * 3 + secondValue % 3 + 1;
		int columns = thirdValue + 1;
		int level = secondValue / 3;
		if (rows < 3 || rows > 90 || columns > 30 || level > 8)
		{
			return false;
		}
		// capacity is 2^(level+1). At level 8 that is 512, so this rejects symbols with no more
		// than 512 cells.
		int capacity = 2;
		for (int i = 0; i < level; i++)
		{
			capacity *= 2;
		}
		if (capacity >= rows * columns)
		{
			return false;
		}

		double sumX = 0d;
		double sumY = 0d;
		double sumXY = 0d;
		double sumXX = 0d;
		double sumYY = 0d;
		double sumP = 0d;
		double sumR = 0d;
		double sumPR = 0d;
		double sumPP = 0d;
		double sumRR = 0d;
		position = start;
		int samples = 0;
		segment.Angle();
		Sample[] points = new Sample[count];
		do
		{
			int index = (position - start) * step;
			Rectangle hit = hits[index];
			if (hit.Width != -1)
			{
				int value = hits[index].Width;
				cluster = value / 929;
				row = value % 929 / 30 * 3 + 1 + cluster;
				bool matches = false;
				if (row <= rows)
				{
					value %= 929;
					int indicator = value % 30;
					switch (cluster)
					{
					case 0:
						// Only hits whose row lies within the agreed row count and whose indicator
						// matches the agreed size feed the fit. Others are cleared to -1.
						matches = indicator == (reversed ? thirdValue : firstValue);
						break;
					case 1:
						matches = indicator == (reversed ? firstValue : secondValue);
						break;
					case 2:
						matches = indicator == (reversed ? secondValue : thirdValue);
						break;
					}
				}
				if (matches)
				{
					int x = hit.X;
					int y = hit.Y;
					sumX += x;
					sumY += y;
					sumXY += x * y;
					sumXX += x * x;
					sumYY += y * y;
					int along = vertical ? y : x;
					sumP += along;
					sumR += row;
					sumPR += along * row;
					sumPP += along * along;
					sumRR += row * row;
					points[samples] = new Sample(row, along);
					samples++;
				}
				else
				{
					hits[index].Width = -1;
				}
			}
			position += step;
		}
		while (position != end);
		if (samples < 4)
		{
			return false;
		}

		double covariance = samples * sumXY - sumX * sumY;
		double variance;
		double offset;
		if (vertical)
		{
			variance = samples * sumYY - sumY * sumY;
			offset = sumYY * sumX - sumXY * sumY;
		}
		else
		{
			variance = samples * sumXX - sumX * sumX;
			offset = sumXX * sumY - sumXY * sumX;
		}
		double lineSlope = covariance / variance;
		double lineIntercept = offset / variance;
		// Squared correlation between position and row number, used later as the line's weight.
		// Near-zero spread on either axis would divide by zero.
		double correlation = samples * sumPR - sumP * sumR;
		correlation *= correlation;
		double spread = samples * sumPP - sumP * sumP;
		if (spread < 1e-06)
		{
			return false;
		}
		correlation /= spread;
		spread = samples * sumRR - sumR * sumR;
		if (spread < 1e-06)
		{
			return false;
		}
		correlation /= spread;
		variance = samples * sumPP - sumP * sumP;
		covariance = samples * sumPR - sumP * sumR;
		offset = sumPP * sumR - sumPR * sumP;
		double rowSlope = covariance / variance;
		double rowIntercept = offset / variance;
		int inliers = 0;
		for (int i = 0; i < samples; i++)
		{
			// Rows predicted more than 2 away from the decoded row are outliers and are dropped
			// before the refit.
			int predicted = (int)(rowSlope * points[i].Y + rowIntercept + 0.5);
			if (Math.Abs(predicted - points[i].X) <= 2)
			{
				inliers++;
			}
			else
			{
				points[i].X = -1;
			}
		}
		if (inliers < 4)
		{
			return false;
		}
		if (inliers < samples)
		{
			sumP = 0d;
			sumR = 0d;
			sumPR = 0d;
			sumPP = 0d;
			sumRR = 0d;
			for (int i = 0; i < samples; i++)
			{
				if (points[i].X != -1)
				{
					row = points[i].X;
					int along = points[i].Y;
					sumP += along;
					sumR += row;
					sumPR += along * row;
					sumPP += along * along;
					sumRR += row * row;
				}
			}
			variance = inliers * sumPP - sumP * sumP;
			covariance = inliers * sumPR - sumP * sumR;
			offset = sumPP * sumR - sumPR * sumP;
			rowSlope = covariance / variance;
			rowIntercept = offset / variance;
		}
		if (Math.Abs(rowSlope) < 1e-05)
		{
			return false;
		}
		// Scale compares the spacing implied by the fit across all rows against the row count and
		// must stay between 0.5 and 2.
		double low = (0.5 - rowIntercept) / rowSlope;
		double high = (rows + 0.5 - rowIntercept) / rowSlope;
		double scale = Math.Abs(rowSlope * (high - low) / rows);
		if (scale < 0.5 || scale > 2d)
		{
			return false;
		}
		RasterLine line = new RasterLine(segment, rows, columns, level, lineSlope, lineIntercept, shift, rowSlope, rowIntercept, context);
		segment.SetLine(line);
		line.Weight = correlation;
		return true;
	}

	internal override double Measure()
	{
		return 0d;
	}
}
