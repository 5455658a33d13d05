/*
 * Loads a signed XML license, checks it and records a process-wide licensed state. LoadLicense
 * finds the file through OpenLicenseStream, which tries a path and then several assembly folders
 * and embedded resources. ValidateLicense verifies the RSA signature, fills the fields through
 * ParseLicenseXml, then applies the evaluation, product and expiry checks against the build date
 * from ProductInfo. Success is written to both the current object and a shared static instance.
 * GetStatus and IsLicensed read only the shared instance, so every loader skips the work once any
 * one has succeeded. Parse and check failures surface as exceptions, while a signature that fails
 * to verify just leaves the state unchanged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

internal class LicenseLoader
{
    /// <summary>
    /// Guards the write to the shared instance's status; the read in GetStatus takes no lock.
    /// </summary>
    private static object syncRoot = new object();

    /// <summary>
    /// The single shared object whose Status is what GetStatus and IsLicensed report for the whole
    /// process.
    /// </summary>
    private static LicenseLoader instance = new LicenseLoader();

    private string[] products;

    private string serialNumber;

    private SubscriptionType subscription;

    private DateTime? subscriptionExpiry;

    private DateTime? licenseExpiry;

    private LicenseStatus status;

    public LicenseLoader()
    {
    }

    /// <summary>
    /// Searches for the file named by ProductInfo.HashFileName, using this class's own assembly for
    /// the folder and resource lookups.
    /// </summary>
    public void LoadDefaultLicense()
    {
        this.LoadLicense("hash.xml", typeof(LicenseLoader).Assembly);
    }

    /// <summary>
    /// The calling assembly supplies the folder and the embedded resources tried after the fixed
    /// locations.
    /// </summary>
    public void LoadLicense(string fileName)
    {
        this.LoadLicense(fileName, Assembly.GetCallingAssembly());
    }

    public void LoadLicense(string fileName, Assembly assembly)
    {
        // Once licensed, no file is opened at all, so a missing file no longer throws.
        if (LicenseLoader.GetStatus() != LicenseStatus.Licensed)
        {
            using (Stream stream = LicenseLoader.OpenLicenseStream(fileName, assembly))
            {
                this.ValidateLicense(stream);
            }
        }
    }

    public void ValidateLicense(Stream stream)
    {
        if (LicenseLoader.GetStatus() != LicenseStatus.Licensed)
        {
            // VerifySignature detaches the Hash element from this document, so ParseLicenseXml
            // later sees the document without it.
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(stream);
            if (!LicenseLoader.VerifySignature(xmlDocument))
            {
                return;
            }
            this.ParseLicenseXml(xmlDocument);
            // The build stamp from ProductInfo must be exactly six digits in yyMMdd form, or
            // ParseExact throws FormatException.
            DateTime dateTime = DateTime.ParseExact(ProductInfo.GetBuildNumber(), "yyMMdd", CultureInfo.InvariantCulture);
            if (this.Subscription == SubscriptionType.Evaluation)
            {
                // An evaluation license stops working once the build is more than 60 days old,
                // whatever expiry the file states; the message reports the build date plus 60
                // days.
                if (dateTime < DateTime.Now.AddDays(-60))
                {
                    throw new Exception(string.Format("The evaluation license has expired on {0}. Please download the latest version or contact valrozo.", dateTime.AddDays(60)));
                }
            }
            // A product entry matches if it names the suite, equals this assembly's title, or is
            // the Xls name while this assembly carries the Spreadsheets title; all comparisons
            // ignore case.
            bool found = false;
            string[] strArrays = this.Products;
            for (int i = 0; i < strArrays.Length; i++)
            {
                string str = strArrays[i];
                if (str.Equals("Valrozo.Components.Suite", StringComparison.InvariantCultureIgnoreCase)
                    || str.Equals(ProductInfo.GetProductTitle(), StringComparison.InvariantCultureIgnoreCase)
                    || (str.Equals("Valrozo.Documents.Xls", StringComparison.InvariantCultureIgnoreCase)
                        && ProductInfo.GetProductTitle().Equals("Valrozo.Documents.Spreadsheets", StringComparison.InvariantCultureIgnoreCase)))
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                throw new Exception("Invalid License. The license is not valid for this product:" + ProductInfo.GetProductTitle());
            }
            // Subscription expiry is compared with the build date rather than today, so builds
            // made before the expiry keep passing this check after it.
            if (this.SubscriptionExpiry.HasValue && dateTime > this.SubscriptionExpiry.Value)
            {
                throw new Exception(string.Format("The subscription of this license has expired on {0}.", this.SubscriptionExpiry));
            }
            // License expiry is compared with the current local time, so it ends use regardless of
            // the build.
            if (this.LicenseExpiry.HasValue && DateTime.Now > this.LicenseExpiry.Value)
            {
                throw new Exception(string.Format("The license has expired on {0}.", this.LicenseExpiry));
            }
            this.Status = LicenseStatus.Licensed;
            // Publishing to the shared instance is what makes GetStatus report Licensed for every
            // loader.
            lock (LicenseLoader.syncRoot)
            {
                LicenseLoader.instance.Status = LicenseStatus.Licensed;
            }
        }
    }

    /// <summary>
    /// Reads the named file as UTF-8 text and validates it directly, skipping the location and
    /// resource search that LoadLicense does.
    /// </summary>
    public void LoadLicenseFile(string fileName)
    {
        using (EncodedTextStream encodedTextStream = new EncodedTextStream(fileName, Encoding.UTF8))
        {
            this.ValidateLicense(encodedTextStream);
        }
    }

    /// <summary>
    /// Reports the shared instance's status, not this object's.
    /// </summary>
    internal static LicenseStatus GetStatus()
    {
        return LicenseLoader.instance.Status;
    }

    internal static bool IsLicensed()
    {
        return LicenseLoader.GetStatus() == LicenseStatus.Licensed;
    }

    private string[] Products
    {
        get { return this.products; }
        set { this.products = value; }
    }

    private string SerialNumber
    {
        get { return this.serialNumber; }
        set { this.serialNumber = value; }
    }

    private SubscriptionType Subscription
    {
        get { return this.subscription; }
        set { this.subscription = value; }
    }

    private DateTime? SubscriptionExpiry
    {
        get { return this.subscriptionExpiry; }
        set { this.subscriptionExpiry = value; }
    }

    private DateTime? LicenseExpiry
    {
        get { return this.licenseExpiry; }
        set { this.licenseExpiry = value; }
    }

    private LicenseStatus Status
    {
        get { return this.status; }
        set { this.status = value; }
    }

    /// <summary>
    /// Sets Products, Subscription, SerialNumber and both expiry dates from children of the License
    /// root element, rejecting the file with an exception when a required part is absent or
    /// unknown.
    /// </summary>
    internal void ParseLicenseXml(XmlDocument document)
    {
        // Each Product element's inner text becomes one entry of Products.
        XmlNodeList xmlNodeLists = document.SelectNodes("/License/Product");
        if (xmlNodeLists != null && xmlNodeLists.Count > 0)
        {
            this.Products = new string[xmlNodeLists.Count];
            for (int num = 0; num < xmlNodeLists.Count; num++)
            {
                this.Products[num] = xmlNodeLists[num].InnerText;
            }
        }
        else
        {
            XmlNode productNode = document.SelectSingleNode("/License/Product");
            if (productNode != null)
            {
                this.Products = productNode.InnerText.Split(new char[] { ',' });
            }
        }
        if (this.Products == null)
        {
            throw new Exception("Invalid license file: unknown product.");
        }
        if (xmlNodeLists.Count == 0)
        {
            throw new Exception("Invalid license file: unknown product.");
        }
        XmlNode xmlNodes = document.SelectSingleNode("/License/Subscription");
        if (xmlNodes == null)
        {
            throw new Exception("Invalid license file: subscription type.");
        }
        // Subscription names are compared ignoring case, and any name outside the four known ones
        // is rejected.
        string innerText = xmlNodes.InnerText;
        if (string.Compare("DeveloperEnterprise", innerText, true) == 0)
        {
            this.Subscription = SubscriptionType.DeveloperEnterprise;
        }
        else if (string.Compare("Evaluation", innerText, true) == 0)
        {
            this.Subscription = SubscriptionType.Evaluation;
        }
        else if (string.Compare("SiteEnterprise", innerText, true) == 0)
        {
            this.Subscription = SubscriptionType.SiteEnterprise;
        }
        else if (string.Compare("SiteOEM", innerText, true) == 0)
        {
            this.Subscription = SubscriptionType.SiteOEM;
        }
        else
        {
            throw new Exception("Invalid license file: unknown subscription type.");
        }
        // The serial number is optional and is stored without any check here.
        xmlNodes = document.SelectSingleNode("/License/SN");
        if (xmlNodes != null)
        {
            this.SerialNumber = xmlNodes.InnerText;
        }
        xmlNodes = document.SelectSingleNode("/License/SubscriptionExpiry");
        if (xmlNodes != null)
        {
            // The date must be month, day and four-digit year with two-digit month and day,
            // slash-separated; any other form throws FormatException.
            this.SubscriptionExpiry = new DateTime?(DateTime.ParseExact(xmlNodes.InnerText, "MM/dd/yyyy", CultureInfo.InvariantCulture));
        }
        xmlNodes = document.SelectSingleNode("/License/LicenseExpiry");
        if (xmlNodes != null)
        {
            this.LicenseExpiry = new DateTime?(DateTime.ParseExact(xmlNodes.InnerText, "MM/dd/yyyy", CultureInfo.InvariantCulture));
        }
        // Non-evaluation licenses need at least one expiry date; evaluation licenses rely on the
        // 60-day build-age rule in ValidateLicense instead.
        if (!this.SubscriptionExpiry.HasValue && !this.LicenseExpiry.HasValue && this.Subscription != SubscriptionType.Evaluation)
        {
            throw new Exception("Invalid license file: unknown SubscriptionExpiry or LicenseExpiry.");
        }
    }

    /// <summary>
    /// Checks the Base64 value of the Hash element as an RSA signature, using SHA-1, over the UTF-8
    /// bytes of the document's remaining XML, with a fixed 1024-bit public key.
    /// </summary>
    private static bool VerifySignature(XmlDocument document)
    {
        bool flag;
        using (RsaKeyVerifier verifier = new RsaKeyVerifier(1024))
        {
            verifier.FromXmlString("<RSAKeyValue><Modulus>pIbEs8fSqfz3FyeqGKpUwjgPlekVadErng7dmpbkFh/RRBNacBjBHEOHRTQ/U/Ja5+4gr0ld4FdoB1tSth9pQLigG4o6q2iDtjRbrFX69v6ezFUxl7mDLz9sOSlQiYJRlC/sIHWxKEATLC5mdzsximxCnLGd+v2sMt0JH276mZc=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");
            XmlNode xmlNodes = document.SelectSingleNode("/License/Hash");
            // The Hash element is detached before serialising because the signature covers the
            // document without it; this changes the caller's document.
            document.DocumentElement.RemoveChild(xmlNodes);
            byte[] bytes = Encoding.UTF8.GetBytes(document.OuterXml);
            byte[] numArray = Convert.FromBase64String(xmlNodes.InnerText);
            using (SHA1CryptoServiceProvider sHA1CryptoServiceProvider = new SHA1CryptoServiceProvider())
            {
                flag = verifier.VerifyData(bytes, sHA1CryptoServiceProvider, numArray);
            }
        }
        return flag;
    }

    /// <summary>
    /// Tries fileName as given, then the folder of the executing assembly, of the given assembly
    /// and of the entry assembly, then embedded resources; the first hit wins and the caller
    /// disposes the stream.
    /// </summary>
    private static Stream OpenLicenseStream(string fileName, Assembly assembly)
    {
        string path = fileName;
        if (File.Exists(path))
        {
            return File.OpenRead(path);
        }
        path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), fileName);
        if (File.Exists(path))
        {
            return File.OpenRead(path);
        }
        path = Path.Combine(Path.GetDirectoryName(assembly.Location), fileName);
        if (File.Exists(path))
        {
            return File.OpenRead(path);
        }
        // The entry assembly can be null in some hosts, so that folder is only tried when one
        // exists.
        Assembly entryAssembly = Assembly.GetEntryAssembly();
        if (entryAssembly != null)
        {
            path = Path.Combine(Path.GetDirectoryName(entryAssembly.Location), fileName);
            if (File.Exists(path))
            {
                return File.OpenRead(path);
            }
        }
        string[] manifestResourceNames = assembly.GetManifestResourceNames();
        for (int num = 0; num < manifestResourceNames.Length; num++)
        {
            string str = manifestResourceNames[num];
            // Resource names carry namespace prefixes, so a case-insensitive substring match is
            // used, and the first matching name in the list returned wins.
            if (str.IndexOf(fileName, StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                return assembly.GetManifestResourceStream(str);
            }
        }
        throw new Exception(string.Format("Cannot find license '{0}'.", fileName));
    }
}
