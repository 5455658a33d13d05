/*
 * Text wrapping mode for a shape: None, or Square wrapping.
 */
namespace Valrozo.Documents.Drawing;

public enum TextWrappingType
{
	None = 0,
	Square = 1,
}
