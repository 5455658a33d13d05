/// <summary>The event data of ChangeHandler2; the first commit carries no members for it.</summary>
internal class kr : System.EventArgs
{
}
