using System;

/// <summary>
/// Arguments of the evaluator's change event.
/// </summary>
internal class TextEventArgs : EventArgs
{
}
