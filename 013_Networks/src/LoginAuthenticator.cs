/*
 * Implements a two-step LOGIN exchange. The first Authenticate call for a given state object
 * returns the Base64 user name and remembers the credential. The next call with the same state
 * returns the Base64 password and forgets the credential. The pending table is keyed by the state
 * object and guarded by a lock, so concurrent exchanges stay apart only if their state objects
 * differ.
 */
using System;
using System.Collections;
using System.Net;
using System.Text;

internal class LoginAuthenticator : SaslMechanism
{
    private System.Collections.Hashtable pendingCredentials = new System.Collections.Hashtable();

    internal LoginAuthenticator()
    {
    }

    public AuthCredential Authenticate(string challenge, NetworkCredential credential, object state)
    {
        AuthCredential result = null;
        string userName = null;
        string domain = null;

        lock (pendingCredentials)
        {
            NetworkCredential pending = pendingCredentials[state] as NetworkCredential;

            if (pending != null)
            {
                pendingCredentials.Remove(state);

                result = new AuthCredential(Convert.ToBase64String(Encoding.ASCII.GetBytes(pending.Password)), true);
                return result;
            }

            // With nothing pending and no credential there is nothing to send, so null is returned
            // and no entry is stored.
            if (credential == null)
            {
                return null;
            }

            pendingCredentials[state] = credential;

            userName = credential.UserName;
            domain = credential.Domain;

            if (domain != null)
            {
                if (0 < domain.Length)
                {
                    userName = domain + @"\" + userName;
                }
            }

            result = new AuthCredential(Convert.ToBase64String(Encoding.ASCII.GetBytes(userName)), false);
            return result;
        }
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
