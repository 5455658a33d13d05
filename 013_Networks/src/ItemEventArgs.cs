using System;

/// <summary>
/// Data of the event raised when an item changed.
/// </summary>
internal class ItemEventArgs : EventArgs
{
}
