using System;
using System.Diagnostics;
using System.Text;

/// <summary>
/// Diagnostic trace of one component, off unless the switch named after T is turned on in the
/// application's configuration (system.diagnostics/switches: 0 off, 1 errors, 3 info, 4 data).
/// </summary>
internal static class TraceLog<T>
{
    private static readonly TraceSwitch traceSwitch = new TraceSwitch(typeof(T).Name, typeof(T).Name);

    internal static bool IsEnabled()
    {
        return traceSwitch.Level != TraceLevel.Off;
    }

    internal static bool IsErrorEnabled
    {
        get { return traceSwitch.TraceError; }
    }

    internal static bool IsInfoEnabled
    {
        get { return traceSwitch.TraceInfo; }
    }

    internal static bool IsDataEnabled
    {
        get { return traceSwitch.TraceVerbose; }
    }

    internal static void Write(string id, string method, string text)
    {
        Trace.WriteLine(string.Format("{0} {1}: {2}", id, method, text), typeof(T).Name);
    }

    internal static void Write(object source, string method, Exception exception)
    {
        Write(Convert.ToString(source), method, exception.ToString());
    }

    internal static void Write(string id, string method, byte[] data, int offset, int count)
    {
        Write(id, method, Encoding.ASCII.GetString(data, offset, count));
    }

    internal static void Append(string id, string method, string text) => Write(id, method, text);
}

/// <summary>
/// Trace source of the IMAP client.
/// </summary>
internal sealed class ImapInfo
{
}

/// <summary>
/// Trace source of the POP3 client.
/// </summary>
internal sealed class Pop3Trace
{
}
