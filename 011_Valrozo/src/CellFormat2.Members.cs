/// <summary>The members of <see cref="CellFormat2"/> whose piece is lost: the begin and end of a change of the rule.</summary>
internal partial class CellFormat2
{
	void ICellProperties.BorderLine(BorderStyle value)
	{
		this.Outline(value);
	}

	/// <summary>Begins a change of the rule; the rule's fields change in its record at once.</summary>
	private void Suspend()
	{
	}

	/// <summary>Ends a change: the rule's colours go into its record as palette indexes.</summary>
	private void Validate()
	{
		this.WriteColors();
	}
}
