/*
 * Unknown is -1; QuotedPrintable 0 is the default; the others run 1 to 6.
 */
namespace Valrozo.Networks.Mime;

public enum TransferEncoding
{
	Unknown = -1,
	QuotedPrintable,
	Base64,
	SevenBit = 2,
	EightBit = 3,
	Binary = 4,
	UUEncode = 5,
	BinHex = 6
}
