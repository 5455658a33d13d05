using System;

/// <summary>
/// Data of the event raised when a record was read.
/// </summary>
internal class RecordArgs : EventArgs
{
}
