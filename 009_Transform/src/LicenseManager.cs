/*
 * Checks a signed XML license file and records in a shared singleton whether the full license is
 * active. Load finds the file on disk or among embedded resources, then Validate verifies the RSA
 * signature, parses the fields and checks them against this assembly's title and build date.
 * Validate returns without changing anything when the signature does not match. It throws when the
 * fields are invalid, the product does not match or a date has passed. Once validation succeeds,
 * the static IsFullLicense reports true for the rest of the process.
 */
using System;
using System.Reflection;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Security.Cryptography;
using RsaCryptoProvider = System.Security.Cryptography.RSACryptoServiceProvider;

class LicenseManager
{
    #region Fileds

    /// <summary>
    /// Public RSA key in .NET XML form, loaded by VerifySignature to check license signatures.
    /// </summary>
    private const string ENFORCEMENTKEY = "<RSAKeyValue><Modulus>pIbEs8fSqfz3FyeqGKpUwjgPlekVadErng7dmpbkFh/RRBNacBjBHEOHRTQ/U/Ja5+4gr0ld4FdoB1tSth9pQLigG4o6q2iDtjRbrFX69v6ezFUxl7mDLz9sOSlQiYJRlC/sIHWxKEATLC5mdzsximxCnLGd+v2sMt0JH276mZc=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

    private static object instanceLock = new object();
    /// <summary>
    /// Process-wide holder of the license status; every instance checks and updates this object's
    /// Status, so the static helpers see a result set through any instance.
    /// </summary>
    private static LicenseManager instance = new LicenseManager();

    private string[] productNames;
    private string customer;
    private SubscriptionType deployment;
    private DateTime? subscription;
    private DateTime? license;
    private LicenseType status;

    #endregion

    #region Constructors

    public LicenseManager()
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Looks for the default license file name relative to the assembly that contains this class.
    /// </summary>
    public void LoadDefaultLicense()
    {
        this.Load(ProductInfo.HashFileName, typeof(LicenseManager).Assembly);
    }

    public void Load(String fileName)
    {
        // Uses the caller's assembly as the extra search directory and resource source.
        this.Load(fileName, Assembly.GetCallingAssembly());
    }

    public void Load(String fileName, Assembly assembly)
    {
        // Once any instance has validated a full license, further loads skip file lookup entirely.
        if (instance.Status != LicenseType.Full)
        {
            using (Stream stream = GetLicenseStream(fileName, assembly))
                Validate(stream);
        }
    }

    /// <summary>
    /// Ends with the shared status at Full, or throws, or returns silently when the signature check
    /// fails.
    /// </summary>
    public void Validate(Stream licenseStream)
    {
        if (instance.Status == LicenseType.Full)
            return;

        XmlDocument document = new XmlDocument();
        document.Load(licenseStream);

        // VerifySignature removes the Hash element from the document, so the parsing step sees the
        // license without it.
        if (!VerifySignature(document))
            return;

        ParseLicenseXml(document);
        // The build number from the file version is read as a yyMMdd date and drives both the
        // evaluation window and the subscription check.
        DateTime buildDate = DateTime.ParseExact(ProductInfo.GetBuildNumber(), "yyMMdd", CultureInfo.InvariantCulture);

        // An evaluation license works only for builds at most 60 days old: a build made 59 days
        // ago passes, one made 61 days ago throws, and the message shows the build date plus 60
        // days.
        if (this.Deployment == SubscriptionType.Evaluation && buildDate < DateTime.Now.AddDays(-60))
            throw new Exception(String.Format("The evaluation license has expired on {0}. Please download the latest version or contact valrozo.", buildDate.AddDays(60)));

        bool isLicensedProduct = false;
        foreach (string productName in this.ProductNames)
        {
            // A product entry matches the suite name, this assembly's title, or the Xls name when
            // this assembly is titled as the Spreadsheets product; comparisons ignore case.
            if (productName.Equals(ProductInfo.SuiteProductName, StringComparison.InvariantCultureIgnoreCase)
                || productName.Equals(ProductInfo.GetTitle(), StringComparison.InvariantCultureIgnoreCase)
                || (productName.Equals(ProductInfo.XlsProductName, StringComparison.InvariantCultureIgnoreCase)
                    && ProductInfo.GetTitle().Equals(ProductInfo.SpreadsheetsProductName, StringComparison.InvariantCultureIgnoreCase)))
            {
                isLicensedProduct = true;
                break;
            }
        }

        if (!isLicensedProduct)
            throw new Exception("Invalid License. The license is not valid for this product:" + ProductInfo.GetTitle());

        // Subscription expiry limits which builds are covered: a build dated after it is rejected
        // even if the license itself has not expired.
        if (this.Subscription.HasValue && buildDate > this.Subscription.Value)
            throw new Exception(String.Format("The subscription of this license has expired on {0}.", this.Subscription));

        // License expiry is compared with the current local time, so it stops the product on any
        // build.
        if (this.License.HasValue && DateTime.Now > this.License.Value)
            throw new Exception(String.Format("The license has expired on {0}.", this.License));

        this.Status = LicenseType.Full;
        // The shared instance is updated under the lock because the static readers consult it
        // instead of this object.
        lock (instanceLock)
        {
            instance.Status = LicenseType.Full;
        }
    }

    public void ValidateFile(string license)
    {
        // Passes the license XML text to Validate through an EncodedStringStream built with UTF-8,
        // and disposes the stream afterwards.
        using (EncodedStringStream stream = new EncodedStringStream(license, Encoding.UTF8))
        {
            Validate(stream);
        }
    }

    #endregion

    #region Private Methods

