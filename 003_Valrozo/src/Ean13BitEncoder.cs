using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Turns a digit string into seven-module bar patterns. The start guard, the left digits, the
/// middle guard, the right digits and the end guard are yielded in that order.
/// </summary>
internal class Ean13BitEncoder : IEnumerable<string>
{
	#region Private fields
	private string EAN_code;
	private static string A_HEADER_GUARD = "101";
	private static string MIDDLE_POSITION = "01010";
	private static string G_HEADER_GUARD = "101";
	#endregion

	internal Ean13BitEncoder(string EAN)
	{
		// The code is always 13 characters long after this: the UPC-A digits behind a leading 0.
		// Shorter input is zero-padded to 12 and given a check digit. Longer input is cut to 12
		// behind the 0 with no check digit computed.
		if (EAN.Length < 12)
		{
			this.EAN_code = new string('0', 12 - EAN.Length) + EAN;
			this.EAN_code += ComputeCheckDigit(this.EAN_code);
		}
		else
			this.EAN_code = "0" + EAN.Substring(0, 12);
	}

	protected static string ComputeCheckDigit(string input)
	{
		int summ = 0;
		string returnValue = "";

		// The loop reads input[i + 1], so input must have an even length. Even positions weigh 1
		// and odd positions weigh 3.
		for (int i = 0; i < input.Length; i = i + 2)
		{
			summ += ((short)input[i] - 48) + (((short)input[i + 1] - 48) * 3);
		}

		// For example, a sum of 57 gives 3 and a sum of 60 gives 0. The outer % 10 keeps the
		// result one digit.
		summ = (10 - (summ % 10)) % 10;

		returnValue = summ.ToString();

		return returnValue;
	}

	protected static string[,] DigitPatterns = new string[2, 10] {
					{"0100111","0110011","0011011","0100001","0011101",
					"0111001","0000101","0010001","0001001","0010111"},
					{"0001101","0011001","0010011","0111101","0100011",
					"0110001","0101111","0111011","0110111","0001011"}
			};

	protected static string[] RightDigitPatterns = new string[] { 
					"1110010","1100110","1101100","1000010","1011100",
					"1001110","1010000","1000100","1001000","1110100"};

	protected static int[,] ParityTable = new int[,] {
					{1,1,1,1,1,1},{1,1,0,1,0,0},{1,1,0,0,1,0},
					{1,1,0,0,0,1},{1,0,1,1,0,0},{1,0,0,1,1,0},
					{1,0,0,0,1,1},{1,0,1,0,1,0},{1,0,1,0,0,1},
					{1,0,0,1,0,1}};

	public IEnumerator<string> GetEnumerator()
	{
		yield return A_HEADER_GUARD; 

		// The first digit selects the parity row for the left group. Subtracting 48 assumes
		// characters '0' to '9'.
		int firstDigit = ((short)this.EAN_code[0]) - 48;
		int parityRow = 0;
		int digitValue = 0;
		int bitIndex = this.EAN_code.Length - 2;

		// bitIndex runs from 11 to 6, which reads characters 1 to 6 and parity columns 0 to 5.
		for (; bitIndex > this.EAN_code.Length - 8; bitIndex--)
		{
			digitValue = ((short)this.EAN_code[this.EAN_code.Length - 1 - bitIndex]) - 48;
			parityRow = ParityTable[firstDigit, this.EAN_code.Length - 2 - bitIndex];
			yield return DigitPatterns[parityRow, digitValue];
		}

		yield return MIDDLE_POSITION; 

		// bitIndex then runs from 5 to 0, which reads characters 7 to 12.
		for (; bitIndex >= 0; bitIndex--)
		{
			digitValue = ((short)this.EAN_code[this.EAN_code.Length - 1 - bitIndex]) - 48;
			yield return RightDigitPatterns[digitValue];
		}

		yield return G_HEADER_GUARD; 
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
