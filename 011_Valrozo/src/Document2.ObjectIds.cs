/// <summary>The workbook members the shapes call.</summary>
internal partial class Document2
{
	/// <summary>A new object id for the OBJ record of a shape: the workbook's count of named objects, increased.</summary>
	internal int dn()
	{
		return this.GetImageEncoder().GetOwnerProxy();
	}
}
