/*
 * Supplies width, height and a text Encoding through three getters.
 */
using System.Text;

internal interface ILineLengthProvider
{
	int GetWidth();

	Encoding GetEncoding();

	int GetHeight();
}
