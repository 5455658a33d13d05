using System.IO;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// TLS over a connected channel; the handshake as client for host runs in the constructor, and
/// validator decides on the server certificate (null: the system's check).
/// </summary>
internal class TlsStream : SslStream
{
    internal TlsStream(string host, Stream stream, X509CertificateCollection clientCertificates, ConnectionInfo info, object client, object state, RemoteCertificateValidationCallback validator)
        : base(stream, false, validator)
    {
        this.AuthenticateAsClient(host, clientCertificates ?? new X509CertificateCollection(), SslProtocols.Tls12 | SslProtocols.Tls11 | SslProtocols.Tls, false);
    }
}
