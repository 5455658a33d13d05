/*
 * Loads an image from a Bitmap, a file or a stream, keeps its own copy plus a pixel reader chosen
 * by pixel format, and exposes both with the scan settings through ScanSource overrides. Scan
 * wraps the scanner and an empty placement list in a context and hands it to the stage from
 * CreateScanRunner, whose Collect fills the list. Each placement then becomes one TBarcode. The
 * sealed subclass swaps the default stage for ReaderRegistry<TRenderer>.
 */
using ScanContext = DecodeContext;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using Valrozo.Barcodes;

internal partial class BitmapBarcodeScanner<TBarcode> : ScanSource where TBarcode : BarcodeObject, new()
{
	private bool inverted;

	private PixelReader pixelSource;

	private bool mirrored;

	private bool partial;

	private bool complete;

	private int imageWidth;

	private int imageHeight;

	private ResultHandler resultHandler;

	/// <summary>
	/// Read back through GetEvaluationLimit; it is changed by SetEvaluationLimit or ScanWithLimit.
	/// </summary>
	private long evaluationLimit = 16777216L;

	/// <summary>
	/// With the parameterless constructor this 1x1 bitmap stays while imageWidth and imageHeight
	/// are zero, so GetPixelValue returns 255 for every coordinate.
	/// </summary>
	private Bitmap bitmap = new Bitmap(1, 1);

	private bool scanEnabled = true;

	private Color backColor = Valrozo.Barcodes.ColorPalette.OrangeColor;

	private Orientation mode = Orientation.Quarter;

	private Rectangle scanRegion = Rectangle.Empty;

	private int sampleStep = 5;

	private ScanOptions scanOptions = new ScanOptions();

	internal BitmapBarcodeScanner()
	{
	}

	internal BitmapBarcodeScanner(Bitmap image)
	{
		SourceImage = image;
	}

	internal BitmapBarcodeScanner(string fileName)
	{
		SourceImage = new Bitmap(fileName);
	}

	internal BitmapBarcodeScanner(Stream stream)
	{
		SourceImage = new Bitmap(stream);
	}

	/// <summary>
	/// Fields are nulled after disposal, so a second call does nothing.
	/// </summary>
	internal void ReleaseResources(bool disposing)
	{
		if (bitmap != null)
		{
			bitmap.Dispose();
			bitmap = null;
		}
		if (pixelSource != null)
		{
			pixelSource.Dispose();
			pixelSource = null;
		}
	}

	internal void SetEvaluationLimit(long limit)
	{
		evaluationLimit = limit;
	}

