/// <summary>
/// A get and set pair for a single ushort value.
/// </summary>
internal interface IWidthSetting
{
	ushort Value();
	void Value(ushort value);
}
