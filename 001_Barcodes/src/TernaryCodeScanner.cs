/*
 * Finds and decodes a bar code whose bars are read by how far each one reaches above and below a
 * reference line. ComputeSpan slides an eight-run window over a scan line's run widths, and
 * getTextFromLine checks that the window is regular enough before a run is recorded. TryFit then
 * measures every bar across the combined content and search rectangles and turns the bars into a
 * letter string with IntelligentMailDecoder. getCodeText decodes that string forwards, then
 * backwards, and each success is appended as a WordPlacement. Compact later removes overlapping
 * placements, keeping the one with the higher Usage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

internal class TernaryCodeScanner : SymbolDecoder
{
	/// <summary>
	/// Returned by GetFlags and stored on every WordPlacement this scanner creates. It is set
	/// either by the internal constructor or by Prepare.
	/// </summary>
	private long shapeTypes;

	/// <summary>
	/// Only ever set to 1 in this class. ComputeSpan doubles it to get the divisor used in its
	/// wide-neighbour tests.
	/// </summary>
	private int lineFactor;

	/// <summary>
	/// Pixel and bitmap-size source that TryFit scans. It must be assigned through the constructor
	/// or Prepare before TryFit runs.
	/// </summary>
	private ScanSource objCodeText;

	/// <summary>
	/// Maps a triple of digits 0–3 to one character, and get64 looks up each triple here.
	/// </summary>
	private static readonly Dictionary<string, char> alphabet;

	/// <summary>
	/// A pair's index in this array is the digit get123 emits for it, so the pair "21" decodes to 7
	/// and "30" decodes to 9.
	/// </summary>
	private static readonly string[] bits;

	public TernaryCodeScanner()
	{
	}

	/// <summary>
	/// Resets the flags from the source's evaluation limit and sets lineFactor back to 1, so a
	/// reused instance starts from the same defaults.
	/// </summary>
	internal override void Prepare(ScanSource objCodeText)
	{
		this.shapeTypes = objCodeText.GetEvaluationLimit();
		this.lineFactor = 1;
		this.objCodeText = objCodeText;
	}

	internal TernaryCodeScanner(long lShapeTypes, ScanSource objCodeText)
	{
		this.shapeTypes = lShapeTypes;
		this.lineFactor = 1;
		this.objCodeText = objCodeText;
	}

	/// <summary>
	/// Wraps a single scanner that carries a fixed flag constant.
	/// </summary>
	internal static SymbolDecoder[] CreateSingle(ScanSource objCodeText)
	{
		return new SymbolDecoder[1]
		{
			new TernaryCodeScanner(17179869184L, objCodeText)
		};
	}

	static TernaryCodeScanner()
	{
		bits = new string[10]
		{
			"00",
			"01",
			"02",
			"10",
			"11",
			"12",
			"20",
			"21",
			"22",
			"30"
		};
		// The 64 Add calls use distinct keys, because Add throws on a duplicate, so they cover all
		// 64 triples of digits 0–3.
		alphabet = new Dictionary<string, char>();
		alphabet.Add("000", 'A');
		alphabet.Add("001", 'B');
		alphabet.Add("002", 'C');
		alphabet.Add("010", 'D');
		alphabet.Add("011", 'E');
		alphabet.Add("012", 'F');
		alphabet.Add("020", 'G');
		alphabet.Add("021", 'H');
		alphabet.Add("022", 'I');
		alphabet.Add("100", 'J');
		alphabet.Add("101", 'K');
		alphabet.Add("102", 'L');
		alphabet.Add("110", 'M');
		alphabet.Add("111", 'N');
		alphabet.Add("112", 'O');
		alphabet.Add("120", 'P');
		alphabet.Add("121", 'Q');
		alphabet.Add("122", 'R');
		alphabet.Add("200", 'S');
		alphabet.Add("201", 'T');
		alphabet.Add("202", 'U');
		alphabet.Add("210", 'V');
		alphabet.Add("211", 'W');
		alphabet.Add("212", 'X');
		alphabet.Add("220", 'Y');
		alphabet.Add("221", 'Z');
		alphabet.Add("222", '0');
		alphabet.Add("300", '1');
		alphabet.Add("301", '2');
		alphabet.Add("302", '3');
		alphabet.Add("310", '4');
		alphabet.Add("311", '5');
		alphabet.Add("312", '6');
		alphabet.Add("320", '7');
		alphabet.Add("321", '8');
		alphabet.Add("322", '9');
		alphabet.Add("003", ' ');
		alphabet.Add("013", '#');
		alphabet.Add("023", 'a');
		alphabet.Add("030", 'b');
		alphabet.Add("031", 'c');
		alphabet.Add("032", 'd');
		alphabet.Add("033", 'e');
		alphabet.Add("103", 'f');
		alphabet.Add("113", 'g');
		alphabet.Add("123", 'h');
		alphabet.Add("130", 'i');
		alphabet.Add("131", 'j');
		alphabet.Add("132", 'k');
		alphabet.Add("133", 'l');
		alphabet.Add("203", 'm');
		alphabet.Add("213", 'n');
		alphabet.Add("223", 'o');
		alphabet.Add("230", 'p');
		alphabet.Add("231", 'q');
		alphabet.Add("232", 'r');
		alphabet.Add("233", 's');
		alphabet.Add("303", 't');
		alphabet.Add("313", 'u');
		alphabet.Add("323", 'v');
		alphabet.Add("330", 'w');
		alphabet.Add("331", 'x');
		alphabet.Add("332", 'y');
		alphabet.Add("333", 'z');
	}

	internal override long GetFlags()
	{
		return this.shapeTypes;
	}

	internal override double Measure()
	{
		return 0.0;
	}

	internal override string TranslateName(string strCodeText)
	{
		return strCodeText;
	}

	/// <summary>
	/// Converts a run count to a bar count. N bars have N−1 gaps between them, so 37 bars give
	/// 37+36 = 73 runs, 52 give 103 and 67 give 133. Any other count returns -1.
	/// </summary>
	internal override int Transform(int runCount)
	{
		switch (runCount)
		{
		case 73:
			return 37;
		case 103:
			return 52;
		case 133:
			return 67;
		}
		return -1;
	}

	internal override bool TryFit(int nFilter, int[] blackLines, Segment contentRect, Segment searchRect)
	{
		// The ratio check below rejects the union unless its long side is at least ten times its
		// short side.
		Rectangle rectangle = Rectangle.Union(contentRect.GetBounds(), searchRect.GetBounds());
		int ratio = 10;
		int contentLevel = contentRect.Threshold();
		int searchLevel = searchRect.Threshold();
		int threshold = contentLevel;
		bool uniform = contentLevel == searchLevel;
		int[] above;
		int[] below;
		int[] totals;
		int[] lowEdges;
		int[] highEdges;
		int minEdge;
		int maxEdge;
		// At 90 or 270 degrees each bar is walked vertically, one column at a time. Otherwise the
		// mirrored branch walks one row at a time.
		if (contentRect.Angle() == 90 || contentRect.Angle() == 270)
		{
			if (rectangle.Height * ratio > rectangle.Width)
			{
				return false;
			}
			// There are two extra lines past the width, and each array gets one more spare slot.
			int count = rectangle.Width + 2;
			above = new int[count + 1];
			below = new int[count + 1];
			totals = new int[count + 1];
			lowEdges = new int[count + 1];
			highEdges = new int[count + 1];
			minEdge = rectangle.Y;
			maxEdge = rectangle.Y;
			for (int column = 0; column < count; column++)
			{
				if (!uniform)
				{
					// The threshold blends linearly from the content level to the search level.
					// With content 100, search 60 and count 50, column 0 gives 100 and column 25
					// gives 60+40*25/50 = 80.
					threshold = searchLevel + (contentLevel - searchLevel) * (count - column) / count;
				}
				// Pixels below the threshold count as bar pixels. The pixel at rectangle.Y is
				// tested by both loops, so a bar pixel there adds to above and to below.
				for (int y = rectangle.Y; y > 0 && this.objCodeText.GetPixelValue(rectangle.X + column, y) < threshold; y--)
				{
					above[column]++;
					minEdge = Math.Min(minEdge, y);
					lowEdges[column] = y;
				}
				int height = this.objCodeText.GetBitmapHeight();
				for (int y = rectangle.Y; y < height && this.objCodeText.GetPixelValue(rectangle.X + column, y) < threshold; y++)
				{
					below[column]++;
					maxEdge = Math.Max(maxEdge, y);
					highEdges[column] = y;
				}
				totals[column] = above[column] + below[column];
			}
			// This pass retries only columns where the reference row missed any bar. It starts
			// from the midpoint between the extreme edges found in the first pass, and those edges
			// are not widened here.
			for (int column = 0; column < count; column++)
			{
				int middle = minEdge + (maxEdge - minEdge) / 2;
				if (totals[column] != 0)
				{
					continue;
				}
				// If the midpoint is lighter than the threshold, one pixel on either side is
				// tried. If neither works, middle becomes -1 and the column stays at zero. The
				// threshold used here is whatever the previous column left behind.
				if (this.objCodeText.GetPixelValue(rectangle.X + column, middle) > threshold)
				{
					if (this.objCodeText.GetPixelValue(rectangle.X + column, middle - 1) <= threshold)
					{
						middle--;
					}
					else if (this.objCodeText.GetPixelValue(rectangle.X + column, middle + 1) <= threshold)
					{
						middle++;
					}
					else
					{
						middle = -1;
					}
				}
				if (middle <= 0)
				{
					continue;
				}
				if (!uniform)
				{
					threshold = searchLevel + (contentLevel - searchLevel) * (count - column) / count;
				}
				for (int y = middle; y > 0 && this.objCodeText.GetPixelValue(rectangle.X + column, y) < threshold; y--)
				{
					above[column]++;
					lowEdges[column] = y;
				}
				int height = this.objCodeText.GetBitmapHeight();
				for (int y = middle; y < height && this.objCodeText.GetPixelValue(rectangle.X + column, y) < threshold; y++)
				{
					below[column]++;
					highEdges[column] = y;
				}
				totals[column] = above[column] + below[column];
			}
		}
		else
		{
			// This mirrors the vertical branch with x and y swapped, and it requires the height to
			// be at least ten times the width.
			if (rectangle.Width * ratio > rectangle.Height)
			{
				return false;
			}
			int count = rectangle.Height + 2;
			above = new int[count + 1];
			below = new int[count + 1];
			totals = new int[count + 1];
			lowEdges = new int[count + 1];
			highEdges = new int[count + 1];
			minEdge = rectangle.X;
			maxEdge = rectangle.X;
			for (int row = 0; row < count; row++)
			{
				if (!uniform)
				{
					threshold = searchLevel + (contentLevel - searchLevel) * (count - row) / count;
				}
				for (int x = rectangle.X; x > 0 && this.objCodeText.GetPixelValue(x, rectangle.Y + row) < threshold; x--)
				{
					above[row]++;
					minEdge = Math.Min(minEdge, x);
					lowEdges[row] = x;
				}
				int width = this.objCodeText.GetBitmapWidth();
				for (int x = rectangle.X; x < width && this.objCodeText.GetPixelValue(x, rectangle.Y + row) < threshold; x++)
				{
					below[row]++;
					maxEdge = Math.Max(maxEdge, x);
					highEdges[row] = x;
				}
				totals[row] = above[row] + below[row];
			}
			for (int row = 0; row < count; row++)
			{
				int middle = minEdge + (maxEdge - minEdge) / 2;
				if (totals[row] != 0)
				{
					continue;
				}
				if (this.objCodeText.GetPixelValue(middle, rectangle.Y + row) > threshold)
				{
					if (this.objCodeText.GetPixelValue(middle - 1, rectangle.Y + row) <= threshold)
					{
						middle--;
					}
					else if (this.objCodeText.GetPixelValue(middle + 1, rectangle.Y + row) <= threshold)
					{
						middle++;
					}
					else
					{
						middle = -1;
					}
				}
				if (middle <= 0)
				{
					continue;
				}
				if (!uniform)
				{
					threshold = searchLevel + (contentLevel - searchLevel) * (count - row) / count;
				}
				for (int x = middle; x > 0 && this.objCodeText.GetPixelValue(x, rectangle.Y + row) < threshold; x--)
				{
					above[row]++;
					lowEdges[row] = x;
				}
				int width = this.objCodeText.GetBitmapWidth();
				for (int x = middle; x < width && this.objCodeText.GetPixelValue(x, rectangle.Y + row) < threshold; x++)
				{
					below[row]++;
					highEdges[row] = x;
				}
				totals[row] = above[row] + below[row];
			}
		}
		// Each per-line array is collapsed into runs, giving one entry per bar.
		DigitList lines = IntelligentMailDecoder.AverageRuns(totals);
		DigitList aboveList = IntelligentMailDecoder.AverageRuns(above);
		DigitList belowList = IntelligentMailDecoder.AverageRuns(below);
		DigitList lowList = IntelligentMailDecoder.AverageRuns(lowEdges);
		DigitList highList = IntelligentMailDecoder.AverageRuns(highEdges);
		// A surplus count is merged down to the nearest valid bar count. For example, 60 bars are
		// merged to 52 and 45 to 37, while 30 is left as it is and rejected below.
		if (lines.Count > 67)
		{
			lines = IntelligentMailDecoder.MergeRuns(totals, aboveList, belowList, lowList, highList, 67);
		}
		else if (lines.Count > 52)
		{
			lines = IntelligentMailDecoder.MergeRuns(totals, aboveList, belowList, lowList, highList, 52);
		}
		else if (lines.Count > 37)
		{
			lines = IntelligentMailDecoder.MergeRuns(totals, aboveList, belowList, lowList, highList, 37);
		}
		if (lines.Count != 67 && lines.Count != 37 && lines.Count != 52)
		{
			return false;
		}
		// ClassifyBars returns one letter per bar, and anything shorter than the 37-bar minimum is
		// rejected.
		string bars = IntelligentMailDecoder.ClassifyBars(lines, aboveList, belowList, lowList, highList);
		if (bars == null || bars.Length < 37)
		{
			return false;
		}
		Segment content = new Segment(contentRect);
		Segment search = new Segment(searchRect);
		// The segments' edges are set to span from the first-pass minimum to the maximum bar
		// pixel.
		if (content.Angle() == 90 || search.Angle() == 270)
		{
			content.GetEdge().SetTop((double)minEdge);
			content.GetEdge().SetBottom((double)maxEdge);
			search.GetEdge().SetTop((double)minEdge);
			search.GetEdge().SetBottom((double)maxEdge);
		}
		else
		{
			content.GetEdge().SetLeft((double)minEdge);
			content.GetEdge().SetRight((double)maxEdge);
			search.GetEdge().SetLeft((double)minEdge);
			search.GetEdge().SetRight((double)maxEdge);
		}
		// The forward reading is tried first. If only the reversed reading decodes, both segments
		// are normalized and passed in swapped order.
		string text = TernaryCodeScanner.getCodeText(bars, reverse: false);
		if (text != null && text.Length > 0)
		{
			this.Segments().Append(new WordPlacement(text, -1, content, search, this.GetFlags()));
			return true;
		}
		text = TernaryCodeScanner.getCodeText(bars, reverse: true);
		if (text == null || text.Length <= 0)
		{
			return false;
		}
		IntelligentMailDecoder.NormalizeOrientation(search);
		IntelligentMailDecoder.NormalizeOrientation(content);
		this.Segments().Append(new WordPlacement(text, -1, search, content, this.GetFlags()));
		return true;
	}

	/// <summary>
	/// Resolves overlaps pairwise. The placement with the lower Usage is queued, and on a tie the
	/// earlier one (index i) is queued. A placement that overlaps several others can be queued more
	/// than once.
	/// </summary>
	internal override void Compact()
	{
		base.Compact();
		PlacementList placements = this.Segments();
		PlacementList weaker = new PlacementList();
		for (int i = 0; i < placements.Count; i++)
		{
			WordPlacement placement = placements.ItemAt(i);
			if (placement == null)
			{
				continue;
			}
			for (int j = i + 1; j < placements.Count; j++)
			{
				WordPlacement other = placements.ItemAt(j);
				if (other == null)
				{
					continue;
				}
				Rectangle bounds = placement.Bounds();
				if (!bounds.IntersectsWith(other.Bounds()))
				{
					continue;
				}
				if (placement.Usage() <= other.Usage())
				{
					weaker.Append(placements.ItemAt(i));
				}
				else
				{
					weaker.Append(placements.ItemAt(j));
				}
			}
		}
		// Deletion happens only after both loops finish, so the indices stay stable while the
		// pairs are compared.
		foreach (WordPlacement item in weaker)
		{
			placements.Delete(item);
		}
		weaker.Clear();
	}

	/// <summary>
	/// Returns null unless the truncated string starts and ends with the AT frame.
	/// </summary>
	private static string getCodeText(string strReverseText, bool reverse)
	{
		string text = strReverseText;
		string text2 = "";
		string text3 = "";
		string text4 = "";
		string text5 = "";
		if (reverse)
		{
			StringBuilder reversed = new StringBuilder();
			for (int i = text.Length - 1; i >= 0; i--)
			{
				reversed.Append(text[i]);
			}
			text = reversed.ToString();
		}
		int length = text.Length;
		// Lengths 37–51 use 37 characters, 52–66 use 52, and 67 or more use 67. Anything shorter
		// leaves text2 empty and returns null.
		if (length >= 37 && length < 52)
		{
			text = text.Substring(0, 37);
			// A DT frame has A and D exchanged, with X as a temporary, which turns its ends into
			// AT so the next test passes.
			if (text.StartsWith("DT") && text.EndsWith("DT"))
			{
				text = text.Replace('A', 'X');
				text = text.Replace('D', 'A');
				text = text.Replace('X', 'D');
			}
			// F, A, D and T become the digits 0, 1, 2 and 3. Positions 2–5, 6–21 and 23–34 are
			// sliced out, position 22 is skipped, and the trailing "13" frame is dropped.
			if (text.StartsWith("AT") && text.EndsWith("AT"))
			{
				text = text.Replace('F', '0');
				text = text.Replace('A', '1');
				text = text.Replace('D', '2');
				text = text.Replace('T', '3');
				text2 = text.Substring(2, 4);
				text3 = text.Substring(6, 16);
				text5 = text.Substring(23, 12);
			}
		}
		else if (length >= 52 && length < 67)
		{
			text = text.Substring(0, 52);
			if (text.StartsWith("DT") && text.EndsWith("DT"))
			{
				text = text.Replace('A', 'X');
				text = text.Replace('D', 'A');
				text = text.Replace('X', 'D');
			}
			if (text.StartsWith("AT") && text.EndsWith("AT"))
			{
				text = text.Replace('F', '0');
				text = text.Replace('A', '1');
				text = text.Replace('D', '2');
				text = text.Replace('T', '3');
				text2 = text.Substring(2, 4);
				text3 = text.Substring(6, 16);
				// For 52 bars, an extra section at 22–37 comes before the last 12 digits at 38–49.
				text4 = text.Substring(22, 16);
				text5 = text.Substring(38, 12);
			}
		}
		else if (length >= 67)
		{
			text = text.Substring(0, 67);
			if (text.StartsWith("DT") && text.EndsWith("DT"))
			{
				text = text.Replace('A', 'X');
				text = text.Replace('D', 'A');
				text = text.Replace('X', 'D');
			}
			if (text.StartsWith("AT") && text.EndsWith("AT"))
			{
				text = text.Replace('F', '0');
				text = text.Replace('A', '1');
				text = text.Replace('D', '2');
				text = text.Replace('T', '3');
				text2 = text.Substring(2, 4);
				text3 = text.Substring(6, 16);
				// For 67 bars, the extra section has 31 digits (positions 22–52) and the last
				// section sits at 53–64.
				text4 = text.Substring(22, 31);
				text5 = text.Substring(53, 12);
			}
		}
		// text2 has four characters only when an AT frame matched.
		if (text2.Length != 4)
		{
			return null;
		}
		StringBuilder stringBuilder = new StringBuilder();
		// For example, a header "1230" splits into the pairs "12" and "30", which are bits indexes
		// 5 and 9, giving "59". "2002" gives "62". Only these two headers add the get64 section.
		stringBuilder.Append(TernaryCodeScanner.get123(text2));
		stringBuilder.Append(TernaryCodeScanner.get123(text3));
		if (text2.Equals("1230") || text2.Equals("2002"))
		{
			stringBuilder.Append(TernaryCodeScanner.get64(text4));
		}
		stringBuilder.Append(TernaryCodeScanner.get456(text5));
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Each triple is read in base 4 and appended as a decimal number without padding. For example,
	/// "312" gives 48+4+2 = 54 and "001" gives "1". A leftover partial triple is ignored, and
	/// int.Parse throws on a non-digit character.
	/// </summary>
	private static string get456(string strBits)
	{
		StringBuilder stringBuilder = new StringBuilder();
		int i = 0;
		for (; i + 3 <= strBits.Length; i += 3)
		{
			string text = strBits.Substring(i, 3);
			int num2 = int.Parse(text.Substring(0, 1)) * 16 + int.Parse(text.Substring(1, 1)) * 4 + int.Parse(text.Substring(2, 1));
			stringBuilder.Append(num2);
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Triples missing from the alphabet add nothing. A 31-digit section yields 10 characters and
	/// drops its last digit, while a 16-digit section yields 5.
	/// </summary>
	private static string get64(string strReverseText)
	{
		string text = null;
		StringBuilder stringBuilder = new StringBuilder();
		int num = 0;
		for (int i = 0; i + 3 <= strReverseText.Length; i += 3)
		{
			text = strReverseText.Substring(num, 3);
			if (TernaryCodeScanner.alphabet.ContainsKey(text))
			{
				stringBuilder.Append(TernaryCodeScanner.alphabet[text]);
			}
			num += 3;
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Pairs not in bits, such as "03" or "13", add nothing, so the output can be shorter than half
	/// the input. An odd trailing character is ignored.
	/// </summary>
	private static string get123(string input_456)
	{
		string text = null;
		int num = 0;
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i + 2 <= input_456.Length; i += 2)
		{
			text = input_456.Substring(i, 2);
			for (num = 0; num < TernaryCodeScanner.bits.Length; num++)
			{
				if (TernaryCodeScanner.bits[num].Equals(text))
				{
					stringBuilder.Append(num);
					break;
				}
			}
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// A_3 holds run widths. The window moves two runs at a time so it starts on the same run
	/// parity. The method returns the smallest average run width (sum/8) over accepted windows, or
	/// int.MaxValue if none is accepted.
	/// </summary>
	internal override int ComputeSpan(int nFilter, int nLine, int nCount, int[] A_3, int nLimit, int nTag)
	{
		// Starting at 1 or 3 keeps the start index odd. When the first run is empty, the next pair
		// is skipped.
		int nStartBit = (A_3[0] != 0) ? 1 : 3;
		int width = 8;
		int sum = A_3[nStartBit];
		for (int k = 1; k < width; k++)
		{
			sum += A_3[nStartBit + k];
		}
		int best = int.MaxValue;
		int divisor = 2 * this.lineFactor;
		while (nStartBit + width <= nCount)
		{
			// An eight-run candidate needs a wide run before it (more than sum/divisor) or must
			// sit at the very start, and the run after it must be narrower than a quarter of the
			// sum.
			if ((nStartBit == 1 || A_3[nStartBit - 1] > sum / divisor) && A_3[nStartBit + width] < sum / 4)
			{
				int match = this.getTextFromLine(A_3, nStartBit);
				if (match > 0)
				{
					this.CreateRun(nFilter, nLine, A_3, nStartBit, width, nLimit, match, true, nTag);
					if (sum / 8 < best)
					{
						best = sum / 8;
					}
				}
			}
			// A nine-run candidate needs a narrow run before it, and the run following its ninth
			// run must be wide or must be the last run. Its flag is passed as false.
			if (A_3[nStartBit - 1] < sum / 4 && (nStartBit + width + 1 == nCount - 1 || A_3[nStartBit + width + 1] > (sum + A_3[nStartBit + width]) / divisor))
			{
				int match2 = this.getTextFromLine(A_3, nStartBit);
				if (match2 > 0)
				{
					this.CreateRun(nFilter, nLine, A_3, nStartBit, width + 1, nLimit, match2, false, nTag);
					if (sum / 8 < best)
					{
						best = sum / 8;
					}
				}
			}
			// This is a sliding sum. A window starting at 1 covers runs 1–8, and after shifting it
			// covers 3–10: runs 1 and 2 are subtracted and runs 9 and 10 are added.
			sum -= A_3[nStartBit] + A_3[nStartBit + 1];
			nStartBit += 2;
			sum += A_3[nStartBit + width - 2] + A_3[nStartBit + width - 1];
		}
		return best;
	}

	internal override double Weight()
	{
		return 0.0;
	}

	internal override bool IsDirectional()
	{
		return true;
	}

	/// <summary>
	/// Returns 1 only for an evenly spaced eight-run window. For example, all runs of 4 give a
	/// total of 32, a single-run limit of 32/5 = 6 and an exclusive pair band of 7 to 11. Every
	/// pair is 8, so the window passes, while any pair of 12 would fail.
	/// </summary>
	private int getTextFromLine(int[] A_3, int nStartBit)
	{
		int num = A_3[nStartBit] + A_3[nStartBit + 1];
		int num2 = A_3[nStartBit + 2] + A_3[nStartBit + 3];
		int num3 = A_3[nStartBit + 4] + A_3[nStartBit + 5];
		int num4 = A_3[nStartBit + 6] + A_3[nStartBit + 7];
		int num5 = num + num2 + num3 + num4;
		for (int i = nStartBit; i < nStartBit + 8; i++)
		{
			if (A_3[i] > num5 / 5)
			{
				return 0;
			}
		}
		// Offset pairs such as runs 1+2 are held to the same band, so each bar-to-gap boundary is
		// also checked for regularity.
		int num11 = A_3[nStartBit + 1] + A_3[nStartBit + 2];
		int num12 = A_3[nStartBit + 3] + A_3[nStartBit + 4];
		int num13 = A_3[nStartBit + 5] + A_3[nStartBit + 6];
		int num14 = num5 * 7 / 32;
		int num15 = num5 * 11 / 32;
		if (num >= num15 || num <= num14 || num2 >= num15 || num2 <= num14 || num3 >= num15 || num3 <= num14 || num4 >= num15 || num4 <= num14)
		{
			return 0;
		}
		if (num11 >= num15 || num11 <= num14 || num12 >= num15 || num12 <= num14 || num13 >= num15 || num13 <= num14)
		{
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Only the two segments reach TryFit. Its result is discarded and true is always returned.
	/// </summary>
	internal override bool Render(Bitmap bitmap, PixelReader reader, Rectangle area, int column, int row, SymbolDecoder renderer, Segment contentRect, Segment searchRect, int[] blackLines)
	{
		this.TryFit(0, null, contentRect, searchRect);
		return true;
	}
}
