internal class Job : Item
{
    private string note;

    private AuthStatus state;

    public Job()
    {
    }

    /// <summary>
    /// The error code becomes the base rank and the text becomes the code that ToString returns.
    /// </summary>
    public Job(string label, AuthStatus state, ImapErrorCode code, string text) : base(label, (int)code, text)
    {
        this.state = state;
        this.note = null;
    }

    /// <summary>
    /// Same as the four-argument form, but with a note attached from the start.
    /// </summary>
    public Job(string label, AuthStatus state, ImapErrorCode code, string text, string note) : base(label, (int)code, text)
    {
        this.state = state;
        this.note = note;
    }

    public AuthStatus GetState()
    {
        return this.state;
    }

    public string GetNote()
    {
        return this.note;
    }

    public void SetNote(string value)
    {
        this.note = value;
    }

    // The command classes read the line, its code and its tag under these names.

    public string GetText() => this.GetCode();

    public string Data => this.GetCode();


    public int Result => this.GetRank();

    public int GetErrorCode() => this.GetRank();

    public string GetTag() => this.GetLabel();
}
