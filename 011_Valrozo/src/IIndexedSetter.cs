/// <summary>
/// One method taking the int index to apply; no getter is declared.
/// </summary>
internal interface IIndexedSetter
{
	void SetIndex(int index);
}
