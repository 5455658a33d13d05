/// <summary>
/// Builds a 256-entry lookup table, then uses it to fold bytes into a 32-bit running value, so
/// BuildTable must run before either Update. For each byte, the value's top byte is XORed with the
/// input byte to pick an entry, the value shifts left eight bits, and that entry is XORed in.
/// </summary>
class Crc32Table
{
	private uint[] table;
	public void BuildTable()
	{
		uint[] array = new uint[256];
		uint num4 = 0u;
		uint num3 = 2147483648u;
		for (uint num = 0u; num <= 255u; num++)
		{
			num4 = num;
			num4 <<= 24;
			for (int i = 0; i <= 7; i++)
			{
				if ((num4 & num3) == num3)
				{
					num4 <<= 1;
					num4 ^= 175u;
				}
				else
				{
					num4 <<= 1;
				}
			}
			array[(int)num] = (num4 & 65535u);
		}
		this.table = array;
	}
	public uint Update(uint A_0, byte[] A_1)
	{
		for (uint num = 0u; num < A_1.Length; num += 1u)
		{
			uint num2 = A_0;
			num2 >>= 24;
			num2 ^= A_1[(int)num];
			A_0 <<= 8;
			A_0 ^= this.table[(int)num2];
		}
		return A_0;
	}
	public uint Update(uint A_0, byte[] A_1, int A_2, int A_3)
	{
		for (int i = A_2; i < A_3 + A_2; i++)
		{
			uint num = A_0;
			num >>= 24;
			num ^= A_1[i];
			A_0 <<= 8;
			A_0 ^= this.table[(int)num];
		}
		return A_0;
	}
}
