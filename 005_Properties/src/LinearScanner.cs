/*
 * Each constructor hands its bitmap, stream or file to the base, and a(ScanContext) returns a new
 * PatternStrategy for TDecoder on each call.
 */
using System.Drawing;
using System.IO;

internal sealed class LinearScanner<TBarcode, TDecoder> : ScannerBase<TBarcode> where TBarcode : Barcode, new() where TDecoder : DecoderBase, new()
{
	internal LinearScanner(Bitmap image) : base(image)
	{
	}

	internal LinearScanner(Stream stream) : base(stream)
	{
	}

	internal LinearScanner(string file) : base(file)
	{
	}

	internal override FrameStrategy a(ScanContext context)
	{
		return new PatternStrategy<TDecoder>();
	}
}