    internal static LicenseType GetLicenseType()
    {
        return instance.Status;
    }

    internal static bool IsFullLicense()
    {
        return GetLicenseType() == LicenseType.Full;
    }

    internal void ParseLicenseXml(XmlDocument document)
    {
        // Each /License/Product element gives one product name.
        XmlNodeList products = document.SelectNodes("/License/Product");

        if (products != null && products.Count > 0)
        {
            ProductNames = new string[products.Count];
            for (int i = 0; i < products.Count; i++)
                ProductNames[i] = products[i].InnerText;
        }
        else
        {
            XmlNode product = document.SelectSingleNode("/License/Product");
            if (product != null) ProductNames = product.InnerText.Split(',');
        }

        if (ProductNames == null || products.Count == 0)
            throw new Exception("Invalid license file: unknown product.");

        XmlNode subscription = document.SelectSingleNode("/License/Subscription");
        if (subscription == null)
            throw new Exception("Invalid license file: subscription type.");

        // Subscription names are matched case-insensitively against four fixed values, and any
        // other text is rejected.
        if (string.Compare("DeveloperEnterprise", subscription.InnerText, true) == 0) Deployment = SubscriptionType.DeveloperEnterprise;
        else if (string.Compare("Evaluation", subscription.InnerText, true) == 0) Deployment = SubscriptionType.Evaluation;
        else if (string.Compare("SiteEnterprise", subscription.InnerText, true) == 0) Deployment = SubscriptionType.SiteEnterprise;
        else if (string.Compare("SiteOEM", subscription.InnerText, true) == 0) Deployment = SubscriptionType.SiteOEM;
        else throw new Exception("Invalid license file: unknown subscription type.");

        XmlNode serial = document.SelectSingleNode("/License/SN");
        if (serial != null) Customer = serial.InnerText;

        XmlNode expiry = document.SelectSingleNode("/License/SubscriptionExpiry");
        // Expiry dates must be exactly MM/dd/yyyy; otherwise ParseExact throws a FormatException.
        if (expiry != null) Subscription = DateTime.ParseExact(expiry.InnerText, "MM/dd/yyyy", CultureInfo.InvariantCulture);

        XmlNode licenseExpiry = document.SelectSingleNode("/License/LicenseExpiry");
        if (licenseExpiry != null) License = DateTime.ParseExact(licenseExpiry.InnerText, "MM/dd/yyyy", CultureInfo.InvariantCulture);

        // Paid subscription types need at least one expiry date, while an evaluation license may
        // have neither.
        if (!Subscription.HasValue && !License.HasValue && Deployment != SubscriptionType.Evaluation)
            throw new Exception("Invalid license file: unknown SubscriptionExpiry or LicenseExpiry.");
    }

    static bool VerifySignature(XmlDocument document)
    {
        using (RsaCryptoProvider provider = new RsaCryptoProvider(1024))
        {
            provider.FromXmlString(ENFORCEMENTKEY);
            XmlNode hash = document.SelectSingleNode("/License/Hash");

            // The signature covers the document without its Hash element, so the element is
            // removed before serializing. The check therefore depends on the exact OuterXml bytes.
            document.DocumentElement.RemoveChild(hash);
            byte[] data = Encoding.UTF8.GetBytes(document.OuterXml);
            byte[] signedHashValue = Convert.FromBase64String(hash.InnerText);

            using (SHA1CryptoServiceProvider hasher = new SHA1CryptoServiceProvider())
            {
                // The SHA-1 hash of the UTF-8 bytes is checked against the Base64-decoded
                // signature using the public key.
                return provider.VerifyData(data, hasher, signedHashValue);
            }
        }
    }

    /// <summary>
    /// Searches in a fixed order and returns the first match: the name as given (relative to the
    /// current directory), then the folders of this assembly, the given assembly and the entry
    /// assembly, and finally the given assembly's embedded resources. The caller disposes the
    /// returned stream.
    /// </summary>
    static Stream GetLicenseStream(String fileName, Assembly assembly)
    {
        String targetFileName = fileName;
        if (File.Exists(targetFileName))
            return File.OpenRead(targetFileName);

        targetFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), fileName);
        if (File.Exists(targetFileName))
            return File.OpenRead(targetFileName);

        targetFileName = Path.Combine(Path.GetDirectoryName(assembly.Location), fileName);
        if (File.Exists(targetFileName))
            return File.OpenRead(targetFileName);

        // The entry assembly can be null, for example when the code is hosted from unmanaged code,
        // so this location is optional.
        Assembly currentAssembly = Assembly.GetEntryAssembly();
        if (currentAssembly != null)
        {
            targetFileName = Path.Combine(Path.GetDirectoryName(currentAssembly.Location), fileName);
            if (File.Exists(targetFileName))
                return File.OpenRead(targetFileName);
        }

        // Resource names are matched by substring ignoring case, so the first name in manifest
        // order that contains fileName wins.
        foreach (string item in assembly.GetManifestResourceNames())
            if (item.IndexOf(fileName, StringComparison.InvariantCultureIgnoreCase) > -1)
                return assembly.GetManifestResourceStream(item);

        throw new Exception(string.Format("Cannot find license '{0}'.", fileName));
    }

    #endregion

    #region Instance Properties

    string[] ProductNames { get { return productNames; } set { productNames = value; } }
    String Customer { get { return customer; } set { customer = value; } }
    SubscriptionType Deployment { get { return deployment; } set { deployment = value; } }
    DateTime? License { get { return license; } set { license = value; } }
    DateTime? Subscription { get { return subscription; } set { subscription = value; } }
    LicenseType Status { get { return status; } set { status = value; } }

    #endregion
}//end of class
