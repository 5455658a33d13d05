/*
 * Decides once per AppDomain whether a usable licence is present, through a static flag. After the
 * flag is set, every Validate overload returns at once. The file is searched for in several
 * places, and its XML is checked against an RSA signature computed with the Hash element removed.
 * Then the subscription type, the dates and the product names are checked. A missing or malformed
 * signature returns quietly without setting the flag, while the other failures throw exceptions
 * with a message.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

/// <summary>
/// Reads and checks a licence file for this library (the rules of the suite: a signed XML licence
/// whose product is the suite or this library, within its subscription and expiry dates). The state
/// is kept for the AppDomain; nothing in the library reads it.
/// </summary>
internal sealed class LicenseValidator
{
	private const string PublicKey = "<RSAKeyValue><Modulus>pIbEs8fSqfz3FyeqGKpUwjgPlekVadErng7dmpbkFh/RRBNacBjBHEOHRTQ/U/Ja5+4gr0ld4FdoB1tSth9pQLigG4o6q2iDtjRbrFX69v6ezFUxl7mDLz9sOSlQiYJRlC/sIHWxKEATLC5mdzsximxCnLGd+v2sMt0JH276mZc=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
	private const string SpreadsheetsTitle = "Valrozo.Documents.Spreadsheets";
	private const string XlsTitle = "Valrozo.Documents.Xls";

	private static readonly object syncRoot = new object();
	private static bool licensed;

	public void Validate()
	{
		this.Validate(BuildInfo.HashFileName, typeof(LicenseValidator).Assembly);
	}

	public void Validate(string file)
	{
		if (string.IsNullOrEmpty(file))
		{
			throw new ArgumentNullException("file");
		}
		// GetCallingAssembly here names the caller of Validate(file), which becomes one of the
		// folders searched.
		this.Validate(file, Assembly.GetCallingAssembly());
	}

	public void Validate(string file, Assembly assembly)
	{
		if (assembly == null)
		{
			throw new ArgumentNullException("assembly");
		}
		if (licensed)
		{
			return;
		}
		// The stream is disposed after checking, whether it came from a file or a resource.
		using (Stream stream = OpenLicense(file, assembly))
		{
			this.Validate(stream);
		}
	}

	public void Validate(Stream stream)
	{
		if (stream == null)
		{
			throw new ArgumentNullException("stream");
		}
		if (licensed)
		{
			return;
		}
		XmlDocument document = new XmlDocument();
		document.Load(stream);
		// Returns without an exception and without setting the flag, so the caller cannot tell
		// this from success except by the flag.
		if (!VerifySignature(document))
		{
			return;
		}
		string[] products = ReadProducts(document);
		XmlNode subscriptionNode = document.SelectSingleNode("/License/Subscription");
		if (subscriptionNode == null)
		{
			throw new Exception("Invalid license file: subscription type.");
		}
		// A case-insensitive match of the Subscription text.
		bool evaluation = string.Compare("Evaluation", subscriptionNode.InnerText, true) == 0;
		DateTime? subscriptionExpiry = ReadDate(document, "/License/SubscriptionExpiry");
		DateTime? licenseExpiry = ReadDate(document, "/License/LicenseExpiry");
		// A non-evaluation licence needs at least one of the two expiry dates.
		if (!subscriptionExpiry.HasValue && !licenseExpiry.HasValue && !evaluation)
		{
			throw new Exception("Invalid license file: unknown SubscriptionExpiry or LicenseExpiry.");
		}
		// The build date comes from BuildInfo in yyMMdd form. An evaluation licence stops working
		// 60 days after that date, measured against the current time.
		DateTime buildDate = DateTime.ParseExact(BuildInfo.MajorVersionSegment, "yyMMdd", CultureInfo.InvariantCulture);
		if (evaluation && buildDate < DateTime.Now.AddDays(-60.0))
		{
			throw new Exception(string.Format("The evaluation license has expired on {0}.", buildDate.AddDays(60.0)));
		}
		string title = BuildInfo.Title;
		bool valid = false;
		foreach (string product in products)
		{
			string name = product.Trim();
			// A product matches by library name or title, case-insensitively. An Xls entry also
			// covers this build when its title is the Spreadsheets one.
			if (name.Equals(BuildInfo.ProductName, StringComparison.InvariantCultureIgnoreCase)
				|| name.Equals(title, StringComparison.InvariantCultureIgnoreCase)
				|| (name.Equals(XlsTitle, StringComparison.InvariantCultureIgnoreCase)
					&& SpreadsheetsTitle.Equals(title, StringComparison.InvariantCultureIgnoreCase)))
			{
				valid = true;
				break;
			}
		}
		if (!valid)
		{
			throw new Exception("Invalid License. The license is not valid for this product:" + title);
		}
		// Subscription expiry is compared with the build date, not today, so builds made before it
		// keep working. Licence expiry is compared with the current time.
		if (subscriptionExpiry.HasValue && buildDate > subscriptionExpiry.Value)
		{
			throw new Exception(string.Format("The subscription of this license has expired on {0}.", subscriptionExpiry.Value));
		}
		if (licenseExpiry.HasValue && DateTime.Now > licenseExpiry.Value)
		{
			throw new Exception(string.Format("The license has expired on {0}.", licenseExpiry.Value));
		}
		// The write is locked, but the early-return checks read the flag without the lock.
		lock (syncRoot)
		{
			licensed = true;
		}
	}

	private static string[] ReadProducts(XmlDocument document)
	{
		XmlNodeList nodes = document.SelectNodes("/License/Product");
		if (nodes == null || nodes.Count == 0)
		{
			throw new Exception("Invalid license file: unknown product.");
		}
		if (nodes.Count == 1)
		{
			// A single Product node may list names separated by commas. With several nodes, each
			// node is one name and nothing is split; the caller trims each name.
			return nodes[0].InnerText.Split(',');
		}
		string[] products = new string[nodes.Count];
		for (int i = 0; i < nodes.Count; i++)
		{
			products[i] = nodes[i].InnerText;
		}
		return products;
	}

	private static DateTime? ReadDate(XmlDocument document, string path)
	{
		XmlNode node = document.SelectSingleNode(path);
		if (node == null)
		{
			return null;
		}
		// The date must be in MM/dd/yyyy form under the invariant culture, or ParseExact throws
		// FormatException.
		return DateTime.ParseExact(node.InnerText, "MM/dd/yyyy", CultureInfo.InvariantCulture);
	}

	private static bool VerifySignature(XmlDocument document)
	{
		XmlNode hash = document.SelectSingleNode("/License/Hash");
		if (hash == null)
		{
			return false;
		}
		// Removes the Hash node from the caller's loaded document, because the signature covers
		// the XML without it.
		document.DocumentElement.RemoveChild(hash);
		// The signed data is the UTF-8 bytes of OuterXml, so any difference in the serialized text
		// makes verification fail.
		byte[] data = Encoding.UTF8.GetBytes(document.OuterXml);
		byte[] signature;
		try
		{
			signature = Convert.FromBase64String(hash.InnerText);
		}
		catch (FormatException)
		{
			return false;
		}
		using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
		{
			rsa.FromXmlString(PublicKey);
			using (SHA1 sha1 = SHA1.Create())
			{
				return rsa.VerifyData(data, sha1, signature);
			}
		}
	}

	private static Stream OpenLicense(string file, Assembly assembly)
	{
		// The search order is: the path as given, the library's folder, the given assembly's
		// folder, the entry assembly's folder, and then the assembly's embedded resources.
		if (File.Exists(file))
		{
			return File.OpenRead(file);
		}
		string path = Path.Combine(Path.GetDirectoryName(typeof(LicenseValidator).Assembly.Location), file);
		if (File.Exists(path))
		{
			return File.OpenRead(path);
		}
		path = Path.Combine(Path.GetDirectoryName(assembly.Location), file);
		if (File.Exists(path))
		{
			return File.OpenRead(path);
		}
		Assembly entry = Assembly.GetEntryAssembly();
		if (entry != null)
		{
			path = Path.Combine(Path.GetDirectoryName(entry.Location), file);
			if (File.Exists(path))
			{
				return File.OpenRead(path);
			}
		}
		foreach (string name in assembly.GetManifestResourceNames())
		{
			// The first resource whose name contains the file name, ignoring case, is used.
			if (name.IndexOf(file, StringComparison.InvariantCultureIgnoreCase) > -1)
			{
				return assembly.GetManifestResourceStream(name);
			}
		}
		throw new FileNotFoundException(string.Format("Cannot find license '{0}'.", file), file);
	}
}
