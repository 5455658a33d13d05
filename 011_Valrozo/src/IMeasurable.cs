using System.Runtime.CompilerServices;

/// <summary>
/// Two getters: IsFraction returns a double and Kind a RecordKind2.
/// </summary>
internal interface IMeasurable
{
	[SpecialName]
	double IsFraction();

	[SpecialName]
	RecordKind2 Kind();
}
