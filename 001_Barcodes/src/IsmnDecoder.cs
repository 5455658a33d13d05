/*
 * Reuses the EAN-13 reader's decoding unchanged, overriding only the format flag value it reports.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Web;
using System.Xml.Schema;

internal class IsmnDecoder : Ean13Reader {
	internal override long GetFormatFlags() {
		return 0x400000000000;
	}
	public IsmnDecoder() {
	}
}
