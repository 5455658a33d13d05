/*
 * Answers an authentication challenge in a single step with the user name and password joined by
 * one space, so user "u" with password "p" yields "u p".
 */
using System.Collections;
using System.Net;

internal class PlainLoginAuthenticator : SaslMechanism
{
    private System.Collections.Hashtable pendingCredentials = new System.Collections.Hashtable();

    internal PlainLoginAuthenticator()
    {
    }

    /// <summary>
    /// The credential must not be null, since its UserName and Password are read directly, and no
    /// per-state table is consulted.
    /// </summary>
    public AuthCredential Authenticate(string challenge, NetworkCredential credential, object state)
    {
        string userName = credential.UserName;
        string password = credential.Password;

        return new AuthCredential(string.Format("{0} {1}", userName, password), true);
    }

    public string MechanismName()
    {
        return "LOGIN";
    }

    public void ResetState(object state)
    {
    }

    string AuthMechanism.GetUserName()
    {
        return this.MechanismName();
    }

    void AuthMechanism.Reset(object state)
    {
        this.ResetState(state);
    }
}
