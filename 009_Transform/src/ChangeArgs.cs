/*
 * Event data with no fields, sent when an observed stream is accessed.
 */
using System;

internal class ChangeArgs : EventArgs
{
	public ChangeArgs()
	{
	}
}
