using System;
using System.Collections;
using System.Drawing;

namespace Valrozo.Documents.Xls
{
	internal class Region2 : RectangleRegion, IDataHolder
	{
		private CellFormat3 format;

		public Region2(CellFormat3 format)
			: base(new ArrayList())
		{
			this.format = format;
		}

		public Region2(Rectangle rectangle, CellFormat3 format)
			: this(format)
		{
			if (rectangle.Top < 0)
				throw new ArgumentException(Module.Decode("X", 13));
			if (rectangle.Left < 0)
				throw new ArgumentException(Module.Decode("X", 13));
			this.MergeRectangle(rectangle);
		}

		public void Merge(Region2 other)
		{
			if (other == null)
				return;
			this.AddRectangles(other.GetRectangles());
		}

		public new Region2 Clone()
		{
			return base.Clone() as Region2;
		}

		public CellFormat3 Key
		{
			get
			{
				return format;
			}
		}

		CellFormat3 IDataHolder.Clone()
		{
			return this.Key;
		}

		public CellFormat3 Data
		{
			set
			{
				format = value;
			}
		}
	}
}
