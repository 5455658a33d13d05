/*
 * Adds a constructor that seeds the underlying builder with text and an initial capacity.
 */
using System.Text;

internal sealed partial class StringBuilderStream
{
	public StringBuilderStream(string value, int capacity)
	{
		builder = new StringBuilder(value, capacity);
	}
}
