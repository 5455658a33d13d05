/*
 * Wraps one optional 16-bit value that record classes read from and write to the stream, and
 * tracks its offset, its length and whether it was present. Records with packed flag words read
 * one BitField and slice it with GetBits into flags and reserved bits. On output they start from a
 * zero BitField and rebuild the word with SetBits, so reading and writing use the same bit
 * positions.
 */
using System.Diagnostics;

namespace Valrozo.Documents.Spreadsheets.Formats
{
	[DebuggerDisplay("{Value}")]
	internal class BitField : BitFieldBase
	{
		/// <summary>
		/// The numeric constructors keep only the low 16 bits: 70000 becomes 4464, and -1 becomes
		/// 65535.
		/// </summary>
		public BitField(long value)
		{
			this.Value = new ushort?((ushort)value);
			base.SetLength(2UL);
		}

		public BitField(ushort value)
		{
			this.Value = new ushort?(value);
			base.SetLength(2UL);
		}

		public BitField(int value)
		{
			this.Value = new ushort?((ushort)value);
			base.SetLength(2UL);
		}

		public BitField(ushort? value)
		{
			this.Value = value;
			base.SetLength(2UL);
		}

		public BitField(RecordReader reader)
		{
			// A null result from ReadUInt16 marks the field absent, with length 0 and a null
			// Value; the int? copy serves only as that null test.
			this.SetOffset(reader.GetPosition());
			ushort? raw = reader.ReadUInt16();
			ushort? copy = raw;
			int? widened = (copy != null) ? new int?((int)copy.GetValueOrDefault()) : null;
			if (widened != null)
			{
				this.SetPresent(true);
				base.SetLength(2UL);
				this.Value = new ushort?(raw.Value);
				return;
			}
			this.SetPresent(false);
			base.SetLength(0UL);
			this.Value = default(ushort?);
		}

		public BitField(ushort? value, ulong offset, ulong length)
		{
			this.Value = value;
			this.SetOffset(offset);
			base.SetLength(length);
		}

		public BitField(ulong value, ulong offset, ulong length)
		{
			this.Value = new ushort?((ushort)value);
			this.SetOffset(offset);
			base.SetLength(length);
		}

		public static void Validate(ulong size)
		{
			BitField.Validate(size, true);
		}

		/// <summary>
		/// Any size of 2 or more passes, and smaller sizes throw; strict selects
		/// ArgumentSizeException, otherwise InvalidSizeException is thrown.
		/// </summary>
		public static void Validate(ulong size, bool strict)
		{
			if (size >= 2UL)
			{
				return;
			}
			if (strict)
			{
				throw new ArgumentSizeException();
			}
			throw new InvalidSizeException();
		}

		public new ushort? GetValue()
		{
			return this.Value;
		}

		public override void Render(RecordStreamWriter writer)
		{
			writer.Write(this);
		}

		/// <summary>
		/// Copies count bits, starting at bit start, into the low bits of result; for Value 6
		/// (binary 110), start 1 and count 2 give 3. A null Value throws InvalidOperationException,
		/// and bit positions 16 to 31 read as 0.
		/// </summary>
		public void GetBits(out uint result, int start, int count)
		{
			result = 0U;
			int i = 0;
			while (i < count)
			{
				if ((int)(this.Value.Value & (ushort)(1 << start + i)) > 0)
				{
					result |= 1U << i;
				}
				i++;
			}
		}

		public void GetBits(out ushort result, int start, int count)
		{
			result = 0;
			int i = 0;
			while (i < count)
			{
				if ((int)(this.Value.Value & (ushort)(1 << start + i)) > 0)
				{
					result = (ushort)((int)result | (1 << i));
				}
				i++;
			}
		}

		public void GetBits(out byte result, int start, int count)
		{
			result = 0;
			int i = 0;
			while (i < count)
			{
				if ((int)(this.Value.Value & (ushort)(1 << start + i)) > 0)
				{
					result = (byte)((int)result | (1 << i));
				}
				i++;
			}
		}

		/// <summary>
		/// Writes the low count bits of value into Value from bit start upward, setting or clearing
		/// each one, so bits outside that range keep their state; with Value 0, SetBits(5, 2, 3)
		/// gives 20. Value must be non-null.
		/// </summary>
		public void SetBits(uint value, int start, int count)
		{
			int sourceMask = 1;
			ushort targetMask = (ushort)(1 << start);
			int i = 0;
			while (i < count)
			{
				if ((value & (long)sourceMask) > 0L)
				{
					this.Value = new ushort?((ushort)((int)this.Value.Value | (int)targetMask));
				}
				else
				{
					this.Value = new ushort?((ushort)((int)this.Value.Value & ~(int)targetMask));
				}
				sourceMask <<= 1;
				// Once the ushort mask shifts past bit 15 it becomes 0, and the remaining steps
				// leave Value unchanged.
				targetMask <<= 1;
				i++;
			}
		}

		public void SetBits(short value, int start, int count)
		{
			int sourceMask = 1;
			ushort targetMask = (ushort)(1 << start);
			int i = 0;
			while (i < count)
			{
				if (((int)value & sourceMask) > 0)
				{
					this.Value = new ushort?((ushort)((int)this.Value.Value | (int)targetMask));
				}
				else
				{
					this.Value = new ushort?((ushort)((int)this.Value.Value & ~(int)targetMask));
				}
				sourceMask <<= 1;
				targetMask <<= 1;
				i++;
			}
		}

		public void SetBits(byte value, int start, int count)
		{
			int sourceMask = 1;
			ushort targetMask = (ushort)(1 << start);
			int i = 0;
			while (i < count)
			{
				if (((int)value & sourceMask) > 0)
				{
					this.Value = new ushort?((ushort)((int)this.Value.Value | (int)targetMask));
				}
				else
				{
					this.Value = new ushort?((ushort)((int)this.Value.Value & ~(int)targetMask));
				}
				sourceMask <<= 1;
				targetMask <<= 1;
				i++;
			}
		}

		public ushort? Value
		{
			get
			{
				return this.stored;
			}
			set
			{
				this.stored = value;
			}
		}

		private ushort? stored;
	}
}
