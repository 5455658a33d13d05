/*
 * Declares an empty internal class with no members or behaviour.
 */
using Valrozo.Barcodes;

internal class EmptyUtility
{
}
