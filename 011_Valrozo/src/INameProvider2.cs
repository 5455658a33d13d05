using System.Runtime.CompilerServices;

/// <summary>
/// A read-only label plus a string value with getter and setter.
/// </summary>
internal interface INameProvider2
{
	[SpecialName]
	string GetLabel();

	[SpecialName]
	string GetValue();

	[SpecialName]
	void SetValue(string value);
}
