namespace Valrozo.Documents.Xls
{
	/// <summary>The shapes of a sheet follow inserted and deleted rows and columns (the sheet calls these).</summary>
	internal abstract partial class ContainerNode
	{
		/// <summary>
		/// Whether <paramref name="count"/> rows or columns inserted at <paramref name="index"/> (1-based) leave every shape the
		/// insertion moves within the sheet's <paramref name="limit"/> rows or columns.
		/// </summary>
		internal bool a(int index, int count, bool rows, int limit)
		{
			foreach (object item in this.InnerList)
			{
				ChartLayoutCore shape = item as ChartLayoutCore;
				if (shape == null)
				{
					continue;
				}
				int last = rows ? shape.GetToRow() : shape.GetToColumn();
				if (last >= index - 1 && last + count >= limit)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>Rows or columns were inserted, or (<paramref name="removed"/>) deleted: the shapes' anchors follow.</summary>
		internal void a(int index, int count, bool rows, bool removed)
		{
			ShapeCollection shapes = this as ShapeCollection;
			if (shapes != null)
			{
				shapes.UpdateItems(index, count, rows, !removed);
			}
		}
	}
}
