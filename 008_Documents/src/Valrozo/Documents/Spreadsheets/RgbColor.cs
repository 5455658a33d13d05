/*
 * Packs a color into one nullable long: blue in bits 0–7, green in 8–15, red in 16–23, and Alpha
 * read from 24–31.
 */
namespace Valrozo.Documents.Spreadsheets
{
	public class RgbColor
	{
		private long? value;

		public RgbColor ()
		{
			Value = 0;
		}

		/// <summary>
		/// For r=0x12, g=0x34, b=0x56 this builds 0x123456, leaving Alpha at 0.
		/// </summary>
		public RgbColor (byte r, byte g, byte b)
		{
			Value = 0;
			Value |= b;
			Value |= ((long)g) << 8;
			Value |= ((long)r) << 16;
		}

		public byte Red { get { return (byte)((Value >> 16) & 0xFF).Value; } }

		public byte Green { get { return (byte)((Value >> 8) & 0xFF).Value; } }

		public byte Blue { get { return (byte)(this.Value & 0xFF).Value; } }

		public byte Alpha { get { return (byte)((this.Value >> 24) & 0xFF).Value; } }

		public long? Value { set { this.value = value; } get { return this.value; } }
	}
}
