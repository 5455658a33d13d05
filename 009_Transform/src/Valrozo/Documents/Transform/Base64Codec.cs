/*
 * Declares shared constants and static read-only arrays of bytes, unsigned integers, characters
 * and lookup entries for a partial codec class.
 */
namespace Valrozo.Documents.Transform
{
	internal partial class Base64Codec
	{
		internal const uint UnitValue = 1u;

		internal const uint HighBitMask = 260038656u;

		/// <summary>
		/// Readonly fixes only the array reference, so elements can still change.
		/// </summary>
		internal static readonly byte[] EncodeTable;

		internal static readonly uint[] MaskTable;

		internal static readonly Base64Codec.LookupEntry[] DecodeTable;

		internal static readonly char[] SymbolChars;

		internal static readonly uint[] IndexMasks;

		internal static readonly byte[] OutputBuffer;
	}
}
