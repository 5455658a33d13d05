/*
 * Overrides GetNamespaceName to report the fixed string "Valrozo.Barcodes".
 */
namespace Valrozo.Barcodes;


internal class NamespaceInfo : LibraryInfoBase
{
	public override string GetNamespaceName()
	{
		return "Valrozo.Barcodes";
	}
}
