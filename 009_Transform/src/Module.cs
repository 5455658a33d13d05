/// <summary>
/// Decodes a string by XOR-ing each character's two bytes with a rising key and swapping them, then
/// returns the interned result.
/// </summary>
internal class Module
{
	internal static string DecodeString(string encoded, int seed)
	{
		char[] chars = encoded.ToCharArray();
		int key = 1781651110 + seed;
		for (int i = 0; i < chars.Length; i++)
		{
			int index = i;
			char[] target = chars;
			int targetIndex = index;
			short value = (short)chars[index];
			// The key grows by two per character, so each character's decoding depends on its
			// position and the seed.
			byte low = (byte)((value & 255) ^ key++);
			byte high = (byte)((value >> 8) ^ key++);
			byte swap = high;
			high = low;
			low = swap;
			target[targetIndex] = (char)((int)high << 8 | (int)low);
		}
		// Interning makes equal decoded strings share one instance.
		return string.Intern(new string(chars));
	}
}
