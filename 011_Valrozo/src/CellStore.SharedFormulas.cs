using System.Collections;

/// <summary>
/// The shared formulas (SHRFMLA) of a worksheet part being read, by their shared index: each formula cell that
/// refers to one is given its own tokens from it (<see cref="ExcelReferenceParser.CreateCell"/>).
/// </summary>
internal partial class CellStore
{
	private SharedFormulas sharedFormulas;

	internal SharedFormulas Records()
	{
		if (this.sharedFormulas == null)
			this.sharedFormulas = new SharedFormulas();
		return this.sharedFormulas;
	}

	internal sealed class SharedFormulas
	{
		private readonly ArrayList items = new ArrayList();

		internal void Add(RecordBlock2 formula) { this.items.Add(formula); }

		internal ArrayList Items() { return this.items; }
	}
}
