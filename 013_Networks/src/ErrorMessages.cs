/*
 * Fetches localized error text from the assembly's embedded resources. Each getter passes a fixed
 * key to the nested ResourceStrings helper, which queries one shared ResourceManager with the
 * current UI culture, so the text follows whatever culture the calling thread has at call time.
 */
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

internal class ErrorMessages
{
	[SpecialName]
	internal static string GetUpdateRowFailureMessage()
	{
		return ErrorMessages.ResourceStrings.LookupString("ErrorMessageUpdateDataSetRowFailure");
	}

	[SpecialName]
	internal static string GetParameterMatchFailureMessage()
	{
		return ErrorMessages.ResourceStrings.LookupString("ErrorMessageParameterMatchFailure");
	}

	[SpecialName]
	internal static string GetUninitializedStringMessage()
	{
		return ErrorMessages.ResourceStrings.LookupString("UninitializedString");
	}

	public ErrorMessages()
		: base()
	{
	}

	internal class ResourceStrings
	{
		internal const string UpdateDataSetRowFailureKey = "ErrorMessageUpdateDataSetRowFailure";

		internal const string ParameterMatchFailureKey = "ErrorMessageParameterMatchFailure";

		internal const string UninitializedStringKey = "UninitializedString";

		internal const string IntrinsicPropertyErrorKey = "IntrinsicPropertyError";

		internal const string UnknownErrorKey = "UnknownError";

		internal const string LogLevelNotDefinedKey = "ExceptionLogLevelNotDefined";

		/// <summary>
		/// Created once for the type; the base name is resolved against the manifest resources of
		/// the assembly that defines ErrorMessages.
		/// </summary>
		private static ResourceManager resourceManager = new ResourceManager("Valrozo.Networks.ResourceProvider", typeof(ErrorMessages).Module.Assembly);

		internal static string LookupString(string name)
		{
			return resourceManager.GetString(name, CultureInfo.CurrentUICulture);
		}

		internal static string LookupFormattedString(string name, params object[] args)
		{
			string text = resourceManager.GetString(name, CultureInfo.CurrentUICulture);
			// Fills placeholders such as {0} from args in order, so a resource "Row {0} failed"
			// with args (7) yields "Row 7 failed".
			text = string.Format(text, args);
			return text;
		}

		public ResourceStrings()
			: base()
		{
		}
	}
}
