/// <summary>The event data of ChangeEventHandler; the first commit carries no members for it.</summary>
internal class ChangeEventArgs : System.EventArgs
{
}
