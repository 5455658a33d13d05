/*
 * Fits the row and position structure of a scanned region. TryFitRegion steps along a line defined
 * by slope and intercept and traces a segment at each step. It reads a value from each segment
 * through Encode, or through ScoreRow when that fails, and derives row, column and level counts
 * from the most frequent parts of those values. It then keeps the samples that agree, fits lines
 * by least squares and attaches the resulting RasterLine to the segment. ReadPacked turns a digit
 * range into decimal text in chunks of up to 15 digits.
 */
using System;
using System.Drawing;
using System.Globalization;

internal partial class Pdf417Decoder : SymbolDecoder
{
	private static int[] sharedOffsets;

	private int[] ModeSlots = new int[4];

	private int Revision;

	private int[] CodeCounts = new int[9];

	private int[] SegmentIndex = new int[8];

	private int[] CodeWords = new int[9];

	private int[] LevelTable = new int[17];

	private int[] ModeFlags = new int[4];

	private int[] CodeLengths = new int[9];

	private int[] ScaleTable = new int[17];

	private int[] Mask = new int[17];

	private int[] ModeCounts = new int[4];

	private int[] ModeSums = new int[4];

	private int[] SegmentBuffer = new int[8];

	/// <summary>
	/// Two instances of the same revision hash equally, because the value depends only on the type
	/// name and Revision.
	/// </summary>
	internal override int ComputeHash()
	{
		return (this.GetType().Name + "-" + this.Revision.ToString(CultureInfo.InvariantCulture)).GetHashCode();
	}

	internal static SymbolDecoder[] CreateDefaults(ScanSource A_0)
	{
		return new SymbolDecoder[1] { new Pdf417Decoder() };
	}

	public Pdf417Decoder()
	{
		this.Revision = 1;
	}

	internal override void Prepare(ScanSource A_0)
	{
	}

	/// <summary>
	/// Splits [A_1, A_2) into chunks of at most 15 and converts each chunk separately. Digits are
	/// read from A_1 + 1 + i, one position past the range start. For example, A_1 = 0 and A_2 = 20
	/// give chunks of 15 and 5. An empty range returns "".
	/// </summary>
	private string ReadPacked(DigitList A_0, int A_1, int A_2)
	{
		string text = "";
		while (A_1 < A_2)
		{
			int num = 15;
			if (A_1 + 15 > A_2)
			{
				num = A_2 - A_1;
			}
			int[] array = new int[num];
			for (int i = 0; i < num; i++)
			{
				array[i] = A_0.DigitAt(A_1 + 1 + i);
			}
			text += this.ConvertToDecimal(array);
			A_1 += num;
		}
		return text;
	}

	internal override long GetFlags()
	{
		return 4096L;
	}

