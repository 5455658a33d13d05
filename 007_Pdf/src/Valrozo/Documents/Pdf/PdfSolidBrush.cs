/*
 * Solid-color brush backed by an ImmutableColorBrush built from an RgbColor; Color reads and
 * writes that inner brush, and Clone is shallow, so a clone shares it with the original.
 */
using System.Drawing;
namespace Valrozo.Documents.Pdf
{
	public sealed class PdfSolidBrush : PdfBrush
	{
		private ImmutableColorBrush brush;
		internal override Brush2 GetImpl()
		{
			return this.brush;
		}
		public PdfSolidBrush(Color color)
		{
			this.brush = new ImmutableColorBrush(new RgbColor(color));
		}
		/// <summary>
		/// The immutable flag is passed on to the inner brush; the one-argument constructor does
		/// not pass one.
		/// </summary>
		public PdfSolidBrush(Color color, bool immutable)
		{
			this.brush = new ImmutableColorBrush(new RgbColor(color), immutable);
		}
		public override PdfBrush Clone()
		{
			return this.MemberwiseClone() as PdfSolidBrush;
		}
		public Color Color
		{
			get
			{
				return this.brush.GetColor().ToColor();
			}
			set
			{
				this.brush.SetColor(new RgbColor(value));
			}
		}
	}
}
