/// <summary>The workbook members the XML readers call.</summary>
internal partial class Document2
{
	/// <summary>The number of columns of a sheet in the workbook's file format (256, or 16384 in the long format).</summary>
	internal int GetMaxIndex() { return this.MaxColumn(); }
}