	private bool TryFitRegion(Segment A_0, bool A_1, ScanSource A_2, int[] A_3, bool A_4, bool A_5, double A_6, double A_7, int A_8, int A_9, int A_10, int A_11, int A_12)
	{
		int num0 = A_0.Threshold();
		Accumulator gdVar = new Accumulator();
		Accumulator gdVar2 = new Accumulator();
		Accumulator gdVar3 = new Accumulator();
		// Inclusive span of the index range in either direction: A_10 = 5 and A_11 = 2 give 4.
		// Fewer than 3 rejects at once.
		int num2 = (A_11 - A_10) * ((A_10 <= A_11) ? 1 : (-1)) + 1;
		if (num2 < 3)
		{
			return false;
		}
		Rectangle[] array = new Rectangle[num2];
		for (int i = A_10; i != A_11; i += ((A_10 <= A_11) ? 1 : (-1)))
		{
			int num;
			int num3;
			// A_4 picks which coordinate is the loop index and which is computed from the line A_6
			// * t + A_7. When A_5 is set, A_12 offsets the computed coordinate.
			if (A_4)
			{
				num3 = i;
				num = (int)(A_6 * (double)num3 + A_7);
				if (A_5)
				{
					num += A_12;
				}
			}
			else
			{
				num = i;
				num3 = (int)(A_6 * (double)num + A_7);
				if (A_5)
				{
					num3 += A_12;
				}
			}
			// With both A_1 and A_5 set, the start point moves back by (A_8, A_9) before tracing.
			if (A_1)
			{
				if (A_5)
				{
					num -= A_8;
					num3 -= A_9;
				}
			}
			System.Drawing.Point[] array2 = this.TraceSegment(A_2, num, num3, A_8, A_9, num0, num0, A_4, A_3);
			if (array2 == null)
			{
				continue;
			}
			num = array2[0].X;
			num3 = array2[0].Y;
			int num4 = -1;
			int num5 = ContourTracer.TraceContourCore(A_2.GetSourceBitmap(), A_2.GetPixelSource(), A_2.GetScanRegion(), A_2.GetImageWidth(), A_2.GetImageHeight(), num, num3, array2[1].X, array2[1].Y, A_3, num0, num0, false);
			// Encode is tried only when the contour length is 8 to 10. If the first call fails on
			// a non-empty segment, it retries with extra arguments 1 through Length % 4 + 1.
			if (num5 >= 8 && num5 <= 10)
			{
				num4 = this.Encode(A_3, 0, 8, 17, 0, 2786, 0);
				if (num4 == -1 && A_0.Length() > 0)
				{
					int j = A_0.Length() % 4 + 1;
					for (int k = 1; k <= j; k++)
					{
						num4 = this.Encode(A_3, 0, 8, 17, 0, 2786, k);
						if (num4 != -1)
						{
							break;
						}
					}
				}
			}
			if (num4 == -1)
			{
				num4 = this.ScoreRow(A_2, num, num3, array2[1].X - num, array2[1].Y - num3, A_3, num0, A_4, 0, 2786);
			}
			// The slot index is the distance from A_10 whatever the direction. Width holds the
			// decoded value, or -1 on failure.
			array[(i - A_10) * ((A_10 <= A_11) ? 1 : (-1))].X = num;
			array[(i - A_10) * ((A_10 <= A_11) ? 1 : (-1))].Y = num3;
			array[(i - A_10) * ((A_10 <= A_11) ? 1 : (-1))].Width = num4;
			if (num4 == -1)
			{
				continue;
			}
			// The quotient by 929 selects group 0, 1 or 2, and the remainder mod 30 is counted in
			// that group's accumulator. A_1 rotates which accumulator each group feeds. For
			// example, 1000 gives group 1 and 71 % 30 = 11.
			int num6 = num4 / 929;
			num4 %= 929;
			int num7 = num4 % 30;
			switch (num6)
			{
			case 0:
				if (A_1)
				{
					gdVar3.Add(num7);
				}
				else
				{
					gdVar.Add(num7);
				}
				break;
			case 1:
				if (A_1)
				{
					gdVar.Add(num7);
				}
				else
				{
					gdVar2.Add(num7);
				}
				break;
			case 2:
				if (A_1)
				{
					gdVar2.Add(num7);
				}
				else
				{
					gdVar3.Add(num7);
				}
				break;
			}
		}
		int num8 = 0;
		int num9 = 0;
		int num10 = 0;
		// An exception from any accumulator's Result counts as a failed fit.
		try
		{
			num8 = gdVar.Result();
			num9 = gdVar2.Result();
			num10 = gdVar3.Result();
		}
		catch (Exception)
		{
			return false;
		}
		// Example: num8 = 10, num9 = 7 and num10 = 4 give num11 = 32, num12 = 5 and num13 = 2.
		int num11 = num8 * 3 + num9 % 3 + 1;
		int num12 = num10 + 1;
		int num13 = num9 / 3;
		if (num11 < 3 || num11 > 90 || num12 > 30 || num13 > 8)
		{
			return false;
		}
		// num14 ends as 2^(num13 + 1), here 8, and must stay below num11 * num12, here 160.
		int num14 = 2;
		int num15 = 0;
		while (num15 < num13)
		{
			num14 *= 2;
			num15++;
		}
		if (num14 >= num11 * num12)
		{
			return false;
		}
		double num16 = 0.0;
		double num17 = 0.0;
		double num18 = 0.0;
		double num19 = 0.0;
		double num20 = 0.0;
		double num21 = 0.0;
		double num22 = 0.0;
		double num23 = 0.0;
		double num24 = 0.0;
		double num25 = 0.0;
		int num26 = 0;
		int num27 = A_0.Angle();
		Sample[] array4 = new Sample[num2];
		for (int i = A_10; i != A_11; i += ((A_10 <= A_11) ? 1 : (-1)))
		{
			Rectangle rectangle = array[(i - A_10) * ((A_10 <= A_11) ? 1 : (-1))];
			if (rectangle.Width != -1)
			{
				int width = rectangle.Width;
				int num28 = width / 929;
				// Index derived from the value. For 1000, 71 / 30 = 2, so the index is 2 * 3 + 1 +
				// 1 = 8. It must not exceed num11, and the remainder must match the consensus for
				// its group, or the slot is discarded.
				int num29 = width % 929 / 30 * 3 + 1 + num28;
				bool flag = false;
				if (num29 > num11)
				{
					flag = false;
				}
				else
				{
					width %= 929;
					int num50 = width % 30;
					switch (num28)
					{
					case 0:
						flag = num50 == (A_1 ? num10 : num8);
						break;
					case 1:
						flag = num50 == (A_1 ? num8 : num9);
						break;
					case 2:
						flag = num50 == (A_1 ? num9 : num10);
						break;
					}
				}
				if (!flag)
				{
					array[(i - A_10) * ((A_10 <= A_11) ? 1 : (-1))].Width = -1;
					continue;
				}
				int x = rectangle.X;
				int y = rectangle.Y;
				// The first five sums feed a fit of the traced positions. The last five relate the
				// loop coordinate num51 to the index num29.
				num16 += (double)x;
				num17 += (double)y;
				num18 += (double)(x * y);
				num19 += (double)(x * x);
				num20 += (double)(y * y);
				int num51 = A_4 ? y : x;
				num21 += (double)num51;
				num22 += (double)num29;
				num23 += (double)(num51 * num29);
				num24 += (double)(num51 * num51);
				num25 += (double)(num29 * num29);
				array4[num26] = new Sample(num29, num51);
				num26++;
			}
		}
		if (num26 < 4)
		{
			return false;
		}
		double num30;
		// Least-squares slope num33 and intercept num34 of the position line. When A_4 is set, x
		// is regressed on y.
		double num31 = num26 * num18 - num16 * num17;
		double num32;
		if (A_4)
		{
			num30 = num26 * num20 - num17 * num17;
			num32 = num20 * num16 - num18 * num17;
		}
		else
		{
			num30 = num26 * num19 - num16 * num16;
			num32 = num19 * num17 - num18 * num16;
		}
		double num33 = num31 / num30;
		double num34 = num32 / num30;
		// num35 becomes the squared correlation between num51 and num29 and is later stored as the
		// line's Weight. Near-zero variance in either variable rejects.
		double num35 = num26 * num23 - num21 * num22;
		num35 *= num35;
		double num36 = num26 * num24 - num21 * num21;
		if (num36 < 1E-06)
		{
			return false;
		}
		num35 /= num36;
		num36 = num26 * num25 - num22 * num22;
		if (num36 < 1E-06)
		{
			return false;
		}
		num35 /= num36;
		// Fits index = num45 * coordinate + num46.
		num30 = num26 * num24 - num21 * num21;
		num31 = num26 * num23 - num21 * num22;
		num32 = num24 * num22 - num23 * num21;
		double num45 = num31 / num30;
		double num46 = num32 / num30;
		int num40 = 0;
		int num41 = 0;
		// Samples whose predicted index is off by more than 2 are marked -1. At least 4 must
		// survive.
		while (num41 < num26)
		{
			int num42 = (int)(num45 * (double)array4[num41].Y + num46 + 0.5);
			if (Math.Abs(num42 - array4[num41].X) > 2)
			{
				array4[num41].X = -1;
			}
			else
			{
				num40++;
			}
			num41++;
		}
		if (num40 < 4)
		{
			return false;
		}
		// Refits using only the surviving samples when any were dropped.
		if (num40 < num26)
		{
			num21 = 0.0;
			num22 = 0.0;
			num23 = 0.0;
			num24 = 0.0;
			num25 = 0.0;
			num41 = 0;
			while (num41 < num26)
			{
				if (array4[num41].X != -1)
				{
					int num43 = array4[num41].X;
					int num44 = array4[num41].Y;
					num21 += (double)num44;
					num22 += (double)num43;
					num23 += (double)(num44 * num43);
					num24 += (double)(num44 * num44);
					num25 += (double)(num43 * num43);
				}
				num41++;
			}
			num30 = num40 * num24 - num21 * num21;
			num31 = num40 * num23 - num21 * num22;
			num32 = num24 * num22 - num23 * num21;
			num45 = num31 / num30;
			num46 = num32 / num30;
		}
		// A near-flat slope is rejected because the next steps divide by num45.
		if (Math.Abs(num45) < 1E-05)
		{
			return false;
		}
		double num47 = (0.5 - num46) / num45;
		double num48 = ((double)num11 + 0.5 - num46) / num45;
		double num49 = Math.Abs(num45 * (num48 - num47) / (double)num11);
		if (num49 < 0.5)
		{
			return false;
		}
		if (num49 > 2.0)
		{
			return false;
		}
		// Builds the fitted line from the counts, both fits and the source. It is attached to the
		// segment before its weight is set.
		RasterLine value = new RasterLine(A_0, num11, num12, num13, num33, num34, A_12, num45, num46, A_2);
		A_0.SetLine(value);
		value.Weight = num35;
		return true;
	}
}
