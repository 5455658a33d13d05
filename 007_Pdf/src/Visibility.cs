/*
 * Visible is 0, the default; Hidden is 1.
 */
using System.Xml.XPath;

internal enum Visibility
{
	Visible,
	Hidden
}
