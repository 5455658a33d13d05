/*
 * How a picture fills a chart element: stretched, stacked or stack-scaled.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum PictureFormatType
{
	Stretch = 0,
	Stack = 1,
	StackScale = 2,
}
