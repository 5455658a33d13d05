using System.IO;
using System.Text;
using Valrozo.Documents.Xls;
using Xunit;

public class LicenseTests
{
	// A licence whose signature does not verify returns silently and leaves the library
	// unlicensed, so a later validation still looks for its file (a licensed state would return first).
	[Fact]
	public void UnsignedLicenseLeavesLibraryUnlicensed()
	{
		string xml = "<License><Product>Valrozo.Documents.Xls</Product><Subscription>SiteOEM</Subscription>"
			+ "<LicenseExpiry>01/01/2099</LicenseExpiry><Hash>AAAA</Hash></License>";
		XlsLicenseManager manager = new XlsLicenseManager();
		manager.ValidateLicense(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
		Assert.Throws<FileNotFoundException>(() => manager.ValidateLicense("absent-license.xml"));
	}
}
