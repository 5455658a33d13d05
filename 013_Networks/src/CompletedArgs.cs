using System;

/// <summary>
/// Data of the event raised when an operation finished.
/// </summary>
internal class CompletedArgs : EventArgs
{
}
