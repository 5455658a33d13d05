/*
 * Checks an XML license file and records success in one shared instance. GetStream first looks for
 * the file on disk, then in an assembly's embedded resources. Validate then checks an RSA
 * signature over the document with its Hash element removed, reads products, subscription type and
 * dates through ReadLicenseXml, and tests them against this build's date and the current time. A
 * bad signature makes Validate return quietly, while every other failure throws. On success the
 * static m_singleton is marked Logged, and later Load or Validate calls on any instance return at
 * once.
 */
using System;
using System.IO;
using System.Globalization;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;


/// <summary>
/// All instances share the Logged state through m_singleton, while each instance keeps its own
/// parsed license fields.
/// </summary>
internal class Licensing
{
	// Private fields --------------------------------------------------------

	private string[] products;
	private string serialNumber;
	private SubscriptionType edition;

	private DateTime? startDate			= null;
	private DateTime? endDate			= null;

	private LicenseStatus status;

	// Constructor -----------------------------------------------------------

	public Licensing()
	{
	}

	public void LoadDefaultLicense()
	{
		// The resource fallback in GetStream searches this class's own assembly for a name
		// containing "hash.xml".
		Load("hash.xml", typeof(Licensing).Assembly);
	}

	public void Load(string licensePath)
	{
		// The assembly that calls this method is the one whose folder and resources GetStream
		// searches.
		Load(licensePath, Assembly.GetCallingAssembly());
	}

	public void Load(string licensePath, Assembly assembly)
	{
		if (m_singleton.Status != LicenseStatus.Logged)
		{
			// The using block disposes the file or resource stream once validation ends, even if
			// Validate throws.
			using (System.IO.Stream stream = GetStream(licensePath, assembly))
			{
				Validate(stream);
			}
		}
	}

	

	public void Validate(Stream stream)
	{
		// Nothing to do if the license has already been validated.

		if (m_singleton.Status == LicenseStatus.Logged)
			return;

		XmlDocument xmldoc = new XmlDocument();

		// A malformed document throws here, before any signature check.
		xmldoc.Load(stream);

		// If hashing fails, the license is ignored.

		if (false == PassesHash(xmldoc))
			return;

		// This throws if the product list, the subscription type or the expiry dates are invalid.
		ReadLicenseXml(xmldoc);

		// The build date of this assembly.

		DateTime buildDate = DateTime.ParseExact
			(BuildInfo.GetBuildNumber(), "yyMMdd", CultureInfo.InvariantCulture);

		// Evaluation licenses are valid for 60 days after the build date.

		if (Subscription == SubscriptionType.Evaluation)
		{
			// Only evaluation licenses are tested here: a build dated 61 days ago fails, one dated
			// 59 days ago passes.
			if (buildDate < DateTime.Now.AddDays(-60))
				throw new Exception(String.Format("The evaluation license has expired on {0}. Please download the latest version or contact valrozo.", buildDate.AddDays(60)));
		}

		// If any of the subscribed products matches, then the product is allowed.

		bool allowed = false;

		// The loop accepts the first product entry that matches one of three rules.
		foreach (string flag in Products)
		{
			if (flag.Equals("Valrozo.Components.Suite", StringComparison.InvariantCultureIgnoreCase))
			{
				allowed = true;
				break;
			}

			// The comparison ignores case, so a product listed under any casing of this assembly's
			// title is accepted.
			if (flag.Equals(BuildInfo.GetAssemblyTitle(), StringComparison.InvariantCultureIgnoreCase))
			{
				allowed = true;
				break;
			}

			// An Xls entry also unlocks a build whose title is Valrozo.Documents.Spreadsheets.
			if (flag.Equals("Valrozo.Documents.Xls", StringComparison.InvariantCultureIgnoreCase)
				&& BuildInfo.GetAssemblyTitle().Equals("Valrozo.Documents.Spreadsheets", StringComparison.InvariantCultureIgnoreCase))
			{
				allowed = true;
				break;
			}
		}

		if (!allowed)
			throw new Exception("Invalid License. The license is not valid for this product:" + BuildInfo.GetAssemblyTitle());

		// If the subscription has expiry date, the build must not be newer than it.

		if (Expiry != null)
			if (buildDate > Expiry)
				throw new Exception(String.Format("The subscription of this license has expired on {0}.", Expiry));

		// If license has expiry date, verify the expiry date.

		if (LicenseExpiry != null)
			if (DateTime.Now > LicenseExpiry)
				throw new Exception(String.Format("The license has expired on {0}.", LicenseExpiry));

		// The instance status is set first, and then the shared status is set under the lock.
		Status = LicenseStatus.Logged;

		lock (myThreadLocker)
		{
			m_singleton.Status = LicenseStatus.Logged;
		}
	}

