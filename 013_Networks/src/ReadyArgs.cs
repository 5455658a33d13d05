using System;

/// <summary>
/// Data of the event raised when a result is ready.
/// </summary>
internal class ReadyArgs : EventArgs
{
}
