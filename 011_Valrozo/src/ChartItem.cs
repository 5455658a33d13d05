/// <summary>
/// A drop-down (combo box) form control: the cell it writes the chosen item to (<see cref="l"/>), the
/// cells of its items (<see cref="n"/>), the chosen item (<see cref="e()"/>, 1-based, 0 for none) and
/// the number of lines it drops down (<see cref="q()"/>).
/// </summary>
internal class ChartItem : ChartLayoutCore
{
	private const int HostControl = 201;
	private const int DefaultLines = 8;

	private CellRange valueRange;
	private CellRange categoryRange;
	private int selected;
	private int lines = DefaultLines;

	public ChartItem(OwnerContext owner, object parent)
		: base(owner, parent)
	{
		this.a(CommandId2.h);
	}

	public ChartItem(OwnerContext owner, object parent, FrameElement frame, ControlSite site)
		: base(owner, parent, frame, site)
	{
		this.a(CommandId2.h);
	}

	internal override void InitializeAppearance()
	{
		this.shapeRecord = (BitFlagRecord)Valrozo.Documents.Xls.ElementFactory.a(CommandId.z);
		((Record)this.shapeRecord).i(2);
		((Record)this.shapeRecord).j(HostControl);
		this.shapeRecord.SetPersistent(true);
		this.shapeRecord.SetDefault(true);
	}

	internal CellRange l()
	{
		return this.valueRange;
	}

	internal void SetValueRange(CellRange value)
	{
		this.valueRange = value;
	}

	internal CellRange n()
	{
		return this.categoryRange;
	}

	internal void SetCategoryRange(CellRange value)
	{
		this.categoryRange = value;
	}

	internal int e()
	{
		return this.selected;
	}

	internal new void SetIndex(int value)
	{
		this.selected = value;
	}

	internal int q()
	{
		return this.lines;
	}

	internal void SetBlockSize(int value)
	{
		this.lines = value;
	}
}
