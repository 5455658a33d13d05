using System;
using System.Diagnostics;

/// <summary>
/// Traces errors that the library swallows, under a switch named after the library (off unless
/// configured).
/// </summary>
internal static class DiagnosticLog<T> where T : NamedProvider, new()
{
    private static readonly TraceSwitch traceSwitch = new TraceSwitch(new T().GetLibraryName(), "Errors handled inside the library");

    internal static bool IsEnabled()
    {
        return traceSwitch.TraceError;
    }

    internal static void Write(string source, string id, Exception exception)
    {
        Trace.WriteLine(string.Format("{0} {1}: {2}", source, id, exception), traceSwitch.DisplayName);
    }
}