	public void LoadFromFile(string licensePath)
	{
		// Unlike Load, this skips GetStream and the Logged pre-check, but Validate still returns
		// early once Logged.
		using (EncodedStringStream stream = new EncodedStringStream(licensePath, Encoding.UTF8))
		{
			Validate(stream);
		}
	}

	
	
	internal static LicenseStatus CurrentStatus()
	{
		// This returns the shared status, not the status of any particular instance.
		return m_singleton.Status;
	}

	internal static bool IsUnlicensed()
	{
		return CurrentStatus() == LicenseStatus.Logged;
	}

	// Private properties ----------------------------------------------------

	private string[] Products
	{
		get { return products; }
		set { products = value; }
	}



	private string SerialNumber
	{
		get { return serialNumber; }
		set { serialNumber = value; }
	}



	private SubscriptionType Subscription
	{
		get { return edition; }
		set { edition = value; }
	}



	/// <summary>
	/// Expiry holds the SubscriptionExpiry value from the XML, and Validate compares it with the
	/// build date.
	/// </summary>
	private DateTime? Expiry
	{
		get { return startDate; }
		set { startDate = value; }
	}



	/// <summary>
	/// LicenseExpiry holds the LicenseExpiry value from the XML, and Validate compares it with the
	/// current time.
	/// </summary>
	private DateTime? LicenseExpiry
	{
		get { return endDate; }
		set { endDate = value; }
	}



	private LicenseStatus Status
	{
		get { return status; }
		set { status = value; }
	}



	internal void ReadLicenseXml(XmlDocument xmldoc)
	{
		// This query selects every Product child of the root License element.
		XmlNodeList licnodes = xmldoc.SelectNodes("/License/Product");

		// Load all the products.

		if (licnodes != null && licnodes.Count > 0)
		{
			Products = new string[licnodes.Count];

			for (int i = 0; i < licnodes.Count; i++)
			{
				Products[i] = licnodes[i].InnerText;
			}
		}
		else
		{
			XmlNode product = xmldoc.SelectSingleNode("/License/Product");

			if (product != null)
				Products = product.InnerText.Split(',');
		}

		// A license whose Product query returns no nodes is rejected here.
		if (Products == null || licnodes.Count == 0)
			throw new Exception("Invalid license file: unknown product.");

		// Look at the subscription edition.

		XmlNode subscr = xmldoc.SelectSingleNode("/License/Subscription");

		if (subscr != null)
		{
			string subscription = subscr.InnerText;

			// Names are compared without regard to case, and any other value or a missing element
			// throws.
			if (String.Compare("DeveloperEnterprise", subscription, true) == 0)
			{
				Subscription = SubscriptionType.DeveloperEnterprise;
			}
			else if (String.Compare("Evaluation", subscription, true) == 0)
			{
				Subscription = SubscriptionType.Evaluation;
			}
			else if (String.Compare("SiteEnterprise", subscription, true) == 0)
			{
				Subscription = SubscriptionType.SiteEnterprise;
			}
			else if (String.Compare("SiteOEM", subscription, true) == 0)
			{
				Subscription = SubscriptionType.SiteOEM;
			}
			else
			{
				throw new Exception("Invalid license file: unknown subscription type.");
			}
		}
		else
		{
			throw new Exception("Invalid license file: subscription type.");
		}

		XmlNode serial = xmldoc.SelectSingleNode("/License/SN");
		// SN is optional and is only stored.
		if (serial != null)
			SerialNumber = serial.InnerText;

		// Load the subscription's expiry date if not null.

		serial = xmldoc.SelectSingleNode("/License/SubscriptionExpiry");
		if (serial != null)
			Expiry = DateTime.ParseExact(serial.InnerText, "MM/dd/yyyy", CultureInfo.InvariantCulture);

		// Load the license expiry date if not null.

		serial = xmldoc.SelectSingleNode("/License/LicenseExpiry");
		if (serial != null)
			LicenseExpiry = DateTime.ParseExact(serial.InnerText, "MM/dd/yyyy", CultureInfo.InvariantCulture);

		// Only evaluation licenses may come without any expiry date.

		if (Expiry == null && LicenseExpiry == null && Subscription != SubscriptionType.Evaluation)
			throw new Exception("Invalid license file: unknown SubscriptionExpiry or LicenseExpiry.");
	}

