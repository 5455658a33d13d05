/*
 * Decodes Codabar barcodes from runs of bar and space widths, with seven elements per character.
 * ComputeSpan scans a row for windows that look like start or stop characters and reports each
 * through CreateRun. TryFit, and its unbounded twin TryDecodeRowFallback, decode a full width
 * sequence between a start and a stop character into a DigitList of symbol indices.
 * DecodeCharacter does the per-character work for all three, using the shared static pattern table
 * and scratch buffers owned by the instance.
 */
using System.Text;
using System.Collections;

namespace Valrozo.Barcodes
{
	/// <summary>
	/// CodabarReader.
	/// </summary>
	internal class CodabarReader : SymbolDecoder
	{
		/// <summary>
		/// Builds one fresh reader per call and does not use the context.
		/// </summary>
		internal static SymbolDecoder[] CreateReaders(ScanSource context)
		{
			return new SymbolDecoder[] { new CodabarReader() };
		}

		/// <summary>
		/// characters[i] is the symbol for patterns[i]; in a pattern, a '1' marks one of the widest
		/// elements of the seven.
		/// </summary>
		private static char[] characters;
		private static string[] patterns;
		private static Hashtable patternLookup;
		/// <summary>
		/// elementWidths, patternBuffer and widestOrder are scratch space that every
		/// DecodeCharacter call overwrites.
		/// </summary>
		private int[] elementWidths;
		private char[] patternBuffer;
		/// <summary>
		/// ComputeSpan divides the window sum by twice this factor to get the quiet-zone threshold,
		/// so a value of 1 means half the window.
		/// </summary>
		private int marginFactor;
		private DigitList digits;
		private int[] widestOrder;

		static CodabarReader()
		{
			patterns = new string[] {"0000011", "0000110", "0001001", "1100000", "0010010", "1000010", "0100001",
				"0100100", "0110000", "1001000", "0001100", "0011000", "1000101", "1010001", "1010100",
				"0010101", "0011010", "0101001", "0001011", "0001110"};
			characters = new char[] {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '-', '$', ':', '/', '.', '+', 'A',
				 'B', 'C', 'D'};
			patternLookup = new Hashtable();
			for (int i = 0; i < patterns.Length; i++)
				patternLookup[patterns[i]] = i;
		}

		public CodabarReader()
		{
			this.patternBuffer = new char[7];
			this.elementWidths = new int[7];
			this.widestOrder = new int[7];
			this.digits = new DigitList();
			this.marginFactor = 1;
		}

		internal override void Prepare(ScanSource context)
		{
		}

		internal override long GetFlags()
		{
			return 1L;
		}

		internal override double Measure()
		{
			return 0.0;
		}

		/// <summary>
		/// Each char of value is read as a code from 0 to 19, not as text, so codes 16 then 1 give
		/// "A1".
		/// </summary>
		internal override string TranslateName(string value)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < value.Length; i++)
				sb.Append(characters[(int)value[i]]);

