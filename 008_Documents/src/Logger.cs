using System.Diagnostics;
using System.Runtime.CompilerServices;
namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// Trace output of one source, off unless the switch named after T is turned on in the
/// application's configuration (system.diagnostics/switches).
/// </summary>
internal static class Logger<T>
{
	private static readonly BooleanSwitch Switch = new BooleanSwitch(typeof(T).Name, typeof(T).FullName);

	public static bool IsEnabled()
	{
		return Switch.Enabled;
	}

	public static bool d()
	{
		return IsEnabled();
	}

	public static bool g()
	{
		return IsEnabled();
	}

	public static void Write(string message)
	{
		Trace.WriteLine(message, typeof(T).Name);
	}

	public static void a(string method, string message)
	{
		Write(method + " - " + message);
	}

	public static void a(string source, string method, string message)
	{
		Write(source + "::" + method + " - " + message);
	}

	/// <summary>A number that tells one object from another in the output.</summary>
	public static int GetId(object value)
	{
		return RuntimeHelpers.GetHashCode(value);
	}
}

/// <summary>
/// The trace source of the binary record readers and writers.
/// </summary>
internal sealed class OfficeArtLogSource
{
}
}
