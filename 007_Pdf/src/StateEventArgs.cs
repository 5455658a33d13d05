/// <summary>
/// Event data carrying a single settable IsActive flag, false by default.
/// </summary>
internal class StateEventArgs : System.EventArgs
{
    private bool isActive;
    public bool IsActive
    {
        get
        {
            return this.isActive;
        }
        set
        {
            this.isActive = value;
        }
    }
}
