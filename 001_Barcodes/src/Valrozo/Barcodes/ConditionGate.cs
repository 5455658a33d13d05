/*
 * The check passes when a registered callback returns true; otherwise, or with no callback set,
 * LicenseLoader.IsLicensed decides.
 */
namespace Valrozo.Barcodes;


internal class ConditionGate
{
	private static BoolCallback conditionHandler;

	internal static void SetConditionHandler(BoolCallback handler)
	{
		conditionHandler = handler;
	}

	internal static bool IsConditionMet()
	{
		if (conditionHandler != null && conditionHandler())
		{
			return true;
		}
		return LicenseLoader.IsLicensed();
	}
}
