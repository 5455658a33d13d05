/*
 * Contains one private static Run method, whose body is empty.
 */
namespace Valrozo.Barcodes;


internal class Launcher
{
	private static void Run(string[] args)
	{
	}
}
