using System.Net;

/// <summary>
/// The user name and password a client was given; every server, port and mechanism gets the same
/// credential.
/// </summary>
internal class ProtocolChannel : ProxySettings
{
    private readonly string userName;
    private readonly string password;

    internal ProtocolChannel(string userName, string password)
    {
        this.userName = userName;
        this.password = password;
    }

    public NetworkCredential LookupCredentials(string host, int port, string scheme)
    {
        return new NetworkCredential(this.userName, this.password);
    }

    /// <summary>
    /// True when owner is this instance or holds the same user name and password.
    /// </summary>
    internal bool Matches(object owner)
    {
        ProtocolChannel other = owner as ProtocolChannel;
        return other != null && other.userName == this.userName && other.password == this.password;
    }
}
