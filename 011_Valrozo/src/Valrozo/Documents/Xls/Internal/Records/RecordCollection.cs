/*
 * Holds an ordered list of entries whose positions run on a 0 to 100000 scale, together with a
 * version, a paper-size kind and a bounding rectangle. Parse and SaveTo share one layout: count,
 * version, one kind byte, the four rectangle edges, then 12 bytes per entry. The other methods
 * rewrite positions by mirroring them around the midpoint (p becomes 100000 − p) or by halving and
 * doubling them, and they compare lists entry by entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;

namespace Valrozo.Documents.Xls.Internal.Records
{
	internal class RecordCollection : List<BlockEntry>
	{
		internal const int MaxValue = 100000;

		private Rectangle bounds;

		private PaperSize kind;

		private int version;

		public RecordCollection()
		{
		}

		public RecordCollection(byte[] buffer)
		{
			this.Parse(buffer);
		}

		public RecordCollection Copy()
		{
			RecordCollection copy = new RecordCollection();
			copy.version = this.version;
			copy.kind = this.kind;
			copy.bounds = this.bounds;
			int count = Count;
			for (int i = 0; i < count; i++)
			{
				copy.Add(base[i].Copy());
			}
			return copy;
		}

		/// <summary>
		/// Squeezes positions into the lower half and appends mirrored copies in reverse order;
		/// [20000, 100000] becomes [10000, 50000, 90000], because the last entry gets no twin when
		/// it already sat at 100000.
		/// </summary>
		public void SplitLastItem()
		{
			int count = base.Count;
			if (count == 0)
			{
				return;
			}
			BlockEntry last = base[count - 1];
			int position = last.GetPosition();
			int half = position >> 1;
			last.SetPosition(half);
			if (position != 100000)
			{
				last = last.Copy();
				last.SetPosition(100000 - half);
				base.Add(last);
			}
			for (int i = count - 2; i >= 0; i--)
			{
				BlockEntry entry = base[i];
				int halved = entry.GetPosition() >> 1;
				entry.SetPosition(halved);
				entry = entry.Copy();
				entry.SetPosition(100000 - halved);
				base.Add(entry);
			}
		}

		internal bool IsEquivalentTo(RecordCollection other)
		{
			if (other == null)
			{
				return false;
			}
			bool result = false;
			int count = Count;
			if (other.Count != count)
			{
				return result;
			}
			result = true;
			for (int i = 0; i < count; i++)
			{
				if (!base[i].IsEquivalentTo(other[i]))
				{
					return false;
				}
			}
			return result;
		}

		/// <summary>
		/// Reversing before mirroring keeps an ascending list ascending; [0, 30000] becomes [70000,
		/// 100000].
		/// </summary>
		public void InvertAndReverse()
		{
			int count = base.Count;
			if (count == 0)
			{
				return;
			}
			base.Reverse();
			for (int i = 0; i < count; i++)
			{
				BlockEntry entry = base[i];
				int position = entry.GetPosition();
				entry.SetPosition(100000 - position);
			}
		}

		private void Parse(byte[] buffer)
		{
			if (buffer == null)
			{
				throw new ArgumentNullException(Module.Decode("", 11));
			}
			int offset = 0;
			// The count read here sets how many 12-byte entries follow the 25-byte header.
			int count = BitConverter.ToInt32(buffer, offset);
			offset += 4;
			this.version = BitConverter.ToInt32(buffer, offset);
			offset += 4;
			this.kind = (PaperSize)buffer[offset];
			offset++;
			int left = BitConverter.ToInt32(buffer, offset);
			offset += 4;
			int top = BitConverter.ToInt32(buffer, offset);
			offset += 4;
			int right = BitConverter.ToInt32(buffer, offset);
			offset += 4;
			int bottom = BitConverter.ToInt32(buffer, offset);
			offset += 4;
			// FromLTRB derives the width and height from the stored edges, and SaveTo writes the
			// edges back in the same order.
			this.bounds = Rectangle.FromLTRB(left, top, right, bottom);
			for (int i = 0; i < count; i++)
			{
				BlockEntry item = new BlockEntry(buffer, offset);
				offset += 12;
				base.Add(item);
			}
		}

		public void SaveTo(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(Module.Decode("09,a3q<;,w ", 9));
			}
			// Writes the fields in the same order and widths that Parse reads them.
			byte[] array = BitConverter.GetBytes(base.Count);
			stream.Write(array, 0, array.Length);
			array = BitConverter.GetBytes(this.version);
			stream.Write(array, 0, array.Length);
			stream.WriteByte((byte)this.kind);
			array = BitConverter.GetBytes(this.bounds.Left);
			stream.Write(array, 0, array.Length);
			array = BitConverter.GetBytes(this.bounds.Top);
			stream.Write(array, 0, array.Length);
			array = BitConverter.GetBytes(this.bounds.Right);
			stream.Write(array, 0, array.Length);
			array = BitConverter.GetBytes(this.bounds.Bottom);
			stream.Write(array, 0, array.Length);
			int count = Count;
			for (int i = 0; i < count; i++)
			{
				base[i].SaveTo(stream);
			}
		}

		/// <summary>
		/// Copies entries from the front while their positions are at most 50000, doubling each
		/// onto the full scale, and stops at the first larger one; [10000, 50000, 60000] yields
		/// [20000, 100000].
		/// </summary>
		public RecordCollection SplitSmallItems()
		{
			RecordCollection result = new RecordCollection();
			result.version = this.version;
			result.kind = this.kind;
			result.bounds = this.bounds;
			int count = Count;
			for (int i = 0; i < count; i++)
			{
				BlockEntry entry = base[i];
				if (entry.GetPosition() > 50000)
				{
					return result;
				}
				entry = entry.Copy();
				entry.SetPosition(entry.GetPosition() << 1);
				result.Add(entry);
			}
			return result;
		}

		[SpecialName]
		public int GetVersion()
		{
			return this.version;
		}

		[SpecialName]
		public void SetVersion(int value)
		{
			this.version = value;
		}

		[SpecialName]
		public Rectangle GetBounds()
		{
			return this.bounds;
		}

		[SpecialName]
		public void SetBounds(Rectangle value)
		{
			this.bounds = value;
		}

		[SpecialName]
		public PaperSize GetKind()
		{
			return this.kind;
		}

		[SpecialName]
		public void SetKind(PaperSize value)
		{
			this.kind = value;
		}

		[SpecialName]
		public bool IsOrdered()
		{
			int count = Count;
			if (count <= 2)
			{
				return false;
			}
			int low = 0;
			int high = count - 1;
			while (low <= high)
			{
				BlockEntry first = base[low];
				BlockEntry second = base[high];
				if (first.GetColor() != second.GetColor())
				{
					return false;
				}
				if (first.GetPosition() != 100000 - second.GetPosition())
				{
					return false;
				}
				low++;
				high--;
			}
			return true;
		}
	}
}
