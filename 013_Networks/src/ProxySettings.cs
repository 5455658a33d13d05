/*
 * Contract returning a NetworkCredential for a host, port and scheme.
 */
using System.Net;

internal interface ProxySettings
{
	NetworkCredential LookupCredentials(string host, int port, string scheme);
}
