using System;
using System.IO;

namespace Valrozo.Documents.Xls.Internal.Records
{
	/// <summary>
	/// A stop of a gradient (<see cref="RecordCollection"/>): its colour, its position and opacity in thousandths of a
	/// percent (0 to 100000), and the tint and shade applied to the colour (-1 for none). Twelve bytes stand for it
	/// in a stored gradient: the colour's ARGB value, the position and the opacity.
	/// </summary>
	internal partial class BlockEntry
	{
		private ColorValue color;
		private int position;
		private int alpha;
		private int tint = -1;
		private int shade = -1;

		public BlockEntry(ColorValue color, int position, int alpha)
			: this(color, position, alpha, -1, -1)
		{
		}

		public BlockEntry(ColorValue color, int position, int alpha, int tint, int shade)
		{
			this.color = color;
			this.position = position;
			this.alpha = alpha;
			this.tint = tint;
			this.shade = shade;
		}

		public BlockEntry(byte[] buffer, int offset)
		{
			this.color = new ColorValue(System.Drawing.Color.FromArgb(BitConverter.ToInt32(buffer, offset)));
			this.position = BitConverter.ToInt32(buffer, offset + 4);
			this.alpha = BitConverter.ToInt32(buffer, offset + 8);
		}

		public BlockEntry Copy()
		{
			BlockEntry copy = (BlockEntry)this.MemberwiseClone();
			copy.color = this.color == null ? null : this.color.Duplicate();
			return copy;
		}

		public void SaveTo(Stream stream)
		{
			byte[] bytes = BitConverter.GetBytes(this.color == null ? 0 : this.color.Argb);
			stream.Write(bytes, 0, bytes.Length);
			bytes = BitConverter.GetBytes(this.position);
			stream.Write(bytes, 0, bytes.Length);
			bytes = BitConverter.GetBytes(this.alpha);
			stream.Write(bytes, 0, bytes.Length);
		}

		internal bool IsEquivalentTo(BlockEntry other)
		{
			return other != null && this.color == other.color && this.position == other.position && this.alpha == other.alpha
				&& this.tint == other.tint && this.shade == other.shade;
		}

		public int GetPosition()
		{
			return this.position;
		}

		public void SetPosition(int value)
		{
			this.position = value;
		}

		public ColorValue GetColor()
		{
			return this.color;
		}

		internal ColorValue e()
		{
			return this.color;
		}
	}
}
