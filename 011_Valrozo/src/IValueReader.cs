using System.Runtime.CompilerServices;

/// <summary>
/// Deserialize from an accessor at an offset, plus the supported types as an int.
/// </summary>
internal interface IValueReader
{
	int Deserialize(BinaryAccessor data, int offset);

	[SpecialName]
	int GetSupportedTypes();
}