			return sb.ToString();
		}

		/// <summary>
		/// Accepts lengths of 8n-1 and subtracts the start and stop characters, so 23 (three
		/// characters) gives 1 and 31 gives 2.
		/// </summary>
		internal override int Transform(int value)
		{
			if (value >= 23 && value % 8 == 7)
				return value / 8 - 1;
			else
				return -1;
		}

		/// <summary>
		/// Steps eight widths at a time, seven elements plus one gap, and needs a start/stop symbol
		/// (16–19) at both ends.
		/// </summary>
		internal override bool TryFit(int length, int[] widths, Segment first, Segment second)
		{
			int position = 0;
			while (position < length)
			{
				if (position == 0)
				{
					int start = this.DecodeCharacter(widths, position, -1, 16, 19);
					position += 8;
					if (start < 16 || start > 19)
						return false;

					this.digits.Clear();
					this.digits.Add(start);
				}

				if (position + 7 == length)
				{
					int stop = this.DecodeCharacter(widths, position, -1, 16, 19);
					if (stop < 16 || stop > 19)
						return false;

					this.digits.Add(stop);
					this.BuildSegment(this.digits, -1, first, second);
					return true;
				}

				int value = this.DecodeCharacter(widths, position, -1, 0, 15);
				position += 8;
				// 65535 is DecodeCharacter's "undecided" result, and it is stored as a digit
				// instead of rejecting the row.
				if (value < 0 || (value > 15 && value != 65535))
					return false;

				this.digits.Add(value);
			}
			// Reached when no character ends exactly at length, so the length does not fit a whole
			// number of characters.
			return false;
		}

		/// <summary>
		/// Same steps as TryFit, but with no length bound on the loop, so it ends only through one
		/// of its returns.
		/// </summary>
		internal bool TryDecodeRowFallback(int length, int[] widths, Segment first, Segment second)
		{
			int position = 0;
			while (true)
			{
				if (position == 0)
				{
					int start = this.DecodeCharacter(widths, position, -1, 16, 19);
					position += 8;
					if (start < 16 || start > 19)
						return false;

					this.digits.Clear();
					this.digits.Add(start);
				}

				if (position + 7 == length)
				{
					int stop = this.DecodeCharacter(widths, position, -1, 16, 19);
					if (stop < 16 || stop > 19)
						return false;

					this.digits.Add(stop);
					this.BuildSegment(this.digits, -1, first, second);
					return true;
				}

				int value = this.DecodeCharacter(widths, position, -1, 0, 15);
				position += 8;
				if (value < 0 || (value > 15 && value != 65535))
					return false;

				this.digits.Add(value);
			}
		}

		/// <summary>
		/// Slides a seven-element window and returns the smallest window sum among matched start or
		/// stop characters, or int.MaxValue if none matched.
		/// </summary>
		internal override int ComputeSpan(int row, int column, int count, int[] widths, int line, int scale)
		{
			int position = 0;
			if (widths[0] == 0)
				position = 3;
			else
				position = 1;

			int sum = widths[position];
			for (int i = 1; i < 7; i++)
				sum += widths[position + i];

			int best = int.MaxValue;
			int divisor = 2 * this.marginFactor;
			while (position + 7 < count)
			{
				// A start needs a wide gap before it (or the row edge) and a narrow element after
				// it; a stop mirrors this.
				if ((position == 1 || widths[position - 1] > sum / divisor) && widths[position + 7] < sum / 2)
				{
					int start = this.DecodeCharacter(widths, position, sum, 16, 19);
					if (start != -1)
					{
						this.CreateRun(row, column, widths, position, 7, line, start, true, scale);
						if (sum < best)
							best = sum;
					}
				}
				else if (widths[position - 1] < sum / 2 && (position + 7 == count - 1 || widths[position + 7] > sum / divisor))
				{
					int stop = this.DecodeCharacter(widths, position, sum, 16, 19);
					if (stop != -1)
					{
						this.CreateRun(row, column, widths, position, 7, line, stop, false, scale);
						if (sum < best)
							best = sum;
					}
				}

				// Moves by two so the window always begins on the same bar/space parity: from
				// position 1, widths 1 and 2 leave and 8 and 9 enter.
				sum -= widths[position] + widths[position + 1];
				position += 2;
				sum += widths[position + 5] + widths[position + 6];
			}
			return best;
		}

		internal override double Weight()
		{
			return 0.0;
		}

		/// <summary>
		/// Classifies seven widths by which are widest, and returns a pattern index, -1 for bad
		/// widths, or 65535 when undecided.
		/// </summary>
		private int DecodeCharacter(int[] widths, int offset, int total, int minValue, int maxValue)
		{
			if (total == -1)
			{
				total = 0;
				for (int i = 0; i < 7; i++)
					total += widths[offset + i];
			}

			double average = total / 7d;
			for (int i = 0; i < 7; i++)
			{
				this.elementWidths[i] = widths[offset + i];
				// With a total of 70 the average is 10, so any element under 2 or over 30 rejects
				// the character.
				if (this.elementWidths[i] < average / 5d)
					return -1;
				if (this.elementWidths[i] > average * 3d)
					return -1;
			}

			// Sorts indices by width, widest first; on a tie the lower index wins because the
			// comparison is strict.
			for (int rank = 0; rank < 7; rank++)
			{
				int largest = 0;
				int index = 0;
				for (int i = 0; i < 7; i++)
				{
					if (this.elementWidths[i] > largest)
					{
						largest = this.elementWidths[i];
						index = i;
					}
				}
				this.widestOrder[rank] = index;
				this.elementWidths[index] = -1;
			}

			for (int i = 0; i < 7; i++)
				this.patternBuffer[i] = '0';
			for (int i = 0; i < 3; i++)
				this.patternBuffer[this.widestOrder[i]] = '1';

			if (minValue == 16 && maxValue == 19)
			{
				object entry = patternLookup[new string(this.patternBuffer)];
				if (entry == null)
					return -1;

				int value = (int)entry;
				if (value < 16 || value > 19)
					return -1;
				return value;
			}

			// The three-wide data patterns (':', '/', '.', '+') all have their wide elements at
			// even indices.
			if (this.widestOrder[0] % 2 == 0 && this.widestOrder[1] % 2 == 0 && this.widestOrder[2] % 2 == 0)
				return (int)patternLookup[new string(this.patternBuffer)];

			for (int i = 0; i < 7; i++)
				this.patternBuffer[i] = '0';

			// Otherwise, pairs the widest element with the next widest of opposite parity among
			// ranks 1 to 3, to try a two-wide pattern.
			if (this.widestOrder[1] % 2 == this.widestOrder[0] % 2)
			{
				if (this.widestOrder[2] % 2 != this.widestOrder[0] % 2)
					this.widestOrder[1] = this.widestOrder[2];
				else if (this.widestOrder[3] % 2 != this.widestOrder[0] % 2)
					this.widestOrder[1] = this.widestOrder[3];
				else
					return 65535;
			}

			this.patternBuffer[this.widestOrder[0]] = '1';
			this.patternBuffer[this.widestOrder[1]] = '1';
			object match = patternLookup[new string(this.patternBuffer)];
			if (match == null)
				return 65535;

			int result = (int)match;
			if (result < 0 || result > 15)
				return 65535;
			return result;
		}

		internal override bool IsDirectional()
		{
			return false;
		}
	}
}