	private Bitmap SourceImage
	{
		get
		{
			return bitmap;
		}
		// Width and height are recorded before the old bitmap and reader are disposed, and the
		// bitmap is copied so the caller keeps ownership of value.
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			imageWidth = value.Width;
			imageHeight = value.Height;
			if (bitmap != null)
			{
				bitmap.Dispose();
				bitmap = null;
			}
			if (pixelSource != null)
			{
				pixelSource.Dispose();
				pixelSource = null;
			}
			bitmap = new Bitmap(value);
			// BrightnessImage serves formats not matched below; each listed format replaces it
			// with a reader for its layout, and premultiplied and straight alpha share a reader,
			// as with Format32bppPArgb and Format32bppArgb both using Argb32GrayReader.
			pixelSource = new BrightnessImage(value);
			PixelFormat pixelFormat = value.PixelFormat;
			if (pixelFormat == PixelFormat.Format1bppIndexed)
			{
				pixelSource = new IndexedBitReader(value);
			}
			else if (pixelFormat == PixelFormat.Format4bppIndexed)
			{
				pixelSource = new Indexed4BitReader(value);
			}
			else if (pixelFormat == PixelFormat.Format8bppIndexed)
			{
				pixelSource = new Indexed8BitReader(value);
			}
			else if (pixelFormat == PixelFormat.Format16bppRgb565)
			{
				pixelSource = new Rgb565Reader(value);
			}
			else if (pixelFormat == PixelFormat.Format16bppGrayScale)
			{
				pixelSource = new Rgb555Reader(value);
			}
			else if (pixelFormat == PixelFormat.Format24bppRgb)
			{
				pixelSource = new Rgb24GrayReader(value);
			}
			else if (pixelFormat == PixelFormat.Format32bppRgb)
			{
				pixelSource = new Rgb32GrayReader(value);
			}
			else if (pixelFormat == PixelFormat.Format32bppPArgb)
			{
				pixelSource = new Argb32GrayReader(value);
			}
			else if (pixelFormat == PixelFormat.Format32bppArgb)
			{
				pixelSource = new Argb32GrayReader(value);
			}
			else if (pixelFormat == PixelFormat.Format48bppRgb)
			{
				pixelSource = new RgbPixelSource(value);
			}
			else if (pixelFormat == PixelFormat.Format64bppPArgb)
			{
				pixelSource = new Argb64PixelSource(value);
			}
			else if (pixelFormat == PixelFormat.Format64bppArgb)
			{
				pixelSource = new Argb64PixelSource(value);
			}
			else if (pixelFormat == PixelFormat.Format16bppRgb555)
			{
				pixelSource = new Rgb555AverageReader(value);
			}
			else if (pixelFormat == PixelFormat.Format16bppArgb1555)
			{
				pixelSource = new Rgb555AverageReader(value);
			}
		}
	}

	/// <summary>
	/// Appends to the given list and returns that same instance, in placement order. A checksum is
	/// set and marked valid only when Index() is above zero; otherwise only Code is filled.
	/// </summary>
	internal static BarcodeObjectList CollectBarcodes(BarcodeObjectList list, PlacementList segments)
	{
		for (int index = 0; index < segments.Count; index++)
		{
			WordPlacement current = segments.ItemAt(index);
			TBarcode barcode = new TBarcode();
			barcode.Code = current.Word();
			if (current.Index() > 0)
			{
				barcode.SetCheckSum(current.Label());
				barcode.SetChecksumValid(true);
			}
			list.Add(barcode);
		}
		return list;
	}

	/// <summary>
	/// Virtual so subclasses can pick the processing stage; the context argument is unused here.
	/// </summary>
	internal virtual IProcessingStage CreateScanRunner(ScanContext context)
	{
		return new SimpleScanRunner();
	}

	/// <summary>
	/// Order matters: the context must share the segments list, because Collect fills it and
	/// CollectBarcodes reads it afterwards.
	/// </summary>
	internal BarcodeObjectList Scan()
	{
		PrepareScan();
		BarcodeObjectList result = new BarcodeObjectList();
		PlacementList segments = new PlacementList();
		ScanContext context = new ScanContext(this, segments);
		IProcessingStage stage = CreateScanRunner(context);
		stage.Collect(context);
		return CollectBarcodes(result, segments);
	}

	/// <summary>
	/// The limit is stored in the field, so it stays in effect for later Scan calls too.
	/// </summary>
	internal BarcodeObjectList ScanWithLimit(long limit)
	{
		evaluationLimit = limit;
		PrepareScan();
		BarcodeObjectList result = new BarcodeObjectList();
		PlacementList segments = new PlacementList();
		ScanContext context = new ScanContext(this, segments);
		IProcessingStage stage = CreateScanRunner(context);
		stage.Collect(context);
		return CollectBarcodes(result, segments);
	}

	private void PrepareScan()
	{
	}

	/// <summary>
	/// The region check runs first; an empty scanRegion means the whole image. For a 100x50 image
	/// with no region, (100, 10) fails x &gt;= imageWidth and returns 255, the same value given for
	/// points outside a set region.
	/// </summary>
	internal override int GetPixelValue(int x, int y)
	{
		if (!scanRegion.IsEmpty && !scanRegion.Contains(x, y))
		{
			return 255;
		}
		if (x < 0 || y < 0 || x >= imageWidth || y >= imageHeight)
		{
			return 255;
		}
		return pixelSource.GetPixel(x, y);
	}

	internal override Color GetBackColor()
	{
		return backColor;
	}

	internal override bool IsInverted()
	{
		return inverted;
	}

	internal override Bitmap GetSourceBitmap()
	{
		return bitmap;
	}

	/// <summary>
	/// Reads the stored bitmap, whereas GetImageHeight returns the size captured when SourceImage
	/// was set; after the setter both agree.
	/// </summary>
	internal override int GetBitmapHeight()
	{
		return bitmap.Height;
	}

	internal override int GetBitmapWidth()
	{
		return bitmap.Width;
	}

	internal override bool IsMirrored()
	{
		return mirrored;
	}

	internal override bool IsScanEnabled()
	{
		return scanEnabled;
	}

	internal override Bitmap GetBitmap()
	{
		return bitmap;
	}

	internal override Rectangle GetScanRegion()
	{
		return scanRegion;
	}

	internal override PixelReader GetPixelSource()
	{
		return pixelSource;
	}

	internal override Orientation GetMode()
	{
		return mode;
	}

	internal override int GetImageWidth()
	{
		return imageWidth;
	}

	internal override int GetImageHeight()
	{
		return imageHeight;
	}

	internal override ScanOptions GetScanOptions()
	{
		return scanOptions;
	}

	internal override ResultHandler GetResultHandler()
	{
		return resultHandler;
	}

	internal override bool IsPartial()
	{
		return partial;
	}

	internal override int GetSampleStep()
	{
		return sampleStep;
	}

	internal override long GetEvaluationLimit()
	{
		return evaluationLimit;
	}

	internal override void SetResultHandler(ResultHandler handler)
	{
		resultHandler = handler;
	}

	internal override bool IsComplete()
	{
		return complete;
	}
}

/// <summary>
/// Adds no state; it only routes scanning through ReaderRegistry&lt;TRenderer&gt; by overriding
/// CreateScanRunner.
/// </summary>
internal sealed class EncodingBarcodeScanner<TBarcode, TRenderer> : BitmapBarcodeScanner<TBarcode> where TBarcode : BarcodeObject, new() where TRenderer : SymbolDecoder, new()
{
	internal EncodingBarcodeScanner(Bitmap image)
		: base(image)
	{
	}

	internal EncodingBarcodeScanner(Stream stream)
		: base(stream)
	{
	}

	internal EncodingBarcodeScanner(string fileName)
		: base(fileName)
	{
	}

	/// <summary>
	/// A new registry is created on each scan, and the context is not passed to it.
	/// </summary>
	internal override IProcessingStage CreateScanRunner(ScanContext context)
	{
		return new ReaderRegistry<TRenderer>();
	}
}
