/// <summary>The event data of NotifyHandler; the first commit carries no members for it.</summary>
internal class NotifyEventArgs : System.EventArgs
{
}