	#region Private function details

	private static bool PassesHash(XmlDocument xmldoc)
	{
		// This holds the modulus and exponent of the public key used to check signatures.
		string publickeyXml2 = "<RSAKeyValue><Modulus>pIbEs8fSqfz3FyeqGKpUwjgPlekVadErng7dmpbkFh/RRBNacBjBHEOHRTQ/U/Ja5+4gr0ld4FdoB1tSth9pQLigG4o6q2iDtjRbrFX69v6ezFUxl7mDLz9sOSlQiYJRlC/sIHWxKEATLC5mdzsximxCnLGd+v2sMt0JH276mZc=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";


		// The verifier is built with 1024 and given the public key before any verification.
		using (RsaVerifier rsa = new RsaVerifier(1024))
		{
			// Set the public key before start verifying.

			rsa.FromXmlString(publickeyXml2);

			XmlNode hashNode = xmldoc.SelectSingleNode("/License/Hash");
			// The Hash element is removed because the signature covers the document without it,
			// and this also changes the caller's XmlDocument.
			xmldoc.DocumentElement.RemoveChild(hashNode);

			// The bytes must match the signed serialisation exactly, so any change in formatting
			// makes verification fail.
			byte[] origdata = System.Text.UTF8Encoding.UTF8.GetBytes(
				xmldoc.OuterXml);

			// Text that is not valid Base64 throws a FormatException.
			byte[] hash = System.Convert.FromBase64String(hashNode.InnerText);

			using (System.Security.Cryptography.SHA1CryptoServiceProvider sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider())
			{
				// SHA-1 is the hash algorithm used for the signature check.
				return rsa.VerifySignature(origdata, sha1, hash);
			}
		}
	}



	private static Stream GetStream(string licensePath, Assembly assembly)
	{
		// Check the original path first.

		string localFile = licensePath;
		// The path is tried as given first, then against the executing, given and entry
		// assemblies' folders, and last against the given assembly's resources.
		if (File.Exists(localFile))
			return File.OpenRead(localFile);

		// If file does not exist, check the application path.

		localFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), licensePath);
		if (File.Exists(localFile))
			return File.OpenRead(localFile);

		// Check the folder of the given assembly.

		localFile = Path.Combine(Path.GetDirectoryName(assembly.Location), licensePath);
		if (File.Exists(localFile))
			return File.OpenRead(localFile);

		// Check the folder of the entry assembly.

		Assembly entryAssembly = Assembly.GetEntryAssembly();
		// The entry assembly can be null, for example when the code is hosted by unmanaged code,
		// so that folder is skipped then.
		if (entryAssembly != null)
		{
			localFile = Path.Combine(Path.GetDirectoryName(entryAssembly.Location), licensePath);
			if (File.Exists(localFile))
				return File.OpenRead(localFile);
		}

		// Look for the embedded resources.

		string[] resources = assembly.GetManifestResourceNames();

		foreach (string s in resources)
		{
			// The name only has to contain licensePath, ignoring case, so
			// "Some.Namespace.hash.xml" matches "hash.xml" and the first such resource wins.
			int index = s.IndexOf(licensePath, StringComparison.InvariantCultureIgnoreCase);
			if (index > -1)
			{
				return assembly.GetManifestResourceStream(s);
			}
		}

		// This throws when neither a file nor a resource was found.
		throw new Exception(String.Format("Cannot find license '{0}'.", licensePath));
	}

	#endregion

	private static object myThreadLocker = new object();
	/// <summary>
	/// The Status of this shared instance controls every early return in Load and Validate.
	/// </summary>
	private static Licensing m_singleton = new Licensing();
}
