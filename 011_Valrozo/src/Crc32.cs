/// <summary>
/// The CRC-32 of zip entries (ISO 3309, polynomial 0xEDB88320, reflected).
/// </summary>
internal static class Crc32
{
	private static readonly uint[] table = CreateTable();

	private static uint[] CreateTable()
	{
		uint[] values = new uint[256];
		for (uint n = 0; n < 256; n++)
		{
			uint c = n;
			for (int k = 0; k < 8; k++)
			{
				c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
			}
			values[n] = c;
		}
		return values;
	}

	/// <summary>
	/// Continues the CRC of earlier data (0 to start) over count bytes.
	/// </summary>
	internal static uint Compute(byte[] data, int offset, int count, uint crc)
	{
		uint c = ~crc;
		for (int i = 0; i < count; i++)
		{
			c = table[(c ^ data[offset + i]) & 0xFF] ^ (c >> 8);
		}
		return ~c;
	}

	internal static uint a(byte[] data, int offset, int count, uint crc)
	{
		return Compute(data, offset, count, crc);
	}
}
