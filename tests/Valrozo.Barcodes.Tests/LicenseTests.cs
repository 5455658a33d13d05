/*
 * Checks license handling from outside the library: a missing license path fails with a message
 * that names it, a license whose Hash does not validate leaves both LicenseLoader and
 * ConditionGate reporting false, and ParseLicenseXml refuses an unknown Subscription or a missing
 * LicenseExpiry. It also pins the product title and build number.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Valrozo.Barcodes;
using Xunit;

public class LicenseTests
{
    [Fact]
    public void MissingLicenseFileIsReported()
    {
        // The path is relative to the working directory, so the test assumes no file of that name
        // exists there.
        Exception e = Assert.Throws<Exception>(() => new LicenseManager().ValidateLicense("no-such-license.xml"));
        Assert.Equal("Cannot find license 'no-such-license.xml'.", e.Message);
    }

    [Fact]
    public void TamperedLicenseLeavesTheLibraryUnlicensed()
    {
        // Product, Subscription and a far-off expiry are all well-formed, so the outcome rests on
        // how the Hash element is checked.
        string xml = "<License><Product>Valrozo.Barcodes</Product><Subscription>SiteOEM</Subscription>"
            + "<LicenseExpiry>01/01/2099</LicenseExpiry><Hash>" + Convert.ToBase64String(new byte[128]) + "</Hash></License>";
        // The license comes from a memory stream, which exercises the stream overload without
        // touching disk.
        new LicenseManager().ValidateLicense(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
        Assert.False(LicenseLoader.IsLicensed());
        Assert.False(ConditionGate.IsConditionMet());
    }

    [Fact]
    public void LicenseRulesRejectUnknownSubscriptionsAndMissingExpiry()
    {
        XmlDocument unknown = new XmlDocument();
        unknown.LoadXml("<License><Product>Valrozo.Barcodes</Product><Subscription>Forever</Subscription></License>");
        // ParseLicenseXml is called directly on an XmlDocument, so these rules are tested apart
        // from any hash check.
        Assert.Equal("Invalid license file: unknown subscription type.", Assert.Throws<Exception>(() => new LicenseLoader().ParseLicenseXml(unknown)).Message);
        XmlDocument noExpiry = new XmlDocument();
        noExpiry.LoadXml("<License><Product>Valrozo.Barcodes</Product><Subscription>SiteOEM</Subscription></License>");
        Assert.Throws<Exception>(() => new LicenseLoader().ParseLicenseXml(noExpiry));
        Assert.Equal("Valrozo.Barcodes", ProductInfo.GetProductTitle());
        Assert.Equal("261201", ProductInfo.GetBuildNumber());
    }
}
