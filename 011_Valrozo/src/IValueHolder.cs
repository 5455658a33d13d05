using System.Runtime.CompilerServices;

/// <summary>
/// A number held as object, read and written through one getter and setter pair.
/// </summary>
internal interface IValueHolder
{
	[SpecialName]
	object GetNumber();

	[SpecialName]
	void SetNumber(object value);
}
