internal partial class RtfTreeBuilder
{
	internal partial struct CellInfo
	{
		/// <summary>
		/// Splits the grid column at position: a new column ending at edge goes in front of it,
		/// and the column keeps the rest of its width.
		/// </summary>
		public void InsertChild(int position, short edge)
		{
			this.EnsureChildren(this.Count + 1);
			System.Array.Copy(this.Children, position, this.Children, position + 1, this.Count - position);
			short start = (position == 0) ? this.Offset : this.Children[position - 1].Index;
			this.Children[position].Reset();
			this.Children[position].Index = edge;
			this.Children[position].Flags = (short)(edge - start);
			this.Children[position].Extent = this.Children[position + 1].Extent;
			this.Children[position + 1].Flags = (short)(this.Children[position + 1].Index - edge);
			this.Count++;
		}
	}
}
