/// <summary>The setter of <see cref="NamedItem"/> under the name its callers use.</summary>
internal partial class NamedItem
{
	internal void SetValue(object value)
	{
		this.Value = value;
	}
}
