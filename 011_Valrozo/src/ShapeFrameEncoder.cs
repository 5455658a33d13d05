using Valrozo.Documents.Xls;

/// <summary>
/// The drawing of each sheet that the workbook's picture store (<see cref="ImageEncoder"/>) numbers
/// and writes: the sheet's shapes.
/// </summary>
internal class ShapeFrameEncoder : FrameEncoder
{
	public ContainerNode Create(SheetBase sheet)
	{
		return sheet.GetShapes();
	}

	public object Clone()
	{
		return this.MemberwiseClone();
	}
}
