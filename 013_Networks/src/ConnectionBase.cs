/*
 * Holds the settings every mail connection shares (endpoints, proxy, TLS flag, keep-alive,
 * timeout, client certificates and a certificate validation callback) behind paired getter and
 * setter methods. Subclasses supply the live session through Session() and the connect logic
 * through Connect. IsConnected, Open and Close all reach the connection through Session() and do
 * nothing when it returns null.
 */
using System;
using System.Net.Security;
using System.Threading;
using System.Security.Cryptography.X509Certificates;

internal abstract class ConnectionBase
{
  internal AuthMechanism[] Endpoints;
  internal ProxySettings ProxyConfig;
  internal bool IsSecure;
  internal bool KeepAliveEnabled;
  /// <summary>
  /// The default is 100000. The setter rejects only negative values, so zero is accepted.
  /// </summary>
  internal int TimeoutValue = 100000;
  internal X509CertificateCollection CertificateStore;
  internal RemoteCertificateValidationCallback CertificateValidator;

  public ConnectionBase()
  {
  }

  public ConnectionBase(AuthMechanism[] endpoints)
  {
    this.Endpoints = endpoints;
  }

  public virtual ProxySettings Proxy()
  {
    return this.ProxyConfig;
  }

  public virtual void Proxy(ProxySettings value)
  {
    this.ProxyConfig = value;
  }

  public virtual bool Secure()
  {
    return this.IsSecure;
  }

  public virtual void Secure(bool value)
  {
    this.IsSecure = value;
  }

  public virtual bool IsConnected()
  {
    // Session() is called twice here. The result is false when there is no session or when that
    // session is not open.
    return this.Session() != null && this.Session().IsOpen();
  }

  public virtual int Timeout()
  {
    return this.TimeoutValue;
  }

  public virtual void Timeout(int value)
  {
    if (value < 0)
      throw new ArgumentOutOfRangeException("value");
    this.TimeoutValue = value;
  }

  public virtual bool KeepAlive()
  {
    return this.KeepAliveEnabled;
  }

  public virtual void KeepAlive(bool value)
  {
    this.KeepAliveEnabled = value;
  }

  public virtual X509CertificateCollection ClientCertificates()
  {
    // The collection is created on first use, so certificates a caller adds to the returned
    // collection stay on this object.
    if (this.CertificateStore == null)
      this.CertificateStore = new X509CertificateCollection();
    return this.CertificateStore;
  }

  public abstract MailSession Session();

  public abstract void Connect(string host, int port);

  public virtual void Open()
  {
    if (this.Session() == null)
      return;
    this.Session().Close();
  }

  public virtual void Close()
  {
    if (this.Session() == null)
      return;
    this.Session().CloseConnection();
  }
}
