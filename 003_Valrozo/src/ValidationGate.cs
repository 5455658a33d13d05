/*
 * Holds one process-wide static callback; IsValid returns true when the callback is set and
 * returns true, and otherwise returns Licensing.g().
 */
using Valrozo.Barcodes;

internal class ValidationGate
{
	// Fields
	private static ValidationDelegate validationCallback;

	// Methods
	internal static void SetValidationCallback(ValidationDelegate callback)
	{
		ValidationGate.validationCallback = callback;
	}

	internal static bool IsValid()
	{
		if (ValidationGate.validationCallback != null)
		{
			if (ValidationGate.validationCallback())
			{
				return true;
			}
		}
		return Licensing.g();
	}
}
