/*
 * Loads an XML license from a file or an embedded assembly resource, checks its RSA signature,
 * reads the product list, subscription kind, serial and expiry dates into instance fields, and
 * then enforces the product, evaluation and expiry rules. LoadLicense opens the stream and hands
 * it to ReadLicense, which runs VerifySignature, then ParseLicenseXml, then the checks, in that
 * order. The licensed state is written both on the calling instance and on the shared static
 * instance g_. The static status queries read only g_, so once any load succeeds, later loads
 * return at once.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Security.Cryptography;
using System.Xml;

class LicenseManager
{
  /// <summary>
  /// Guards the write of the licensed status on g_; reads of that status do not take this lock.
  /// </summary>
  private static Object syncLock_ = new Object();
  /// <summary>
  /// Shared instance whose status GetCurrentStatus and IsLicensed report, and which LoadLicense and
  /// ReadLicense consult to skip work already done.
  /// </summary>
  private static LicenseManager g_ = new LicenseManager();

  /// <summary>
  /// Product identifiers from the license; null until ParseLicenseXml finds a Product element.
  /// </summary>
  private String[] data_;
  private String sn_;
  private SubscriptionType subscription_;
  private DateTime? LicenseExpiry_;
  private DateTime? SubscriptionExpiry_;

  private LicenseStatus licenseType_;

  public LicenseManager()
  {
  }

  /// <summary>
  /// Opens nothing when g_ is already licensed; otherwise the stream is disposed even when reading
  /// throws.
  /// </summary>
  public void LoadLicense(String file, Assembly assembly)
  {
    if (g_.GetLicenseType() != LicenseStatus.Licensed)
    {
      Stream stream = null;
      try
      {
        stream = OpenLicenseStream(file, assembly);
        this.ReadLicense(stream);
      }
      finally
      {
        if (stream != null)
          stream.Dispose();
      }
    }
  }

  public void ReadLicense(Stream licenseStream)
  {
    // ReadLicense can be called directly with a caller's stream, so it repeats the shared-status
    // check.
    if (g_.GetLicenseType() == LicenseStatus.Licensed)
    {
      return;
    }

    XmlDocument doc = new XmlDocument();
    // The whole document is loaded first so VerifySignature can strip the Hash node and
    // re-serialize the rest.
    doc.Load(licenseStream);

    // A bad signature returns without throwing and without changing any status, so callers see
    // only that IsLicensed stays false.
    if (!VerifySignature(doc))
    {
      return;
    }

    this.ParseLicenseXml(doc);

    // The build date comes as a six-digit year-month-day string and is parsed with the invariant
    // culture.
    DateTime buildDate = DateTime.ParseExact(LicenseStrings.BuildDate(), "yyMMdd", CultureInfo.InvariantCulture);
    if (GetSubscription() == SubscriptionType.Evaluation)
    {
      // Evaluation licenses stop working 60 days after the build date: a build 61 days back throws
      // here, one 59 days back passes.
      if (buildDate < DateTime.Now.AddDays(-60))
      {
        throw new Exception(String.Format("The evaluation license has expired on {0}. Please download the latest version or contact valrozo.", buildDate.AddDays(60)));
      }
    }

    // The license passes if any product entry equals the suite identifier or this build's product
    // identifier, ignoring case; an empty list fails.
    bool validProduct = false;
    String[] products = GetData();
    for (int j = 0; j < products.Length; j++)
    {
      String product = products[j];
      if (product.Equals("Valrozo.Components.Suite", StringComparison.OrdinalIgnoreCase))
      {
        validProduct = true;
        break;
      }
      if (product.Equals(LicenseStrings.ProductIdentifier(), StringComparison.OrdinalIgnoreCase))
      {
        validProduct = true;
        break;
      }
    }
    if (!validProduct)
    {
      throw new Exception("Invalid License. The license is not valid for this product:" + LicenseStrings.ProductIdentifier());
    }

    // The subscription must cover the build date of this version.
    if (GetExpiry().HasValue && buildDate > GetExpiry().Value)
    {
      throw new Exception(String.Format("The subscription of this license has expired on {0}.", GetExpiry()));
    }

    // Check that the license has not expired.
    if (GetEnterpriseExpiry().HasValue && DateTime.Now > GetEnterpriseExpiry().Value)
    {
      throw new Exception(String.Format("The license has expired on {0}.", GetEnterpriseExpiry()));
    }

    // The status is set only after every check has passed, so any exception above leaves both this
    // instance and g_ unlicensed.
    SetLicenseType(LicenseStatus.Licensed);
    lock (syncLock_)
    {
      g_.SetLicenseType(LicenseStatus.Licensed);
    }
  }

    /// <summary>
    /// Reports the status of g_, not of any instance a caller created and loaded.
    /// </summary>
    static internal LicenseStatus GetCurrentStatus()
    {
      return g_.GetLicenseType();
    }
    static internal bool IsLicensed()
    {
      return (GetCurrentStatus() == LicenseStatus.Licensed);
    }

    private String[] GetData()
    {
        return this.data_;
    }

    private void SetData(String[] value)
    {
        this.data_ = value;
    }

    private String GetSN()
    {
        return this.sn_;
    }

    private void SetSN(String value)
    {
        this.sn_ = value;
    }

    private SubscriptionType GetSubscription()
    {
        return this.subscription_;
    }

    private void SetSubscription(SubscriptionType value)
    {
        this.subscription_ = value;
    }

    /// <summary>
    /// Despite the name, this reads SubscriptionExpiry_, the date the build date is checked
    /// against.
    /// </summary>
    private DateTime? GetExpiry()
    {
        return this.SubscriptionExpiry_;
    }

    private void SetExpiry(DateTime? value)
    {
        this.SubscriptionExpiry_ = value;
    }

    /// <summary>
    /// Reads LicenseExpiry_, the date the current clock is checked against.
    /// </summary>
    private DateTime? GetEnterpriseExpiry()
    {
        return this.LicenseExpiry_;
    }

    private void SetEnterpriseExpiry(DateTime? value)
    {
        this.LicenseExpiry_ = value;
    }

    private LicenseStatus GetLicenseType()
    {
        return this.licenseType_;
    }

    private void SetLicenseType(LicenseStatus value)
    {
        this.licenseType_ = value;
    }

    /// <summary>
    /// Fills the instance fields from the document and throws on a missing product, a missing or
    /// unknown subscription, or a date in the wrong layout.
    /// </summary>
    internal void ParseLicenseXml(XmlDocument xmldoc)
    {
      // Each /License/Product element contributes its text as one product entry.
      XmlNodeList products = xmldoc.SelectNodes("/License/Product");
      if (products != null && products.Count > 0)
      {
        SetData(new String[products.Count]);
        for (int i = 0; i < products.Count; i++)
          GetData()[i] = products[i].InnerText;
      }
      else
      {
        XmlNode product = xmldoc.SelectSingleNode("/License/Product");
        if (product != null)
        {
          SetData(product.InnerText.Split(new Char[] { ',' }));
        }
      }
      if (GetData() == null)
      {
        throw new Exception("Invalid license file: unknown product.");
      }
      if (products.Count == 0)
      {
        throw new Exception("Invalid license file: unknown product.");
      }

      // Subscription names map, ignoring case: DeveloperEnterprise to Development, Evaluation to
      // Evaluation, SiteEnterprise to Enterprise, SiteOEM to Oem; any other value throws.
      XmlNode subscription = xmldoc.SelectSingleNode("/License/Subscription");
      if (subscription == null)
      {
        throw new Exception("Invalid license file: subscription type.");
      }
      String subs = subscription.InnerText;
      if (string.Compare("DeveloperEnterprise", subs, true) == 0)
      {
        SetSubscription(SubscriptionType.Development);
      }
      else
      {
        if (string.Compare("Evaluation", subs, true) == 0)
        {
          SetSubscription(SubscriptionType.Evaluation);
        }
        else
        {
          if (string.Compare("SiteEnterprise", subs, true) == 0)
          {
            SetSubscription(SubscriptionType.Enterprise);
          }
          else
          {
            if (string.Compare("SiteOEM", subs, true) == 0)
            {
              SetSubscription(SubscriptionType.Oem);
            }
            else
            {
              throw new Exception("Invalid license file: unknown subscription type.");
            }
          }
        }
      }

      // The serial number is optional and stays null when absent.
      XmlNode sn = xmldoc.SelectSingleNode("/License/SN");
      if (sn != null)
      {
        SetSN(sn.InnerText);
      }

      // Both expiry dates must be month/day/year with two-digit month and day, so ParseExact
      // throws on any other layout.
      XmlNode propertyNode = xmldoc.SelectSingleNode("/License/SubscriptionExpiry");
      if (propertyNode != null)
      {
        SetExpiry(DateTime.ParseExact(propertyNode.InnerText, "MM/dd/yyyy", CultureInfo.InvariantCulture));
      }
      propertyNode = xmldoc.SelectSingleNode("/License/LicenseExpiry");
      if (propertyNode != null)
      {
        SetEnterpriseExpiry(DateTime.ParseExact(propertyNode.InnerText, "MM/dd/yyyy", CultureInfo.InvariantCulture));
      }

      // Every non-evaluation license needs at least one expiry date; evaluation licenses are
      // bounded by the build date instead.
      if (!GetExpiry().HasValue && !GetEnterpriseExpiry().HasValue && GetSubscription() != SubscriptionType.Evaluation)
      {
        throw new Exception("Invalid license file: unknown SubscriptionExpiry or LicenseExpiry.");
      }
    }
    /// <summary>
    /// Treats the Base64 text of the Hash element as an RSA signature, made with SHA-1, over the
    /// UTF-8 bytes of the document serialized without that element. The passed document is changed:
    /// the Hash node is gone afterwards.
    /// </summary>
    private static bool VerifySignature(XmlDocument xmldoc)
    {
      // The key XML holds only a modulus and an exponent, so it is a public key.
      RsaVerifier rsaVerifier = new RsaVerifier(1024);
      rsaVerifier.FromXmlString("<RSAKeyValue><Modulus>pIbEs8fSqfz3FyeqGKpUwjgPlekVadErng7dmpbkFh/RRBNacBjBHEOHRTQ/U/Ja5+4gr0ld4FdoB1tSth9pQLigG4o6q2iDtjRbrFX69v6ezFUxl7mDLz9sOSlQiYJRlC/sIHWxKEATLC5mdzsximxCnLGd+v2sMt0JH276mZc=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");

      XmlNode hashNode = xmldoc.SelectSingleNode("/License/Hash");

      // Remove the node that contains the hash. We need to verify the hash against the signed data, so we need to remove the signature.
      xmldoc.DocumentElement.RemoveChild(hashNode);

      // Generate the hash once again and compare it to the current signature.
      byte[] data = Encoding.UTF8.GetBytes(xmldoc.OuterXml);
      // The removed node keeps its text, so it can still be decoded after it leaves the document.
      byte[] hash2 = Convert.FromBase64String(hashNode.InnerText);

      return rsaVerifier.VerifyData(data, new SHA1CryptoServiceProvider(), hash2);
    }
    /// <summary>
    /// Prefers a file at the given path; otherwise returns the first manifest resource whose name
    /// contains file, ignoring case, so "app.lic" matches "My.Assembly.app.lic". Throws when
    /// neither exists; the caller owns and disposes the returned stream.
    /// </summary>
    private static Stream OpenLicenseStream(String file, Assembly assembly)
    {
      String licensefilename = file;
      if (File.Exists(licensefilename) == false)
      {
        // Look for an embedded resource whose name contains the requested name.
        String[] sources = assembly.GetManifestResourceNames();
        foreach (String source in sources)
        {
          // Search for the source.
          if (source.IndexOf(file, StringComparison.OrdinalIgnoreCase) > -1)
          {
            return assembly.GetManifestResourceStream(source);
          }
        }
        throw new Exception(String.Format("Cannot find license '{0}'.", file));
      }
      return File.OpenRead(licensefilename);
    }
}
