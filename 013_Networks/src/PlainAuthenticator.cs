/*
 * Produces SASL PLAIN credentials. Authenticate returns the base64 of UTF-8 bytes made of an empty
 * authorization identity, a NUL, the user name, a NUL and the password. The explicit AuthMechanism
 * members forward to the public methods, and GetUserName returns the mechanism name PLAIN, not an
 * account name.
 */
using System;
using System.Collections;
using System.Net;
using System.Text;

internal class PlainAuthenticator : SaslMechanism
{
  private Hashtable syncRoot = new Hashtable();

  internal PlainAuthenticator()
  {
  }

  public AuthCredential GetPlainCredential(string challenge, NetworkCredential credential, object state)
  {
    lock (this.syncRoot)
    {
      string userName = credential.UserName;
      string domain = credential.Domain;
      if (domain != null && domain.Length > 0)
        userName = domain + "\\" + userName;
      return new AuthCredential(Convert.ToBase64String(Encoding.UTF8.GetBytes("\0" + userName + "\0" + credential.Password)), false);
    }
  }

  public string MechanismName()
  {
    return "PLAIN";
  }

  public void Initialize(object state)
  {
  }

  string AuthMechanism.GetUserName()
  {
    return this.MechanismName();
  }

  void AuthMechanism.Reset(object state)
  {
    this.Initialize(state);
  }

  AuthCredential AuthMechanism.Authenticate(string challenge, NetworkCredential credential, object state)
  {
    return this.GetPlainCredential(challenge, credential, state);
  }
}
