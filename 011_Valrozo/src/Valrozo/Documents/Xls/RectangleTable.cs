/*
 * Holds a binary record made of a 2-byte entry count followed by one 8-byte entry per rectangle,
 * each entry being four UInt16 values in the order top, bottom, left, right. ReadFields reads the
 * count, checks it against dataSize through Validate, then builds RectangleEntry objects.
 * WriteFields writes them back in the same layout and sets dataSize from GetSize. The entries
 * array and count are kept in step by CopyEntries and SetEntries.
 */
using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Documents.Xls
{
	internal class RectangleTable : RecordBase2
	{
		private const int HeaderSize = 2;
		internal const int Signature = 1027;
		private const int EntrySize = 8;
		private RectangleTable.RectangleEntry[] entries;
		[FieldLayout(0, 2)]
		private ushort count;

		public RectangleTable()
		{
			this.z(229);
		}

		public RectangleTable(int value) : base(value)
		{
			this.z(229);
		}

		public RectangleTable(Stream stream, out int bytesRead) : base(stream, out bytesRead)
		{
			this.z(229);
		}

		internal override int GetSize(SerializationContext context)
		{
			// For example, three entries give 2 + 24 = 26 bytes.
			return 2 + entries.Length * 8;
		}

		public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
		{
			accessor.WriteUInt16(offset, count);
			dataSize = this.GetSize(context);
			offset += 2;
			for (int i = 0; i < count; ++i)
			{
				// Coordinates are stored as int but written as UInt16, so values outside 0 to
				// 65535 are truncated.
				accessor.WriteUInt16(offset, (ushort)entries[i].Top);
				accessor.WriteUInt16(offset + 2, (ushort)entries[i].Bottom);
				accessor.WriteUInt16(offset + 4, (ushort)entries[i].Left);
				accessor.WriteUInt16(offset + 6, (ushort)entries[i].Right);
				offset += 8;
			}
		}

		private void Validate()
		{
			// The record must be exactly the header plus count entries; for example, a count of 3
			// needs dataSize 26.
			if ((dataSize - 2) % 8 != 0 || dataSize != (int)count * 8 + 2)
				throw new DataException(Module.Decode("X", 4));
		}

		public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
		{
			count = accessor.ReadUInt16(offset);
			offset += 2;
			entries = new RectangleTable.RectangleEntry[(int)count];
			this.Validate();
			for (int i = 0; i < count; ++i)
			{
				entries[i] = new RectangleTable.RectangleEntry((int)accessor.ReadUInt16(offset), (int)accessor.ReadUInt16(offset + 2), (int)accessor.ReadUInt16(offset + 4), (int)accessor.ReadUInt16(offset + 6));
				offset += 8;
			}
		}

		public void CopyEntries(int sourceIndex, int length, RectangleTable.RectangleEntry[] source)
		{
			if (source == null)
				throw new ArgumentNullException(Module.Decode("X", 8));
			int sourceLength = source.Length;
			if (sourceIndex < 0)
				throw new ArgumentOutOfRangeException(Module.Decode("X", 8));
			if (length < 0)
				throw new ArgumentOutOfRangeException(Module.Decode("X", 8));
			if (sourceIndex + length > sourceLength)
				throw new ArgumentOutOfRangeException(Module.Decode("X", 8));
			// The existing array is reused when its length already matches, otherwise it is
			// replaced; the entries are copied from source rather than shared.
			if ((int)count != length)
				entries = new RectangleTable.RectangleEntry[length];
			Array.Copy(source, sourceIndex, entries, 0, length);
			count = (ushort)length;
		}

		internal override int GetFixedSize()
		{
			return 2;
		}

		public ushort GetEntryCount()
		{
			return count;
		}

		public RectangleTable.RectangleEntry[] GetEntries()
		{
			return entries;
		}

		/// <summary>
		/// The caller's array is kept by reference, and a length above 65535 is truncated in count.
		/// </summary>
		public void SetEntries(RectangleTable.RectangleEntry[] value)
		{
			entries = value;
			count = (ushort)entries.Length;
		}

		public class RectangleEntry : ICloneable
		{
			private int left;
			private int right;
			private int top;
			private int bottom;

			private RectangleEntry()
			{
			}

			public RectangleEntry(RectangleTable.RectangleEntry other)
				: this(other.Top, other.Bottom, other.Left, other.Right)
			{
			}

			public RectangleEntry(int top, int bottom, int left, int right)
			{
				this.top = top;
				this.bottom = bottom;
				this.left = left;
				this.right = right;
			}

			public object Clone()
			{
				return MemberwiseClone();
			}

			public override bool Equals(object obj)
			{
				if (obj == null)
					return false;
				RectangleTable.RectangleEntry other = obj as RectangleTable.RectangleEntry;
				// A non-null object of another type throws instead of returning false.
				if (other == null)
					throw new ArgumentException(Module.Decode("X", 16));
				if (top != other.top || bottom != other.bottom || left != other.left)
					return false;
				if (right == other.right)
					return true;
				return false;
			}

			public override int GetHashCode()
			{
				// The four hash codes are ORed together, so entries with the same coordinates in
				// different fields can hash the same.
				return left.GetHashCode() | right.GetHashCode() | bottom.GetHashCode() | top.GetHashCode();
			}

			internal Rectangle ToRectangle()
			{
				return Rectangle.FromLTRB(left, top, right, bottom);
			}

			/// <summary>
			/// rows shifts top and bottom, and columns shifts left and right.
			/// </summary>
			public void Offset(int rows, int columns)
			{
				bottom += rows;
				top += rows;
				left += columns;
				right += columns;
			}

			public int Area
			{
				get
				{
					// Bounds are inclusive; for example, top 2, bottom 4, left 1, right 1 gives 3
					// × 1 = 3 cells.
					return (bottom - top + 1) * (right - left + 1);
				}
			}

			public int Left
			{
				get
				{
					return left;
				}
			}

			public int Right
			{
				get
				{
					return right;
				}
			}

			public void SetRight(int value)
			{
				right = value;
			}

			public int Top
			{
				get
				{
					return top;
				}
			}

			public int Bottom
			{
				get
				{
					return bottom;
				}
			}

			public void SetBottom(int value)
			{
				bottom = value;
			}
		}
	}
}
