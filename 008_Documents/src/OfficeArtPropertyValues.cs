namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// The 32-bit value of a blip property (OfficeArtFOPTE.op with fBid set): the 1-based index of
/// the picture in the drawing group's picture store.
/// </summary>
internal class BlipReference : Int32Value
{
	public BlipReference(RecordReader reader) : base(reader)
	{
	}

	public void ap(RecordStreamWriter writer)
	{
		this.Render(writer);
	}
}

/// <summary>
/// The 32-bit value of a complex property (OfficeArtFOPTE.op with fComplex set): the size in
/// bytes of the property's data, which follows the property table.
/// </summary>
internal class ComplexPropertyData : Int32Value
{
	public ComplexPropertyData(RecordReader reader) : base(reader)
	{
	}

	public void ap(RecordStreamWriter writer)
	{
		this.Render(writer);
	}
}
}
