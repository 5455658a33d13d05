/// <summary>
/// Mirrors a 16-bit value's bit order by reversing each nibble through a lookup table and moving it
/// to the opposite nibble position.
/// </summary>
internal class BitReverser
{
	internal static readonly int[] codeLengthOrder = new int[] {16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15};
	private static readonly byte[] nibbleReverse = new byte[] {0, 8, 4, 12, 2, 10, 6, 14, 1, 9, 5, 13, 3, 11, 7, 15};

	internal static short ReverseBits(int value)
	{
		return (short)(nibbleReverse[value & 15] << 12
			| nibbleReverse[value >> 4 & 15] << 8
			| nibbleReverse[value >> 8 & 15] << 4
			| nibbleReverse[value >> 12]);
	}
}
