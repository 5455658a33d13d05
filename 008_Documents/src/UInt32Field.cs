using System.Diagnostics;

namespace Valrozo.Documents.Spreadsheets.Formats
{
	/// <summary>
	/// A 32-bit field of a binary record, with its bits readable and settable by position. A field read as null (past the end of the data) is absent and takes no bytes.
	/// </summary>
	[DebuggerDisplay("{stored}")]
	internal class UInt32Field : StoredValue
	{
		private uint? stored;

		public UInt32Field(uint value)
		{
			this.stored = new uint?(value);
			base.SetLength(4UL);
		}

		public UInt32Field(uint? value)
		{
			this.stored = value;
			base.SetLength(4UL);
		}

		public UInt32Field(uint? value, ulong offset, ulong length)
		{
			this.stored = value;
			this.SetOffset(offset);
			base.SetLength(length);
		}

		public UInt32Field(RecordReader reader)
		{
			this.SetOffset(reader.GetPosition());
			uint? raw = reader.ReadUInt32();
			this.SetPresent(raw.HasValue);
			base.SetLength(raw.HasValue ? 4UL : 0UL);
			this.stored = raw;
		}

		/// <summary>The value (the callers also spell it a(), Get()).</summary>
		public uint? Value()
		{
			return this.stored;
		}

		public void Value(uint? value)
		{
			this.stored = value;
		}

		public uint? a()
		{
			return this.stored;
		}

		public void a(uint? value)
		{
			this.stored = value;
		}

		public uint? Get()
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
			this.stored = new uint?((uint)current);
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
			this.stored = new uint?((uint)current);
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
			this.stored = new uint?((uint)current);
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
			this.stored = new uint?((uint)current);
		}

		public void a(uint value, int start, int count)
		{
			this.SetBits(value, start, count);
		}
	}
}
