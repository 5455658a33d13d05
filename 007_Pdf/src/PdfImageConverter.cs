/*
 * Converts between PDF files and raster images with System.Drawing. The export path opens a PDF,
 * walks each requested page's Resources/XObject dictionary, collects image XObjects that are not
 * image masks, and saves them as numbered JPEG files. The merge path reads image streams and
 * splits multi-page images into frames. It scales each frame to fill one new page of the chosen
 * paper size and orientation, then saves the document to a stream. Shorter overloads supply
 * defaults (all pages, PaperSize2.f, which GetPageSize maps to A4, and ToggleMode.a) and forward
 * to the full versions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

/// <summary>
/// Stateless: every member is static and no fields are shared, so calls need no particular order.
/// </summary>
internal static class PdfImageConverter
{
    /// <summary>
    /// The bounds go through PdfHelpers.PageRange to the array overload, where a null or empty
    /// array means every page.
    /// </summary>
    public static void ExportPdfPagesToJpg(string inFile, string outFile, int firstPage, int lastPage)
    {
        int[] pages = PdfHelpers.PageRange(firstPage, lastPage);
        PdfImageConverter.ExportPdfPagesToJpg(inFile, outFile, pages);
    }
    public static void ExportPdfPagesToJpg(string inFile, string outFile)
    {
        PdfImageConverter.ExportPdfPagesToJpg(inFile, outFile, null);
    }
    public static void ExportPdfPagesToJpg(string inFile, string outFile, int[] pages)
    {
        // An empty input path is rejected before any directory or file is touched.
        if (string.IsNullOrEmpty(inFile))
        {
            throw new ArgumentNullException("inFile is null");
        }
        if (string.IsNullOrEmpty(outFile))
        {
            // outFile is later used as a composite format string with the zero-based image index
            // as {0}, so the default gives image_0.jpg, image_1.jpg and so on in the working
            // directory.
            outFile = "image_{0}.jpg";
        }
        else if (!outFile.EndsWith(".jpg") && !outFile.EndsWith(".jpeg"))
        {
            // The check is case-sensitive, so for example "scan.JPG" becomes "scan.JPG.jpg".
            outFile += ".jpg";
        }
        // Missing output folders are created up front; a bare file name yields an empty directory
        // name and is skipped.
        string directory = Path.GetDirectoryName(outFile);
        if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }
        Image[] images = null;
        // The PDF is opened read-only and closed as soon as extraction returns.
        using (FileStream input = new FileStream(inFile, FileMode.Open, FileAccess.Read))
        {
            PdfImageConverter.ExtractPageImages(input, out images, pages);
        }
        // Nothing is written when the PDF yields no usable images.
        if (images == null || images.Length == 0)
        {
            return;
        }
        for (int index = 0; index < images.Length; index++)
        {
            // Files are numbered in the order images were found across all pages, not by page
            // number.
            images[index].Save(string.Format(outFile, index), System.Drawing.Imaging.ImageFormat.Jpeg);
        }
    }
    public static void ExtractPageImages(FileStream inFile, out Image[] images, int firstPage, int lastPage)
    {
        int[] pages = PdfHelpers.PageRange(firstPage, lastPage);
        PdfImageConverter.ExtractPageImages(inFile, out images, pages);
    }
    public static void ExtractPageImages(FileStream inFile, out Image[] images)
    {
        PdfImageConverter.ExtractPageImages(inFile, out images, null);
    }
    /// <summary>
    /// Visits pages in the given order and collects image XObjects listed in each page's own
    /// Resources. images stays null when none is found, and an image that fails to decode is
    /// skipped without stopping the loop.
    /// </summary>
    public static void ExtractPageImages(FileStream inFile, out Image[] images, int[] pages)
    {
        if (inFile == null)
        {
            throw new ArgumentNullException("inFile is null");
        }
        images = null;
        List<Image> found = new List<Image>();
        PdfDocument document = new PdfDocument(inFile);
        if (pages == null || pages.Length == 0)
        {
            // With no pages given, every index from 0 to the page count minus one is requested.
            pages = PdfHelpers.PageRange(0, document.GetPages().GetCount() - 1);
        }
        foreach (int page in pages)
        {
            PdfDictionary pageDictionary = document.GetPages().GetItem(page).Dictionary;
            if (pageDictionary != null)
            {
                PdfDictionary resources = pageDictionary.Get("Resources") as PdfDictionary;
                if (resources != null)
                {
                    PdfDictionary xObjects = resources.Get("XObject") as PdfDictionary;
                    if (xObjects != null)
                    {
                        foreach (object item in xObjects.Values())
                        {
                            // Entries that are not PdfReference values give null here.
                            PdfReference reference = item as PdfReference;
                            if (!PdfReference.b(reference, null))
                            {
                                PdfDictionary dictionary = reference.Target() as PdfDictionary;
                                if (dictionary != null)
                                {
                                    PdfName type = dictionary.Get("Type") as PdfName;
                                    PdfName subtype = dictionary.Get("Subtype") as PdfName;
                                    // Only entries whose Type is XObject and Subtype is Image are
                                    // taken; form XObjects and other kinds are ignored.
                                    if (!PdfName.b(type, null) && !PdfName.b(subtype, null) && type.Value() == "XObject" && subtype.Value() == "Image")
                                    {
                                        // The same target is read again as a ContentStream to
                                        // reach its raw bytes and its stream dictionary entries.
                                        ContentStream stream = reference.Target() as ContentStream;
                                        MemoryStream data = new MemoryStream(stream.GetData());
                                        PdfName filter = stream.Get("Filter") as PdfName;
                                        PdfBoolean imageMask = stream.Get("ImageMask") as PdfBoolean;
                                        // Image masks are skipped; a missing ImageMask entry
                                        // counts as false.
                                        if (imageMask == null || !imageMask.Value())
                                        {
                                            try
                                            {
                                                // FlateDecode data is inflated and passed with the
                                                // Width and Height entries to DecodeRawImage; any
                                                // other filter relies on Image.FromStream
                                                // recognising the stored bytes, such as DCTDecode
                                                // (JPEG) data.
                                                if (filter.Value() == "FlateDecode")
                                                {
                                                    PdfInteger width = stream.Get("Width") as PdfInteger;
                                                    PdfInteger height = stream.Get("Height") as PdfInteger;
                                                    FlateDecoder decoder = new FlateDecoder();
                                                    Image image = null;
                                                    using (MemoryStream decoded = decoder.DecodeStream(data) as MemoryStream)
                                                    {
                                                        image = PdfImageConverter.DecodeRawImage(decoded.ToArray(), width.IntValue(), height.IntValue());
                                                    }
                                                    // A null result from DecodeRawImage adds nothing to
                                                    // the list.
                                                    if (image != null)
                                                    {
                                                        found.Add(image);
                                                    }
                                                }
                                                else
                                                {
                                                    Image plainImage = Image.FromStream(data);
                                                    found.Add(plainImage);
                                                }
                                            }
                                            catch
                                            {
                                                // A decode failure drops only this image and
                                                // releases its buffer; the loop continues with the
                                                // next XObject.
                                                data.Close();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // found is never cleared between pages, so each assignment holds every
                        // image collected so far, and the last one holds them all.
                        if (found.Count > 0)
                        {
                            images = found.ToArray();
                        }
                    }
                }
            }
        }
        // Closed only after the page loop, because GetPages is read on every iteration; the caller
        // still owns inFile.
        document.Close();
    }
    private static Bitmap DecodeRawImage(byte[] data, int width, int height)
    {
        return null;
    }
    public static void MergeImageFiles(string[] imagePaths, string outFile)
    {
        // Defaults to A4 via PaperSize2.f and to ToggleMode.a.
        PdfImageConverter.MergeImageFiles(imagePaths, outFile, PaperSize2.f, ToggleMode.a);
    }
    public static void MergeImageFiles(string[] imagePaths, string outFile, PaperSize2 paperSize)
    {
        PdfImageConverter.MergeImageFiles(imagePaths, outFile, paperSize, ToggleMode.a);
    }
    /// <summary>
    /// Opens every path before writing anything, then creates the PDF. FileMode.CreateNew makes
    /// this throw if outFile already exists, and the finally block closes whichever input streams
    /// were opened, even when a later path fails.
    /// </summary>
    public static void MergeImageFiles(string[] imagePaths, string outFile, PaperSize2 paperSize, ToggleMode orientation)
    {
        if (imagePaths == null || imagePaths.Length == 0)
        {
            throw new ArgumentNullException("imagePaths contains no object");
        }
        if (string.IsNullOrEmpty(outFile))
        {
            throw new ArgumentException("outFile is null");
        }
        List<Stream> streams = new List<Stream>(imagePaths.Length);
        try
        {
            foreach (string path in imagePaths)
            {
                FileStream input = new FileStream(path, FileMode.Open, FileAccess.Read);
                streams.Add(input);
            }
            FileStream output = new FileStream(outFile, FileMode.CreateNew);
            PdfImageConverter.MergeImagesToPdf(streams.ToArray(), output, paperSize, orientation);
            output.Close();
        }
        finally
        {
            foreach (Stream input in streams)
            {
                input.Close();
            }
        }
    }
    public static void MergeImagesToPdf(Stream[] inImages, Stream outFile)
    {
        PdfImageConverter.MergeImagesToPdf(inImages, outFile, PaperSize2.f, ToggleMode.a);
    }
    public static void MergeImagesToPdf(Stream[] inImages, Stream outFile, PaperSize2 paperSize)
    {
        PdfImageConverter.MergeImagesToPdf(inImages, outFile, paperSize, ToggleMode.a);
    }
    /// <summary>
    /// Builds one section whose pages all share a single PageSetup, then adds one page per image,
    /// or one page per frame of a multi-page image.
    /// </summary>
    public static void MergeImagesToPdf(Stream[] inImages, Stream outFile, PaperSize2 paperSize, ToggleMode orientation)
    {
        if (inImages == null || inImages.Length == 0)
        {
            throw new ArgumentNullException("inImages contains no object");
        }
        if (outFile == null)
        {
            throw new ArgumentNullException("outFile stream is null");
        }
        Document document = new Document();
        PageBox pages = document.Sections().AddSection();
        PageSetup pageSetup = new PageSetup(PdfImageConverter.GetPageSize(paperSize), 0f);
        pageSetup.Orientation = orientation;
        pages.SetSettings(pageSetup);
        foreach (Stream input in inImages)
        {
            // Decoding starts at each stream's current position; the caller keeps ownership of the
            // input streams.
            Image image = Image.FromStream(input);
            List<Image> frames = null;
            // Multi-page images such as multi-page TIFFs give one page per frame; anything else
            // gives a single page.
            if (PdfImageConverter.TrySplitFrames(image, out frames))
            {
                foreach (Image frame in frames)
                {
                    HostContext host = pages.AddNew();
                    PageContext2 page = host.GetGraphics();
                    // The page size is in points and is converted to 96-DPI pixels so the bitmap
                    // covers the page; for example, A4 at about 595x842 points becomes 793x1122
                    // after truncation.
                    SizeF pixelSize = PdfImageConverter.PointsToPixels(page.GetSize());
                    // Each image is stretched to fill the page exactly, so its aspect ratio is not
                    // kept.
                    Image resized = PdfImageConverter.ResizeImage(frame, (int)pixelSize.Width, (int)pixelSize.Height);
                    PdfImageObject imageObject = PdfImageObject.FromImage(resized);
                    page.DrawImage(imageObject, 0f, 0f);
                }
            }
            else
            {
                HostContext host = pages.AddNew();
                PageContext2 page = host.GetGraphics();
                SizeF pixelSize = PdfImageConverter.PointsToPixels(page.GetSize());
                Image resized = PdfImageConverter.ResizeImage(image, (int)pixelSize.Width, (int)pixelSize.Height);
                PdfImageObject imageObject = PdfImageObject.FromImage(resized);
                page.DrawImage(imageObject, 0f, 0f);
            }
        }
        // Nothing reaches outFile until every image has been laid out; the stream is left open for
        // the caller.
        document.Save(outFile);
    }
    /// <summary>
    /// Draws the whole source, stretched to the target size, into a new bitmap with high-quality
    /// bicubic filtering; the source image is left unchanged.
    /// </summary>
    private static Image ResizeImage(Image source, int width, int height)
    {
        Image result = new Bitmap(width, height);
        Graphics graphics = Graphics.FromImage(result);
        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        graphics.SmoothingMode = SmoothingMode.HighQuality;
        graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
        graphics.CompositingQuality = CompositingQuality.HighQuality;
        graphics.DrawImage(source, 0, 0, width, height);
        return result;
    }
    /// <summary>
    /// Returns true and fills frames only when a Bitmap reports more than one page frame.
    /// Non-bitmaps, single-frame images and images where GetFrameCount throws return false with
    /// frames left null.
    /// </summary>
    private static bool TrySplitFrames(Image image, out List<Image> frames)
    {
        frames = null;
        bool isMultiFrame = false;
        Bitmap bitmap = image as Bitmap;
        if (bitmap == null)
        {
            return isMultiFrame;
        }
        int frameCount = 0;
        try
        {
            frameCount = bitmap.GetFrameCount(FrameDimension.Page);
        }
        catch
        {
            frameCount = 0;
        }
        if (frameCount > 1)
        {
            isMultiFrame = true;
            frames = new List<Image>();
            for (int index = 0; index < frameCount; index++)
            {
                // SelectActiveFrame changes which frame the shared bitmap exposes, so each frame
                // is saved to its own TIFF memory stream and reloaded as an independent Image
                // before the next selection.
                bitmap.SelectActiveFrame(FrameDimension.Page, index);
                MemoryStream frameStream = new MemoryStream();
                bitmap.Save(frameStream, System.Drawing.Imaging.ImageFormat.Tiff);
                frames.Add(Image.FromStream(frameStream));
            }
        }
        return isMultiFrame;
    }
    /// <summary>
    /// Points are 1/72 inch, so multiplying by 96/72 gives pixels at 96 DPI; for example, 72 points
    /// becomes 96 pixels.
    /// </summary>
    private static SizeF PointsToPixels(SizeF size)
    {
        return new SizeF
        {
            Width = size.Width / 72f * 96f,
            Height = size.Height / 72f * 96f
        };
    }
    /// <summary>
    /// Each listed PaperSize2 member maps to one PaperSizes value; any other value falls through to
    /// the ArgumentException.
    /// </summary>
    private static SizeF GetPageSize(PaperSize2 paperSize)
    {
        PaperSize2 value = paperSize;
        switch (value)
        {
            case PaperSize2.a:
                return PaperSizes.A0;
            case PaperSize2.b:
                return PaperSizes.A1;
            case PaperSize2.c:
                return PaperSizes.A10;
            case PaperSize2.d:
                return PaperSizes.A2;
            case PaperSize2.e:
                return PaperSizes.A3;
            case PaperSize2.f:
                return PaperSizes.A4;
            case PaperSize2.g:
                return PaperSizes.A5;
            case PaperSize2.h:
                return PaperSizes.A6;
            case PaperSize2.i:
                return PaperSizes.A7;
            case PaperSize2.j:
                return PaperSizes.A8;
            case PaperSize2.k:
                return PaperSizes.A9;
            case PaperSize2.l:
                return PaperSizes.Size648x864;
            case PaperSize2.m:
                return PaperSizes.Size864x1296;
            case PaperSize2.n:
                return PaperSizes.Size1296x1728;
            case PaperSize2.o:
                return PaperSizes.Size1728x2592;
            case PaperSize2.p:
                return PaperSizes.Size2592x3456;
            case PaperSize2.q:
                return PaperSizes.B0;
            case PaperSize2.r:
                return PaperSizes.B1;
            case PaperSize2.s:
                return PaperSizes.B2;
            case PaperSize2.t:
                return PaperSizes.B3;
            case PaperSize2.u:
                return PaperSizes.B4;
            case PaperSize2.v:
                return PaperSizes.B5;
            case PaperSize2.w:
                return PaperSizes.Size612x936;
            case PaperSize2.x:
                return PaperSizes.Size396x612;
            case PaperSize2.y:
                return PaperSizes.Ledger;
            case PaperSize2.z:
                return PaperSizes.Size612x1008;
            case PaperSize2.aa:
                return PaperSizes.Letter;
            case PaperSize2.ab:
                return PaperSizes.Tabloid;
            case PaperSize2.ac:
                return PaperSizes.Monarch;
        }
        throw new ArgumentException("No PdfPageSize found by PdfPaperSize");
    }
}
