/*
 * Loads a signed XML license, checks it against the running product and records whether the
 * process is licensed. A license is found by OpenLicenseStream, and ApplyLicense then runs
 * VerifySignature, ParseLicenseXml and the product and expiry checks in that order. The static
 * instance holds the licensed state shared by the whole process, and CurrentState and IsLicensed
 * read it. Once that state is Licensed, every later load or apply call returns without reading
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using RsaVerifier = System.Security.Cryptography.RSACryptoServiceProvider;

internal class LicenseManager
{
	private string[] products;
	private string serialNumber;
	private SubscriptionType subscription;
	private DateTime? subscriptionExpiry;
	private DateTime? licenseExpiry;
	private LicenseState state;
	private static object syncRoot = new object();
	/// <summary>
	/// Shared record of the process-wide license state; ApplyLicense writes it under syncRoot, and
	/// the load methods check it before doing any work.
	/// </summary>
	private static LicenseManager instance = new LicenseManager();
	public LicenseManager()
	{}
	public void LoadDefaultLicense()
	{
		LoadLicense(ProductInfo.LicenseFileName, typeof (LicenseManager).Assembly);
	}
	public void LoadLicense(string A_0)
	{
		// The assembly that called this method supplies the extra directory and the embedded
		// resources that OpenLicenseStream searches.
		LoadLicense(A_0, Assembly.GetCallingAssembly());
	}
	public void LoadLicense(string A_0, Assembly A_1)
	{
		if (LicenseManager.instance.State != LicenseState.Licensed)
		{
			// The stream opened here is owned and disposed by this using block, including when
			// ApplyLicense throws.
			using (Stream on = OpenLicenseStream(A_0, A_1))
			{
				ApplyLicense(on);
			}
		}
	}

	public void ApplyLicense(Stream A_0)
	{
		if (LicenseManager.instance.State == LicenseState.Licensed)
		{
			return;
		}
		XmlDocument on = new XmlDocument();
		on.Load(A_0);
		// A bad signature returns without an exception and leaves the state unchanged, so the
		// caller only sees it through CurrentState.
		if (!VerifySignature(on))
		{
			return;
		}
		this.ParseLicenseXml(on);
		// The third part of the file version is read as a yyMMdd build date; the expiry checks
		// below compare against it.
		DateTime buildDate = DateTime.ParseExact(ProductInfo.GetBuildNumber(), "yyMMdd", CultureInfo.InvariantCulture);
		// An evaluation license works only with builds less than 60 days old, counted from the
		// build date and not from when the license was issued.
		if (this.Subscription == SubscriptionType.Evaluation && buildDate < DateTime.Now.AddDays(-60.0))
		{
			throw new Exception(string.Format("The evaluation license has expired on {0}. Please download the latest version or contact valrozo.", buildDate.AddDays(60.0)));
		}
		bool add = false;
		string[] and = this.Products;
		for (int i = 0; i < and.Length; i++)
		{
			string text = and[i];
			// A product entry matches when it is the suite name or the current assembly title, or
			// when it is the Xls name and the title is the Spreadsheets name.
			if (text.Equals(ProductInfo.SuiteProductName, StringComparison.InvariantCultureIgnoreCase)
				|| text.Equals(ProductInfo.GetTitle(), StringComparison.InvariantCultureIgnoreCase)
				|| (text.Equals(ProductInfo.XlsProductName, StringComparison.InvariantCultureIgnoreCase)
					&& ProductInfo.GetTitle().Equals(ProductInfo.SpreadsheetsProductName, StringComparison.InvariantCultureIgnoreCase)))
			{
				add = true;
				break;
			}
		}
		if (!add)
		{
			throw new Exception("Invalid License. The license is not valid for this product:" + ProductInfo.GetTitle());
		}
		// Subscription expiry is compared with the build date, not today, so builds made before
		// expiry keep working after that date while newer builds are refused.
		if (this.SubscriptionExpiry.HasValue && buildDate > this.SubscriptionExpiry.GetValueOrDefault())
		{
			throw new Exception(string.Format("The subscription of this license has expired on {0}.", this.SubscriptionExpiry));
		}
		// License expiry is compared with the current clock, so the license stops working after
		// that date whatever the build.
		if (this.LicenseExpiry.HasValue && DateTime.Now > this.LicenseExpiry.GetValueOrDefault())
		{
			throw new Exception(string.Format("The license has expired on {0}.", this.LicenseExpiry));
		}
		// Both this object and the shared instance are marked, and only after every check has
		// passed.
		this.State = LicenseState.Licensed;
		lock (LicenseManager.syncRoot)
		{
			LicenseManager.instance.State = LicenseState.Licensed;
		}
	}
	public void LoadLicenseFile(string A_0)
	{
		using (EncodedTextStream on = new EncodedTextStream(A_0, Encoding.UTF8))
		{
			this.ApplyLicense(on);
		}
	}
	internal static LicenseState CurrentState()
	{
		return LicenseManager.instance.State;
	}
	internal static bool IsLicensed()
	{
		return LicenseManager.CurrentState() == LicenseState.Licensed;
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
	private LicenseState State
	{
		get { return this.state; }
		set { this.state = value; }
	}
	internal void ParseLicenseXml(XmlDocument A_0)
	{
		// Each /License/Product element adds one product; if there are none, a single element is
		// split on commas instead.
		XmlNodeList xmlNodeList = A_0.SelectNodes("/License/Product");
		if (xmlNodeList != null && xmlNodeList.Count > 0)
		{
			this.Products = new string[xmlNodeList.Count];
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				this.Products[i] = xmlNodeList[i].InnerText;
			}
		}
		else
		{
			XmlNode productNode = A_0.SelectSingleNode("/License/Product");
			if (productNode != null)
			{
				this.Products = productNode.InnerText.Split(new char[]
				{
					','
				});
			}
		}
		if (this.Products == null || xmlNodeList.Count == 0)
		{
			throw new Exception("Invalid license file: unknown product.");
		}
		XmlNode node = A_0.SelectSingleNode("/License/Subscription");
		if (node == null)
		{
			throw new Exception("Invalid license file: subscription type.");
		}
		string innerText = node.InnerText;
		// Subscription names are matched ignoring case; any value other than the four known names
		// throws.
		if (string.Compare("Evaluation", innerText, true) == 0)
		{
			this.Subscription = SubscriptionType.Evaluation;
		}
		else if (string.Compare("SiteOEM", innerText, true) == 0)
		{
			this.Subscription = SubscriptionType.SiteOEM;
		}
		else if (string.Compare("DeveloperEnterprise", innerText, true) == 0)
		{
			this.Subscription = SubscriptionType.DeveloperEnterprise;
		}
		else
		{
			if (string.Compare("SiteEnterprise", innerText, true) != 0)
			{
				throw new Exception("Invalid license file: unknown subscription type.");
			}
			this.Subscription = SubscriptionType.SiteEnterprise;
		}
		XmlNode node2 = A_0.SelectSingleNode("/License/SN");
		if (node2 != null)
		{
			this.SerialNumber = node2.InnerText;
		}
		XmlNode subscriptionExpiryNode = A_0.SelectSingleNode("/License/SubscriptionExpiry");
		if (subscriptionExpiryNode != null)
		{
			// Both expiry dates must be written exactly as MM/dd/yyyy, or ParseExact throws a
			// FormatException.
			this.SubscriptionExpiry = new DateTime?(DateTime.ParseExact(subscriptionExpiryNode.InnerText, "MM/dd/yyyy", CultureInfo.InvariantCulture));
		}
		XmlNode licenseExpiryNode = A_0.SelectSingleNode("/License/LicenseExpiry");
		if (licenseExpiryNode != null)
		{
			this.LicenseExpiry = new DateTime?(DateTime.ParseExact(licenseExpiryNode.InnerText, "MM/dd/yyyy", CultureInfo.InvariantCulture));
		}
		// Only an evaluation license may leave out both expiry dates.
		if (!this.SubscriptionExpiry.HasValue && !this.LicenseExpiry.HasValue && this.Subscription != SubscriptionType.Evaluation)
		{
			throw new Exception("Invalid license file: unknown SubscriptionExpiry or LicenseExpiry.");
		}
	}
	private static bool VerifySignature(XmlDocument A_0)
	{
		bool result;
		using (RsaVerifier on = new RsaVerifier(1024))
		{
			on.FromXmlString("<RSAKeyValue><Modulus>pIbEs8fSqfz3FyeqGKpUwjgPlekVadErng7dmpbkFh/RRBNacBjBHEOHRTQ/U/Ja5+4gr0ld4FdoB1tSth9pQLigG4o6q2iDtjRbrFX69v6ezFUxl7mDLz9sOSlQiYJRlC/sIHWxKEATLC5mdzsximxCnLGd+v2sMt0JH276mZc=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");
			XmlNode xmlNode = A_0.SelectSingleNode("/License/Hash");
			// The Hash element must be removed before the document is serialized, because the
			// signature covers the XML without it; the document passed in is changed by this.
			A_0.DocumentElement.RemoveChild(xmlNode);
			byte[] bytes = Encoding.UTF8.GetBytes(A_0.OuterXml);
			byte[] array = Convert.FromBase64String(xmlNode.InnerText);
			using (SHA1CryptoServiceProvider sHA1CryptoServiceProvider = new SHA1CryptoServiceProvider())
			{
				// Checks the base64 signature over the UTF-8 bytes of the remaining XML, using
				// SHA-1 and the embedded 1024-bit public key.
				result = on.VerifyData(bytes, sHA1CryptoServiceProvider, array);
			}
		}
		return result;
	}
	private static Stream OpenLicenseStream(string A_0, Assembly A_1)
	{
		// Search order is the path as given, then the directories of the executing assembly, the
		// given assembly and the entry assembly, and the first file found wins.
		string text = A_0;
		Assembly entryAssembly;
		if (File.Exists(text))
		{
			return File.OpenRead(text);
		}
		text = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), A_0);
		if (File.Exists(text))
		{
			return File.OpenRead(text);
		}
		text = Path.Combine(Path.GetDirectoryName(A_1.Location), A_0);
		if (File.Exists(text))
		{
			return File.OpenRead(text);
		}
		if ((entryAssembly = Assembly.GetEntryAssembly()) != null)
		{
			text = Path.Combine(Path.GetDirectoryName(entryAssembly.Location), A_0);
			if (File.Exists(text))
			{
				return File.OpenRead(text);
			}
		}
		// As a last step, the first manifest resource whose name contains the file name, ignoring
		// case, is returned; if none is found, an exception is thrown.
		string[] manifestResourceNames = A_1.GetManifestResourceNames();
		string[] array = manifestResourceNames;
		for (int i = 0; i < array.Length; i++)
		{
			string text2 = array[i];
			if (text2.IndexOf(A_0, StringComparison.InvariantCultureIgnoreCase) > -1)
			{
				Stream manifestResourceStream = A_1.GetManifestResourceStream(text2);
				return manifestResourceStream;
			}
		}
		throw new Exception(string.Format("Cannot find license '{0}'.", A_0));
	}
}
