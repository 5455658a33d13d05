/*
 * Exercises CompressionLicenseManager on every path where no licence is accepted: a missing
 * default file, a missing named file, an unverified signature, malformed XML and a null stream.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Xunit;

namespace Valrozo.Documents.Compression.Tests
{
	public class LicenseTests
	{
		private static Stream Xml(string text)
		{
			return new MemoryStream(Encoding.UTF8.GetBytes(text));
		}

		[Fact]
		public void LicenceApiOnTheUnlicensedPath()
		{
			var manager = new CompressionLicenseManager();
			var missing = Assert.Throws<Exception>(() => manager.ValidateLicense());
			Assert.Equal("Cannot find license 'hash.xml'.", missing.Message);
			Assert.Throws<Exception>(() => manager.ValidateLicense("no-such-licence.xml"));
			// A signature that does not verify leaves the state as it is, without an error.
			manager.ValidateLicense(Xml("<License><Products><Product>Valrozo.Components.Suite</Product></Products><Hash>AAAA</Hash></License>"));
			Assert.Throws<XmlException>(() => manager.ValidateLicense(Xml("<License>")));
			// The cast on null selects the Stream overload rather than the string one.
			Assert.Throws<ArgumentNullException>(() => manager.ValidateLicense((Stream)null));
		}
	}
}
