/*
 * Reads linear barcodes from a bitmap, a file path or a stream by wrapping a LinearScanner whose
 * decoder type is LinearBarcodeDecoder. ReadResults asks the scanner for symbology value 8192 and
 * returns the list as an array. Close, Dispose and the finalizer release the scanner and clear the
 * field, so calling ReadResults afterwards dereferences null.
 */
using System;
using System.Drawing;
using System.IO;

public sealed class BarcodeReader3 : BarcodeEncoder
{
	private LinearScanner<BodyField, LinearBarcodeDecoder> scanner;

	public BarcodeReader3(Bitmap image)
	{
		if (image == null)
		{
			throw new ArgumentNullException("image");
		}
		this.scanner = new LinearScanner<BodyField, LinearBarcodeDecoder>(image);
	}

	public BarcodeReader3(string file)
	{
		if (string.IsNullOrEmpty(file))
		{
			throw new ArgumentNullException("file");
		}
		this.scanner = new LinearScanner<BodyField, LinearBarcodeDecoder>(file);
	}

	public BarcodeReader3(Stream stream)
	{
		if (stream == null)
		{
			throw new ArgumentNullException("stream");
		}
		this.scanner = new LinearScanner<BodyField, LinearBarcodeDecoder>(stream);
	}

	public void Close()
	{
		// The finally block clears the field even if a(true) throws, so a second Close or Dispose
		// skips the scanner call.
		try
		{
			if (this.scanner != null)
			{
				this.scanner.a(true);
			}
		}
		finally
		{
			this.scanner = null;
		}
	}

	public void Dispose()
	{
		this.Close();
	}

	public Barcode[] ReadResults()
	{
		BarcodeList list = this.scanner.b(8192L);
		return list.ToArray();
	}

	Barcode[] BarcodeEncoder.a()
	{
		return this.ReadResults();
	}

	~BarcodeReader3()
	{
		this.Dispose();
		GC.SuppressFinalize(this);
	}
}
