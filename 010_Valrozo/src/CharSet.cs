/// <summary>
/// A bit set of Opcode values. Each code's ushort value selects bit (code &amp; 31) of word (code
/// &gt;&gt; 5), using the BitMasks table. Every constructor allocates a single 32-bit word, so only
/// codes 0 to 31 index inside it. The fill constructors set every bit. The range constructor adds
/// each range's Code(). The static constructor builds BitMasks before it creates All and None.
/// Copies of the struct share the same array, so Add on one copy is visible through the others.
/// </summary>
internal struct CharSet
{
	private uint[] bits;

	internal static uint[] BitMasks;

	public static readonly CharSet All;

	public static readonly CharSet None;

	public CharSet(Opcode[] codes)
	{
		bits = new uint[1];
		for (int i = 0; i < codes.Length; i++)
		{
			Add(codes[i]);
		}
	}

	internal CharSet(bool fill, CharRange[] ranges)
	{
		bits = new uint[1];
		if (fill)
		{
			for (int i = 0; i < bits.Length; i++)
			{
				bits[i] = uint.MaxValue;
			}
		}
		else
		{
			if (ranges == null)
			{
				return;
			}
			foreach (CharRange range in ranges)
			{
				Add(range.Code());
			}
		}
	}

	internal CharSet(bool fill)
	{
		bits = new uint[1];
		if (!fill)
		{
			return;
		}
		for (int i = 0; i < bits.Length; i++)
		{
			bits[i] = uint.MaxValue;
		}
	}

	public bool NotContains(Opcode code)
	{
		return (bits[(ushort)code >> 5] & BitMasks[(ushort)code & 0x1F]) == 0;
	}

	public bool Contains(Opcode code)
	{
		return (bits[(ushort)code >> 5] & BitMasks[(ushort)code & 0x1F]) != 0;
	}

	internal void Add(Opcode code)
	{
		bits[(ushort)code >> 5] |= BitMasks[(ushort)code & 0x1F];
	}

	static CharSet()
	{
		BitMasks = new uint[32]
		{
			1u, 2u, 4u, 8u, 16u, 32u, 64u, 128u, 256u, 512u,
			1024u, 2048u, 4096u, 8192u, 16384u, 32768u, 65536u, 131072u, 262144u, 524288u,
			1048576u, 2097152u, 4194304u, 8388608u, 16777216u, 33554432u, 67108864u, 134217728u, 268435456u, 536870912u,
			1073741824u, 2147483648u
		};
		All = new CharSet(fill: true);
		None = new CharSet(fill: false);
	}
}
