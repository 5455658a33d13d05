/*
 * Carries no data; it is the argument NotifyingStream passes to Accessed.
 */
using System;

internal class StreamAccessedEventArgs : EventArgs
{
}
