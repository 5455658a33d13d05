/*
 * Groups rectangles under one CellFormat3 value, so RegionCollection can keep a single region per
 * format. Rectangles come in through the constructor, through Merge from another region, or
 * through the list and array helpers, all passed on to the RectangleRegion base.
 */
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
			// Rectangles with a negative top or left are rejected before they are merged.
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

		/// <summary>Takes the cells out of the region.</summary>
		internal void a(Rectangle[] cells)
		{
			this.AddRectangleArray(cells);
		}

		/// <summary>Adds the cells (rectangles) to the region.</summary>
		internal void c(System.Collections.IList cells)
		{
			this.AddRectangleList(cells);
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

		/// <summary>
		/// This returns the same format object, not a copy.
		/// </summary>
		CellFormat3 IDataHolder.Clone()
		{
			return this.Key;
		}

		/// <summary>
		/// RegionCollection indexes a region by its key when the region is added, so replacing the
		/// format later does not move the region to another key.
		/// </summary>
		public CellFormat3 Data
		{
			set
			{
				format = value;
			}
		}
	}
}
