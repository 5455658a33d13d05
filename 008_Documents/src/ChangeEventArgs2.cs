/// <summary>The event data of ChangeHandler2; the first commit carries no members for it.</summary>
internal class ChangeEventArgs2 : System.EventArgs
{
}
