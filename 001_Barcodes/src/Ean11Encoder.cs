using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
/// <summary>
/// Encodes an 11-digit code as a sequence of bit-pattern strings: start guard, left-half digits,
/// middle guard, right-half digits, end guard. '1' is a dark module and '0' a light one.
/// </summary>
internal class Ean11Encoder : IEnumerable<string>
{
	private string code;
	private static string startGuard;
	private static string endGuard;
	private static string middleGuard;
	protected static string[,] leftDigitPatterns;
	protected static string[] rightDigitPatterns;
	protected static int[,] parityTable;
	internal Ean11Encoder(string value)
	{
		// The 11 UPC-A digits (short input left-padded with zeros) and their check digit are
		// encoded as an EAN-13 code with a leading 0, so "123" becomes "0" + "00000000123" plus its
		// check digit.
		if (value.Length < 11)
		{
			this.code = new string('0', 12 - value.Length) + value;
			this.code += Ean11Encoder.CalculateCheckDigit(this.code);
		}
		else if (value.Length == 11)
		{
			this.code = "0" + value + Ean11Encoder.CalculateCheckDigit("0" + value);
		}
		else
		{
			// Twelve or more characters are cut to 12 and used as given, without the check digit
			// being verified.
			this.code = "0" + value.Substring(0, 12);
		}
	}
	/// <summary>
	/// Walks the digits in pairs, weighting the even-index digit 1 and the odd-index digit 3. It
	/// needs an even length, because an odd length reads past the end at i + 1. For "0000000123":
	/// sum = 0+0+0+0+(1+2*3)=7, then (10-7)%10 = 3.
	/// </summary>
	protected static string CalculateCheckDigit(string digits)
	{
		int sum = 0;
		string result = "";
		for (int i = 0; i < digits.Length; i += 2)
		{
			sum += digits[i] - 48 + (digits[i + 1] - 48) * 3;
		}
		// The outer % 10 maps a sum that is already a multiple of 10 to check digit 0 instead of
		// 10.
		sum = (10 - sum % 10) % 10;
		result = sum.ToString();
		return result;
	}
	public IEnumerator<string> GetEnumerator()
	{
		// A new enumerator starts in state 0, which emits the start guard first. Each call to
		// GetEnumerator gets its own independent cursor.
		Ean11Encoder.EncodingEnumerator enumerator = new Ean11Encoder.EncodingEnumerator(0);
		enumerator.owner = this;
		return enumerator;
	}
	IEnumerator IEnumerable.GetEnumerator()
	{
		return this.GetEnumerator();
	}
	static Ean11Encoder()
	{
		Ean11Encoder.startGuard = "101";
		Ean11Encoder.endGuard = "101";
		Ean11Encoder.middleGuard = "01010";
		// Row 0 and row 1 hold the two left-hand pattern sets, selected per digit by the parity
		// table. Row 1 is used when the table entry is 1.
		string[,] patterns = new string[2, 10];
		patterns[0, 0] = "0100111";
		patterns[0, 1] = "0110011";
		patterns[0, 2] = "0011011";
		patterns[0, 3] = "0100001";
		patterns[0, 4] = "0011101";
		patterns[0, 5] = "0111001";
		patterns[0, 6] = "0000101";
		patterns[0, 7] = "0010001";
		patterns[0, 8] = "0001001";
		patterns[0, 9] = "0010111";
		patterns[1, 0] = "0001101";
		patterns[1, 1] = "0011001";
		patterns[1, 2] = "0010011";
		patterns[1, 3] = "0111101";
		patterns[1, 4] = "0100011";
		patterns[1, 5] = "0110001";
		patterns[1, 6] = "0101111";
		patterns[1, 7] = "0111011";
		patterns[1, 8] = "0110111";
		patterns[1, 9] = "0001011";
		Ean11Encoder.leftDigitPatterns = patterns;
		Ean11Encoder.rightDigitPatterns = new string[]
		{
			"1110010",
			"1100110",
			"1101100",
			"1000010",
			"1011100",
			"1001110",
			"1010000",
			"1000100",
			"1001000",
			"1110100"
		};
		// Indexed by the first code digit, this table gives the pattern row for each of the six
		// left-half digits. The first digit is never drawn itself; it is carried only by this
		// choice of rows.
		Ean11Encoder.parityTable = new int[,]
		{
			{
				1,
				1,
				1,
				1,
				1,
				1
			},
			{
				1,
				1,
				0,
				1,
				0,
				0
			},
			{
				1,
				1,
				0,
				0,
				1,
				0
			},
			{
				1,
				1,
				0,
				0,
				0,
				1
			},
			{
				1,
				0,
				1,
				1,
				0,
				0
			},
			{
				1,
				0,
				0,
				1,
				1,
				0
			},
			{
				1,
				0,
				0,
				0,
				1,
				1
			},
			{
				1,
				0,
				1,
				0,
				1,
				0
			},
			{
				1,
				0,
				1,
				0,
				0,
				1
			},
			{
				1,
				0,
				0,
				1,
				0,
				1
			}
		};
	}
	/// <summary>
	/// Hand-written state machine. State 0 is the start guard, 2 a left digit, 3 the middle guard,
	/// 4 a right digit, 5 finished. -1 marks a step in progress.
	/// </summary>
	private sealed class EncodingEnumerator : IEnumerator<string>, IDisposable, IEnumerator
	{
		private string current;
		private int state;
		public Ean11Encoder owner;
		public int firstDigit;
		public int parityIndex;
		public int digitValue;
		public int position;
		bool IEnumerator.MoveNext()
		{
			switch (this.state)
			{
			case 0:
				this.state = -1;
				this.current = Ean11Encoder.startGuard;
				this.state = 1;
				return true;
			case 1:
				this.state = -1;
				this.firstDigit = this.owner.code[0] - 48;
				this.parityIndex = 0;
				this.digitValue = 0;
				// For 13 characters, position starts at 11 and counts down; the code index is
				// Length-1-position, so the first digit read is code[1].
				this.position = this.owner.code.Length - 2;
				return this.MoveLeftHalf();
			case 2:
				this.state = -1;
				this.position--;
				return this.MoveLeftHalf();
			case 3:
				this.state = -1;
				return this.MoveRightHalf();
			case 4:
				this.state = -1;
				this.position--;
				return this.MoveRightHalf();
			case 5:
				this.state = -1;
				return false;
			default:
				return false;
			}
		}
		private bool MoveLeftHalf()
		{
			// The left half covers positions 11 down to 6, which are code[1] to code[6] and parity
			// columns 0 to 5. At position 5 it switches to the middle guard.
			if (this.position > this.owner.code.Length - 8)
			{
				this.digitValue = this.owner.code[this.owner.code.Length - 1 - this.position] - 48;
				this.parityIndex = Ean11Encoder.parityTable[this.firstDigit, this.owner.code.Length - 2 - this.position];
				this.current = Ean11Encoder.leftDigitPatterns[this.parityIndex, this.digitValue];
				this.state = 2;
				return true;
			}
			this.current = Ean11Encoder.middleGuard;
			this.state = 3;
			return true;
		}
		private bool MoveRightHalf()
		{
			// The right half covers positions 5 down to 0, which are code[7] to code[12], so six
			// digits follow the middle guard.
			if (this.position >= 0)
			{
				this.digitValue = this.owner.code[this.owner.code.Length - 1 - this.position] - 48;
				this.current = Ean11Encoder.rightDigitPatterns[this.digitValue];
				this.state = 4;
				return true;
			}
			this.current = Ean11Encoder.endGuard;
			this.state = 5;
			return true;
		}
		string IEnumerator<string>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.current;
			}
		}
		[DebuggerHidden]
		void IEnumerator.Reset()
		{
			throw new NotSupportedException();
		}
		void IDisposable.Dispose()
		{
		}
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.current;
			}
		}
		[DebuggerHidden]
		public EncodingEnumerator(int state)
		{
			this.state = state;
		}
	}
}
