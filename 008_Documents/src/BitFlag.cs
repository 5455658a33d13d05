using System.Diagnostics;

namespace Valrozo.Documents.Spreadsheets.Formats
{
	/// <summary>
	/// An 8-bit field of a binary record, with its bits readable and settable by position. A field read as null (past the end of the data) is absent and takes no bytes.
	/// </summary>
	[DebuggerDisplay("{stored}")]
	internal class BitFlag : StoredValue
	{
		private byte? stored;

		public BitFlag(byte value)
		{
			this.stored = new byte?(value);
			base.SetLength(1UL);
		}

		public BitFlag(byte? value)
		{
			this.stored = value;
			base.SetLength(1UL);
		}

		public BitFlag(bool? value)
			: this(value.HasValue ? new byte?(value.Value ? (byte)1 : (byte)0) : null)
		{
		}

		public BitFlag(ushort? value)
			: this(value.HasValue ? new byte?((byte)value.Value) : null)
		{
		}

		public BitFlag(int? value)
			: this(value.HasValue ? new byte?((byte)value.Value) : null)
		{
		}

		public BitFlag(byte? value, ulong offset, ulong length)
		{
			this.stored = value;
			this.SetOffset(offset);
			base.SetLength(length);
		}

		public BitFlag(RecordReader reader)
		{
			this.SetOffset(reader.GetPosition());
			byte? raw = reader.ReadByte();
			this.SetPresent(raw.HasValue);
			base.SetLength(raw.HasValue ? 1UL : 0UL);
			this.stored = raw;
		}

		/// <summary>The value (the callers also spell it a(), Get()).</summary>
		public byte? Value()
		{
			return this.stored;
		}

		public void Value(byte? value)
		{
			this.stored = value;
		}

		public byte? a()
		{
			return this.stored;
		}

		public void a(byte? value)
		{
			this.stored = value;
		}

		public byte? Get()
		{
			return this.stored;
		}

		public override object GetValue()
		{
			return this.stored;
		}

		public override void Render(RecordStreamWriter writer)
		{
			writer.Write(this);
		}

		public void GetBits(out byte result, int start, int count)
		{
			result = 0;
			for (int i = 0; i < count; i++)
			{
				if ((((ulong)this.stored.Value >> (start + i)) & 1UL) != 0UL)
				{
					result = (byte)(result | (byte)(1U << i));
				}
			}
		}

		public void a(out byte result, int start, int count)
		{
			this.GetBits(out result, start, count);
		}

		public void GetBits(out ushort result, int start, int count)
		{
			result = 0;
			for (int i = 0; i < count; i++)
			{
				if ((((ulong)this.stored.Value >> (start + i)) & 1UL) != 0UL)
				{
					result = (ushort)(result | (ushort)(1U << i));
				}
			}
		}

		public void a(out ushort result, int start, int count)
		{
			this.GetBits(out result, start, count);
		}

		public void GetBits(out uint result, int start, int count)
		{
			result = 0;
			for (int i = 0; i < count; i++)
			{
				if ((((ulong)this.stored.Value >> (start + i)) & 1UL) != 0UL)
				{
					result = (uint)(result | (uint)(1U << i));
				}
			}
		}

		public void a(out uint result, int start, int count)
		{
			this.GetBits(out result, start, count);
		}

		public void SetBits(byte value, int start, int count)
		{
			ulong current = this.stored.HasValue ? (ulong)this.stored.Value : 0UL;
			for (int i = 0; i < count; i++)
			{
				ulong bit = 1UL << (start + i);
				if ((((ulong)(long)value >> i) & 1UL) != 0UL)
				{
					current |= bit;
				}
				else
				{
					current &= ~bit;
				}
			}
			this.stored = new byte?((byte)current);
		}

		public void a(byte value, int start, int count)
		{
			this.SetBits(value, start, count);
		}

		public void SetBits(ushort value, int start, int count)
		{
			ulong current = this.stored.HasValue ? (ulong)this.stored.Value : 0UL;
			for (int i = 0; i < count; i++)
			{
				ulong bit = 1UL << (start + i);
				if ((((ulong)(long)value >> i) & 1UL) != 0UL)
				{
					current |= bit;
				}
				else
				{
					current &= ~bit;
				}
			}
			this.stored = new byte?((byte)current);
		}

		public void a(ushort value, int start, int count)
		{
			this.SetBits(value, start, count);
		}

		public void SetBits(short value, int start, int count)
		{
			ulong current = this.stored.HasValue ? (ulong)this.stored.Value : 0UL;
			for (int i = 0; i < count; i++)
			{
				ulong bit = 1UL << (start + i);
				if ((((ulong)(long)value >> i) & 1UL) != 0UL)
				{
					current |= bit;
				}
				else
				{
					current &= ~bit;
				}
			}
			this.stored = new byte?((byte)current);
		}

		public void a(short value, int start, int count)
		{
			this.SetBits(value, start, count);
		}

		public void SetBits(uint value, int start, int count)
		{
			ulong current = this.stored.HasValue ? (ulong)this.stored.Value : 0UL;
			for (int i = 0; i < count; i++)
			{
				ulong bit = 1UL << (start + i);
				if ((((ulong)(long)value >> i) & 1UL) != 0UL)
				{
					current |= bit;
				}
				else
				{
					current &= ~bit;
				}
			}
			this.stored = new byte?((byte)current);
		}

		public void a(uint value, int start, int count)
		{
			this.SetBits(value, start, count);
		}
	}
}
