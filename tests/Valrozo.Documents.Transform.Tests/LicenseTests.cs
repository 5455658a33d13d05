/*
 * Checks how TransformLicenseManager.ValidateLicense handles bad input: a missing file, XML that
 * ends before its root closes, and a well-formed license whose Hash does not verify. The first two
 * throw; the last returns and leaves the static LicenseManager state unlicensed.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Valrozo.Documents.Transform;
using Xunit;

public class LicenseTests
{
    [Fact]
    public void MissingLicenseFileThrows()
    {
        var manager = new TransformLicenseManager();
        var e = Assert.Throws<Exception>(() => manager.ValidateLicense("no-such-licence.lic"));
        Assert.Contains("Cannot find license", e.Message);
        // The overload without a path throws as well.
        Assert.Throws<Exception>(() => manager.ValidateLicense());
    }

    [Fact]
    public void MalformedXmlThrows()
    {
        var manager = new TransformLicenseManager();
        // The document stops inside Product, so XmlException from the XML reader comes through
        // unwrapped.
        Assert.Throws<XmlException>(() => manager.ValidateLicense(new MemoryStream(Encoding.UTF8.GetBytes("<License><Product>"))));
    }

    [Fact]
    public void WrongSignatureLeavesStateUnlicensed()
    {
        // Every element is present and the expiry is far ahead, so only the Hash decides the
        // outcome.
        string xml = "<License><Product>Valrozo.Documents.Transform</Product><Subscription>SiteOEM</Subscription>"
            + "<LicenseExpiry>01/01/2099</LicenseExpiry><Hash>" + Convert.ToBase64String(new byte[128]) + "</Hash></License>";
        new TransformLicenseManager().ValidateLicense(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
        Assert.False(LicenseManager.IsFullLicense());
    }
}
