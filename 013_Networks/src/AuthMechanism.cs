/*
 * Interface aliased project-wide as SaslMechanism and AuthMechanism2; Authenticate returns an
 * AuthCredential.
 */
global using SaslMechanism = AuthMechanism;
global using AuthMechanism2 = AuthMechanism;
using System.Net;

internal interface AuthMechanism
{
	string GetUserName();
	void Reset(object state);
	AuthCredential Authenticate(string name, NetworkCredential credential, object state);
}
