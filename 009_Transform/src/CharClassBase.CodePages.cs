using System.Collections.Generic;
using System.Text;

internal partial class CharClassBase
{
	/// <summary>
	/// Code pages whose repertoire the writers check before writing a character as it is.
	/// </summary>
	private static readonly int[] CodePages = new int[]
	{
		874, 932, 936, 949, 950, 1250, 1251, 1252, 1253, 1254, 1255, 1256, 1257, 1258, 20866, 21866,
		20127, 28591, 28592, 28593, 28594, 28595, 28596, 28597, 28598, 28599, 28603, 28605
	};

	/// <summary>
	/// Fills Records with the characters each installed code page can encode, found by decoding
	/// every byte (and every lead and trail byte pair of a double-byte code page). A code page the
	/// runtime lacks gets no record.
	/// </summary>
	static CharClassBase()
	{
		List<CategoryEntry> records = new List<CategoryEntry>();
		foreach (int codePage in CodePages)
		{
			Encoding encoding;
			try
			{
				encoding = Encoding.GetEncoding(codePage, EncoderFallback.ReplacementFallback, new DecoderReplacementFallback("\uffff"));
			}
			catch (System.Exception)
			{
				continue;
			}
			bool[] encodable = new bool[65536];
			CharMapTable map = CharClass.LeadByteTable(codePage);
			byte[] pair = new byte[2];
			char[] chars = new char[4];
			for (int lead = 0; lead < 256; lead++)
			{
				pair[0] = (byte)lead;
				if (!CharClass.IsLeadByte((byte)lead, map))
				{
					Mark(encoding, pair, 1, chars, encodable);
					continue;
				}
				for (int trail = 0x40; trail < 0xff; trail++)
				{
					pair[1] = (byte)trail;
					Mark(encoding, pair, 2, chars, encodable);
				}
			}
			List<RangeSpan> ranges = new List<RangeSpan>();
			int low = -1;
			for (int ch = 0; ch <= 65536; ch++)
			{
				bool inside = ch < 65536 && encodable[ch];
				if (inside && low < 0)
				{
					low = ch;
				}
				else if (!inside && low >= 0)
				{
					ranges.Add(new RangeSpan((ushort)low, (ushort)(ch - 1), 65535, 0));
					low = -1;
				}
			}
			records.Add(new CategoryEntry((ushort)codePage, Kind.First, false, false, 0, 65535, ranges.ToArray()));
		}
		Records = records.ToArray();
		PayloadBytes = new byte[0];
	}

	private static void Mark(Encoding encoding, byte[] bytes, int count, char[] chars, bool[] encodable)
	{
		if (encoding.GetCharCount(bytes, 0, count) != 1)
		{
			return;
		}
		encoding.GetChars(bytes, 0, count, chars, 0);
		if (chars[0] != '\uffff')
		{
			encodable[chars[0]] = true;
		}
	}
}
