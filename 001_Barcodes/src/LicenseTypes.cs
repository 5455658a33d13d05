using System;
using System.Security.Cryptography;

/// <summary>
/// State of a loaded license; the default value means not licensed.
/// </summary>
internal enum LicenseStatus
{
    NotLicensed,
    Licensed
}

/// <summary>
/// Subscription kinds named in a license file.
/// </summary>
internal enum SubscriptionType
{
    DeveloperEnterprise,
    Evaluation,
    SiteEnterprise,
    SiteOEM
}

/// <summary>
/// Asks whether the library may run without the license check.
/// </summary>
internal delegate bool BoolCallback();

/// <summary>
/// RSA public key that verifies the signature of a license file.
/// </summary>
internal sealed class RsaKeyVerifier : IDisposable
{
    private readonly RSACryptoServiceProvider provider;

    internal RsaKeyVerifier(int keySize)
    {
        provider = new RSACryptoServiceProvider(keySize);
        // Only a public key is imported; nothing is kept in the machine key store.
        provider.PersistKeyInCsp = false;
    }

    internal void FromXmlString(string xml)
    {
        provider.FromXmlString(xml);
    }

    internal bool VerifyData(byte[] data, HashAlgorithm hash, byte[] signature)
    {
        return provider.VerifyData(data, hash, signature);
    }

    public void Dispose()
    {
        provider.Clear();
    }
}
