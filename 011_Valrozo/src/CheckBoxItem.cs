/// <summary>
/// A check box form control: its text (the shape's text), its state (<see cref="l"/>: 0 unchecked,
/// 1 checked, 2 mixed) and the cell it is linked to (<see cref="n"/>, a reference).
/// </summary>
internal class CheckBoxItem : PropertyStore
{
	private const int HostControl = 201;

	private NumericKind state;
	private string link;

	public CheckBoxItem(OwnerContext owner, object parent)
		: base(owner, parent)
	{
		this.a(CommandId2.h);
	}

	public CheckBoxItem(OwnerContext owner, object parent, FrameElement frame, ControlSite site)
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

	internal NumericKind l()
	{
		return this.state;
	}

	internal void SetKind(NumericKind value)
	{
		this.state = value;
	}

	/// <summary>The linked cell.</summary>
	internal string n()
	{
		return this.link;
	}

	internal void SetText(string value)
	{
		this.link = value;
	}

	/// <summary>The text of the check box.</summary>
	internal IWorksheetPart o()
	{
		return this.Storage();
	}
}
