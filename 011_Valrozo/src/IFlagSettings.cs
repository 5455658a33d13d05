using System.Runtime.CompilerServices;

/// <summary>
/// Each value has an explicit Get and Set pair.
/// </summary>
internal interface IFlagSettings
{
	[SpecialName]
	bool GetEnabled();

	[SpecialName]
	void SetEnabled(bool value);

	[SpecialName]
	double GetOpacity();

	[SpecialName]
	void SetOpacity(double value);

	[SpecialName]
	int GetLevel();

	[SpecialName]
	void SetLevel(int value);

	[SpecialName]
	bool GetLocked();

	[SpecialName]
	void SetLocked(bool value);

	[SpecialName]
	bool GetHidden();

	[SpecialName]
	void SetHidden(bool value);
}
