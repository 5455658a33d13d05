internal partial class FatTable
{
	/// <summary>
	/// Releases the specified number of XBAT sectors, the last ones first.
	/// </summary>
	private void RemoveDifatSectors(int count, SectorChain chain)
	{
		for (int i = 0; i < count && this.myXBAT.Count > 0; i++)
		{
			int last = this.myXBAT.Count - 1;
			chain.Free(this.myXBAT[last]);
			this.myXBAT.RemoveAt(last);
		}
	}
}
