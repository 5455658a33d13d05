/// <summary>
/// Packs 16 two-bit slots, numbered 1 to 16, into one uint. Slot n uses bits (n-1)*2 and (n-1)*2+1:
/// the high bit marks the slot as set and the low bit holds its boolean. ClearSlot and Reset make
/// slots unset, and the combining methods let one side's set slots override the other's.
/// </summary>
internal struct PairBitSet
{
	internal PairBitSet(uint value)
	{
		this.bits = value;
	}

	internal int ToInt()
	{
		return (int)this.bits;
	}

	internal void SetValue(int value)
	{
		this.bits = (uint)value;
	}

	public static bool IsValidSlot(Opcode slot)
	{
		return (ushort)slot >= 1 && (ushort)slot <= 16;
	}

	public void SetSlot(Opcode slot, bool value)
	{
		// For SetSlot(3, false) the shift is 4; the low bit is cleared and the high bit set, so
		// the slot reads as false rather than unset.
		int num = ((int)slot - 1) * 2;
		if (value)
		{
			this.bits |= 3U << num;
			return;
		}
		this.bits &= ~(1U << num);
		this.bits |= 2U << num;
	}

	public void ClearSlot(Opcode slot)
	{
		this.bits &= ~(3U << ((int)slot - 1) * 2);
	}

	public void Reset()
	{
		this.bits = 0U;
	}

	public bool HasHighBit(Opcode slot)
	{
		return (this.bits & (2U << ((int)slot - 1) * 2)) != 0U;
	}

	public bool HasAny()
	{
		return this.bits != 0U;
	}

	public bool HasLowBit(Opcode slot)
	{
		return (this.bits & (1U << ((int)slot - 1) * 2)) != 0U;
	}

	/// <summary>
	/// A slot without its high bit is reported as Operand.Unset, whatever its low bit holds.
	/// </summary>
	public Operand GetSlot(Opcode slot)
	{
		int num = ((int)slot - 1) * 2;
		if ((this.bits & (2U << num)) != 0U)
		{
			return new Operand((this.bits & (1U << num)) != 0U);
		}
		return Operand.Unset;
	}

	public void SetSlotValue(Opcode slot, Operand value)
	{
		if (value.IsBool())
		{
			this.SetSlot(slot, value.GetBool());
		}
	}

	public bool IsSubsetOf(PairBitSet other)
	{
		// Only high bits are compared. The result is true when every slot set here is also set in
		// other, whatever the values.
		return (this.bits & 2863311530U & ~(other.bits & 2863311530U)) == 0U;
	}

	public void UnionWith(PairBitSet other)
	{
		// Slots set in other overwrite this one's. MergeFrom reverses that priority, and Combine
		// does UnionWith on a copy.
		this.bits = (this.bits & ~((other.bits & 2863311530U) >> 1)) | other.bits;
	}

	public void MergeFrom(PairBitSet other)
	{
		this.bits = (other.bits & ~((this.bits & 2863311530U) >> 1)) | this.bits;
	}

	public static PairBitSet Combine(PairBitSet first, PairBitSet second)
	{
		return new PairBitSet((first.bits & ~((second.bits & 2863311530U) >> 1)) | second.bits);
	}

	private const uint HighMask = 2863311530U;

	private const uint LowBit = 1U;

	private const uint HighBit = 2U;

	internal uint bits;

	public static readonly PairBitSet Empty = new PairBitSet(0U);

	internal static readonly PairBitSet Full = new PairBitSet(1431655765U);
}
