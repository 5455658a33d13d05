/// <summary>
/// One step of a sign-in: the token to send, and whether the mechanism is done after it (a done
/// token can go with the command itself).
/// </summary>
internal class AuthCredential
{
    private readonly string token;
    private readonly bool isCompleted;

    internal AuthCredential(string token, bool isCompleted)
    {
        this.token = token;
        this.isCompleted = isCompleted;
    }

    internal string Token
    {
        get { return this.token; }
    }

    internal bool IsCompleted
    {
        get { return this.isCompleted; }
    }
}
