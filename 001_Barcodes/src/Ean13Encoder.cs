/*
 * Encodes a digit string as an EAN-13 symbol. The constructor brings the input to 13 characters,
 * and enumerating the instance yields the symbol's 15 bit-pattern strings in drawing order. A
 * private state-machine enumerator walks the code. For each left-half digit it picks a pattern set
 * from the parity-table row chosen by the first digit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
internal class Ean13Encoder : IEnumerable<string>
{
	private const string StartGuard = "101";
	private const string EndGuard = "101";
	private const string MiddleGuard = "01010";
	private string code;
	protected static string[,] leftDigitPatterns;
	protected static string[] rightDigitPatterns;
	protected static int[,] parityTable;
	internal string GetFullCode()
	{
		return this.code;
	}
	internal string GetCheckSum()
	{
		return this.checkSum;
	}
	private string checkSum = "";
	/// <summary>
	/// Twelve characters get a computed check digit, and thirteen are kept with no check. Fewer
	/// than twelve are padded with zeros on the right, so "123" becomes "123000000000" and gets
	/// check digit 0. More than thirteen are cut to 13.
	/// </summary>
	internal Ean13Encoder(string value)
	{
		if (value.Length == 12)
		{
			this.code = value + Ean13Encoder.CalculateCheckDigit(value);
		}
		else if (value.Length == 13)
		{
			this.code = value;
		}
		else if (value.Length < 13)
		{
			string padded = value + new string('0', 12 - value.Length);
			this.code = padded + Ean13Encoder.CalculateCheckDigit(padded);
		}
		else
		{
			this.code = value.Substring(0, 13);
		}
		// Every branch leaves exactly 13 characters, so this is always the final one.
		this.checkSum = this.code.Substring(12);
	}
	internal string GetDigits()
	{
		return this.code;
	}
	/// <summary>
	/// Digits at even indexes count once and odd indexes three times; the result is what lifts the
	/// sum to a multiple of ten. For "400638133393" the sum is 89, which gives 1. The input length
	/// must be even, because each step reads a pair.
	/// </summary>
	protected static string CalculateCheckDigit(string digits)
	{
		int sum = 0;
		string result = "";
		for (int i = 0; i < digits.Length; i += 2)
		{
			sum += digits[i] - 48 + (digits[i + 1] - 48) * 3;
		}
		sum = (10 - sum % 10) % 10;
		result = sum.ToString();
		return result;
	}
	public IEnumerator<string> GetEnumerator()
	{
		Ean13Encoder.EncodingEnumerator enumerator = new Ean13Encoder.EncodingEnumerator(0);
		enumerator.owner = this;
		return enumerator;
	}
	IEnumerator IEnumerable.GetEnumerator()
	{
		return this.GetEnumerator();
	}
	static Ean13Encoder()
	{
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
		Ean13Encoder.leftDigitPatterns = patterns;
		Ean13Encoder.rightDigitPatterns = new string[]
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
		// The row is chosen by the first digit and the column by the left-half digit position. A 1
		// selects row 1 of leftDigitPatterns, and a 0 selects row 0.
		Ean13Encoder.parityTable = new int[,]
		{
			{ 1, 1, 1, 1, 1, 1 },
			{ 1, 1, 0, 1, 0, 0 },
			{ 1, 1, 0, 0, 1, 0 },
			{ 1, 1, 0, 0, 0, 1 },
			{ 1, 0, 1, 1, 0, 0 },
			{ 1, 0, 0, 1, 1, 0 },
			{ 1, 0, 0, 0, 1, 1 },
			{ 1, 0, 1, 0, 1, 0 },
			{ 1, 0, 1, 0, 0, 1 },
			{ 1, 0, 0, 1, 0, 1 }
		};
	}
	/// <summary>
	/// The enumerator yields the start guard, six left digits, the middle guard, six right digits
	/// and the end guard, which is 95 modules in all. Reset throws, so each pass needs a new
	/// enumerator.
	/// </summary>
	private sealed class EncodingEnumerator : IEnumerator<string>, IDisposable, IEnumerator
	{
		private string current;
		private int state;
		public Ean13Encoder owner;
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
				this.current = Ean13Encoder.StartGuard;
				this.state = 1;
				return true;
			case 1:
				this.state = -1;
				this.firstDigit = this.owner.code[0] - 48;
				this.parityIndex = 0;
				this.digitValue = 0;
				// Position counts down from 11. The index Length-1-position makes the first digit
				// read code[1], because code[0] shows only through the parity choice.
				this.position = this.owner.code.Length - 2;
				return this.MoveLeftHalf();
			case 2:
				this.state = -1;
				this.position--;
				return this.MoveLeftHalf();
			case 3:
				this.state = -1;
				// There is no decrement here, so position 5, left over from the middle guard,
				// becomes the first right digit, code[7].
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
			// Positions 11 to 6 give code[1] to code[6] and parity columns 0 to 5. For first digit
			// 4, the columns select pattern rows 1,0,1,1,0,0.
			if (this.position > this.owner.code.Length - 8)
			{
				this.digitValue = this.owner.code[this.owner.code.Length - 1 - this.position] - 48;
				this.parityIndex = Ean13Encoder.parityTable[this.firstDigit, this.owner.code.Length - 2 - this.position];
				this.current = Ean13Encoder.leftDigitPatterns[this.parityIndex, this.digitValue];
				this.state = 2;
				return true;
			}
			this.current = Ean13Encoder.MiddleGuard;
			this.state = 3;
			return true;
		}
		private bool MoveRightHalf()
		{
			// Positions 5 to 0 read code[7] to code[12]. At -1 the end guard follows, and state 5
			// then ends the sequence.
			if (this.position >= 0)
			{
				this.digitValue = this.owner.code[this.owner.code.Length - 1 - this.position] - 48;
				this.current = Ean13Encoder.rightDigitPatterns[this.digitValue];
				this.state = 4;
				return true;
			}
			this.current = Ean13Encoder.EndGuard;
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
