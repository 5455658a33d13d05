namespace Valrozo.Documents.Xls
{
	/// <summary>The shapes of a sheet follow inserted and deleted rows and columns (the sheet calls these).</summary>
	internal abstract partial class ContainerNode
	{
		/// <summary>Whether the shapes allow <paramref name="count"/> rows or columns at <paramref name="index"/> within <paramref name="limit"/>.</summary>
		internal bool a(int index, int count, bool rows, int limit)
		{
			ShapeCollection shapes = this as ShapeCollection;
			return shapes == null || shapes.HitTest(index, count, rows, limit);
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
