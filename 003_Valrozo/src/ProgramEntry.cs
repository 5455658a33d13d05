/*
 * Holds a Main entry point whose empty body makes the program exit immediately.
 */
using Valrozo.Barcodes;

internal class ProgramEntry
{
	// Methods
	private static void Main(string[] args)
	{
	}
}
