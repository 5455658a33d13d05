/*
 * An internal class with no members, holding no state or behavior.
 */
namespace Valrozo.Barcodes;


internal class EmptyStateHolder
{
}
