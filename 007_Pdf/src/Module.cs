internal class Module {
	internal static string DecodeString(string input, int seed) {
		char[] output = input.ToCharArray();
		int k = 0x5FEBA57A + seed;
		for (int i = 0; i < output.Length; i++) {
			int x = i;
			char[] array = output;
			int position = x;
			char ch = output[x];
			// k advances twice per character, one key per byte; the byte cast means only k's low
			// eight bits matter.
			byte low = (byte)((int)(ch & 0xFF) ^ k++);
			byte high = (byte)((int)(ch >> 8) ^ k++);
			byte b = high;
			// The two bytes trade places after the XOR; without the swap every character comes out
			// byte-reversed.
			high = low;
			low = b;
			array[position] = (char)((high << 8) | low);
		}
		return string.Intern(new string(output));
	}
}
