/// <summary>The event data of SelectionEventHandler; the first commit carries no members for it.</summary>
internal class SelectionEventArgs : System.EventArgs
{
}
