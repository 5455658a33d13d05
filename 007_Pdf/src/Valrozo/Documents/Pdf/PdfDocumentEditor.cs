using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;

namespace Valrozo.Documents.Pdf {
    public class PdfDocumentEditor : IDisposable {
        PdfOutline outline;

        public PdfDocumentEditor()
        {
            // The position is reset to the start before PdfDocument reads the stream; without the
            // Seek, reading would begin wherever the first call left it. The memory stream is
            // disposed when the constructor returns.
            using (MemoryStream stream = new MemoryStream())
            {
                new Document().Save(stream);
                stream.Seek(0, SeekOrigin.Begin);
                this.document = new global::PdfDocument(stream);
            }
        }

        public PdfDocumentEditor(String filename)
        {
            // An empty name is rejected the same way as null, with ArgumentNullException.
            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename");
            }
            this.document = OpenDocument(filename);
        }

        public PdfDocumentEditor(String filename, String password)
        {
            // An empty password is rejected, so a file without a password has to use the
            // constructor that takes none.
            PdfHelpers.ThrowIfNot<ArgumentNullException>(!String.IsNullOrEmpty(filename), new object[] { "filename" });
            PdfHelpers.ThrowIfNot<ArgumentNullException>(!String.IsNullOrEmpty(password), new object[] { "password" });
            this.document = OpenDocument(filename, password);
        }

        public PdfDocumentEditor(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            // OpenDocument rewinds the stream first when it can seek.
            this.document = OpenDocument(stream);
        }

        public PdfDocumentEditor(Stream stream, String password)
        {
            PdfHelpers.ThrowIfNot<ArgumentNullException>(stream != null, new object[] { "stream" });
            PdfHelpers.ThrowIfNot<ArgumentNullException>(!String.IsNullOrEmpty(password), new object[] { "password" });
            this.document = OpenDocument(stream, password);
        }

        public PdfOutline Outline
        {
            get
            {
                if (document.GetOutlines() == null)
                {
                    document.AddOutlines();
                }
                // A new PdfOutline is built on every read, so two reads return different objects
                // and the field keeps only the latest one.
                outline = new PdfOutline(document);
                return outline;
            }
        }

        public void Merge(String filename)
        {
            this.AssertNotClosed();
            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename is null");
            }
            // Unlike Append and Insert, the file is opened through OpenStream, which tries
            // read-write access with a read-only fallback. A null password means no password is
            // passed.
            global::PdfDocument srcdoc = OpenDocument(OpenStream(filename), null);
            Document2.AppendAllPages(document, srcdoc);
            srcdoc.Close();
        }

        public void MergePageAsBackground(String filename, int pageIndex, int destStartIndex, int destEndIndex)
        {
            this.AssertNotClosed();
            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename is null");
            }
            if (destEndIndex < 0)
            {
                throw new ArgumentOutOfRangeException("destEndIndex");
            }
            if (destStartIndex > destEndIndex || destStartIndex < 0)
            {
                throw new ArgumentOutOfRangeException("destStartIndex");
            }
            global::PdfDocument srcdoc = OpenDocument(OpenStream(filename), null);
            // pageIndex can only be checked once the source is open, and it must be below the
            // source's page count.
            if (pageIndex < 0 || pageIndex >= srcdoc.GetPages().GetCount())
            {
                throw new ArgumentOutOfRangeException("pageIndex");
            }
            // Every destination page from destStartIndex to destEndIndex inclusive is processed,
            // so 2 and 4 touch pages 2, 3 and 4. Page indexes in this class are zero-based, as
            // SplitToPages and GetPageGraphics count from 0. A fresh mergedPage is built from the
            // source page on each pass and handed to srcdoc.GetPages().Remove at the end of that pass, so one
            // source page can serve any number of destination pages.
            for (int i = destStartIndex; i <= destEndIndex; i++)
            {
                Page destPage = document.GetPages().GetItem(i);
                Page srcPage = srcdoc.GetPages().GetItem(pageIndex);
                Page mergedPage = srcdoc.GetPages().AddCopy(srcdoc, srcPage);
                // Order matters here. The destination's own content is captured and drawn into
                // mergedPage first. destPage.GetLayers().ClearLayers() runs only after that, and the combined
                // mergedPage is placed back on destPage last. mergedPage was built from the source
                // page, and the destination content is painted into it afterwards, so it lies
                // above the source content; that is what leaves the source page as the background.
                Drawable bgContent = ToFormXObject(destPage);
                if (bgContent != null)
                {
                    mergedPage.GetGraphics().DrawDrawable(bgContent, PointF.Empty);
                }
                destPage.GetLayers().ClearLayers();

                Drawable fgContent = ToFormXObject(mergedPage);
                if (fgContent != null)
                {
                    destPage.GetGraphics().DrawDrawable(fgContent, PointF.Empty);
                }
                srcdoc.GetPages().Remove(mergedPage);
            }
            srcdoc.Close();
        }

        public void MergePageAsBackground(String filename, int pageIndex, int destStartIndex, int destEndIndex, PointF location)
        {
            this.AssertNotClosed();
            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename is null");
            }
            if (destEndIndex < 0)
            {
                throw new ArgumentOutOfRangeException("destEndIndex");
            }
            if (destStartIndex > destEndIndex || destStartIndex < 0)
            {
                throw new ArgumentOutOfRangeException("destStartIndex");
            }
            // The file stream and srcdoc are both in using blocks, so they are released even when
            // pageIndex is out of range or a draw throws.
            using (Stream fileStream = OpenStream(filename))
            {
                using (global::PdfDocument srcdoc = OpenDocument(fileStream, null))
                {
                    if (pageIndex < 0 || pageIndex >= srcdoc.GetPages().GetCount())
                    {
                        throw new ArgumentOutOfRangeException("pageIndex");
                    }
                    for (int i = destStartIndex; i <= destEndIndex; i++)
                    {
                        Page destPage = document.GetPages().GetItem(i);
                        Page srcPage = srcdoc.GetPages().GetItem(pageIndex);
                        Page mergedPage = srcdoc.GetPages().AddCopy(srcdoc, srcPage);
                        // This variant runs mergedPage.w().b() before anything is drawn into
                        // mergedPage. The source content reaches it only through
                        // ToFormXObject(srcPage), which is what lets that content be shifted by
                        // location. The destination content is still drawn at PointF.Empty, so
                        // only the background moves. For example, location (0, 100) shifts the
                        // source content 100 units along y and leaves the page's own content where
                        // it was.
                        mergedPage.GetLayers().ClearLayers();

                        Drawable content = ToFormXObject(srcPage);
                        if (content != null)
                        {
                            mergedPage.GetGraphics().DrawDrawable(content, location);
                        }

                        content = ToFormXObject(destPage);
                        if (content != null)
                        {
                            mergedPage.GetGraphics().DrawDrawable(content, PointF.Empty);
                        }

                        destPage.GetLayers().ClearLayers();
                        content = ToFormXObject(mergedPage);
                        if (content != null)
                        {
                            destPage.GetGraphics().DrawDrawable(content, PointF.Empty);
                        }
                        srcdoc.GetPages().Remove(mergedPage);
                    }
                    srcdoc.Close();
                }
                fileStream.Close();
            }
        }

        public void MergePageAsBackground(PdfDocumentEditor editor, int pageIndex, int destStartIndex, int destEndIndex)
        {
            this.AssertNotClosed();
            if (editor == null)
            {
                throw new ArgumentNullException("editor");
            }
            // Both editors must be open; a closed one throws InvalidOperationException before any
            // page is touched.
            editor.AssertNotClosed();
            if (destEndIndex < 0)
            {
                throw new ArgumentOutOfRangeException("destEndIndex");
            }
            if (destStartIndex > destEndIndex || destStartIndex < 0)
            {
                throw new ArgumentOutOfRangeException("destStartIndex");
            }
            // The source document stays owned by editor. This method never calls al() on it, so
            // closing it remains the job of whoever holds editor.
            global::PdfDocument srcDoc = editor.document;
            if (pageIndex < 0 || pageIndex >= srcDoc.GetPages().GetCount())
            {
                throw new ArgumentOutOfRangeException("pageIndex");
            }
            for (int i = destStartIndex; i <= destEndIndex; i++)
            {
                Page destPage = document.GetPages().GetItem(i);
                Page srcPage = srcDoc.GetPages().GetItem(pageIndex);
                Page mergedPage = srcDoc.GetPages().AddCopy(srcDoc, srcPage);
                Drawable bgContent = ToFormXObject(destPage);
                if (bgContent != null)
                {
                    mergedPage.GetGraphics().DrawDrawable(bgContent, PointF.Empty);
                }
                destPage.GetLayers().ClearLayers();
                Drawable fgContent = ToFormXObject(mergedPage);
                if (fgContent != null)
                {
                    destPage.GetGraphics().DrawDrawable(fgContent, PointF.Empty);
                }
                srcDoc.GetPages().Remove(mergedPage);
            }
        }

        public void MergePageAsBackground(PdfDocumentEditor editor, int pageIndex, int destStartIndex, int destEndIndex, PointF location)
        {
            this.AssertNotClosed();
            if (editor == null)
            {
                throw new ArgumentNullException("editor");
            }
            editor.AssertNotClosed();
            if (destEndIndex < 0)
            {
                throw new ArgumentOutOfRangeException("destEndIndex");
            }
            if (destStartIndex > destEndIndex || destStartIndex < 0)
            {
                throw new ArgumentOutOfRangeException("destStartIndex");
            }
            global::PdfDocument srcDoc = editor.document;
            if (pageIndex < 0 || pageIndex >= srcDoc.GetPages().GetCount())
            {
                throw new ArgumentOutOfRangeException("pageIndex");
            }
            for (int i = destStartIndex; i <= destEndIndex; i++)
            {
                Page destPage = document.GetPages().GetItem(i);
                Page srcPage = srcDoc.GetPages().GetItem(pageIndex);
                Page mergedPage = srcDoc.GetPages().AddCopy(srcDoc, srcPage);
                mergedPage.GetLayers().ClearLayers();
                Drawable content = ToFormXObject(srcPage);
                if (content != null)
                {
                    mergedPage.GetGraphics().DrawDrawable(content, location);
                }
                content = ToFormXObject(destPage);
                if (content != null)
                {
                    mergedPage.GetGraphics().DrawDrawable(content, PointF.Empty);
                }
                destPage.GetLayers().ClearLayers();
                content = ToFormXObject(mergedPage);
                if (content != null)
                {
                    destPage.GetGraphics().DrawDrawable(content, PointF.Empty);
                }
                srcDoc.GetPages().Remove(mergedPage);
            }
        }

        internal Drawable ToFormXObject(Page page)
        {
            // Callers treat a null result as a page with nothing to draw and skip that draw.
            return page.ToTemplate();
        }

        private static Stream OpenStream(String filename)
        {
            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }
            // A missing file is reported as ArgumentException on filename, not as
            // FileNotFoundException.
            if (!File.Exists(filename))
            {
                throw new ArgumentException("File doesn't exist", "filename");
            }

            FileInfo info = new FileInfo(filename);
            // Read-only files are opened for reading only, since asking for write access on them
            // would fail.
            if ((info.Attributes & FileAttributes.ReadOnly) != 0)
            {
                return info.OpenRead();
            }
            else
            {
                // Write access is tried first with FileShare.Read, which lets others read the file
                // meanwhile but not write it. If another handle already holds write access, the
                // open fails with a sharing IOException and the file is opened read-only instead.
                // Only IOException falls back; any other failure reaches the caller.
                try
                {
                    return info.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                }
                catch (IOException)
                {
                    return info.OpenRead();
                }
            }
        }

    #region Merge & Extract & Append & Insert

        /// <summary>
        /// Merge another document to the end of current document.
        /// </summary>
        /// <param name="filenames">The name of the file to be merged to the doc.</param>
        public void Merge(string[] filenames)
        {
            this.AssertNotClosed();
            if (filenames == null || filenames.Length == 0)
            {
                throw new ArgumentNullException("filenames");
            }

            // All names are checked before any file is opened, so a null or empty entry anywhere
            // in the array leaves the document untouched. An empty array is rejected too, with
            // ArgumentNullException.
            foreach (String filename in filenames)
            {
                if (String.IsNullOrEmpty(filename))
                {
                    throw new ArgumentNullException("file");
                }
            }

            // Sources are kept open until the loop ends and are released together in finally. If
            // opening or merging a later file fails, the files before it stay merged into this
            // document.
            List<global::PdfDocument> docsToClose = new List<global::PdfDocument>();
            try
            {
                foreach (String file in filenames)
                {
                    global::PdfDocument srcdoc = OpenDocument(OpenStream(file), null);
                    Document2.AppendAllPages(document, srcdoc);

                    docsToClose.Add(srcdoc);
                }
            }
            finally
            {
                if (docsToClose.Count > 0)
                {
                    foreach (global::PdfDocument doc in docsToClose)
                    {
                        doc.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Merge another pdf document to the end of current document.
        /// </summary>
        /// <param name="inStream">A readonly source stream contains another pdf document to be merged to current doc.</param>
        public void Merge(Stream inStream)
        {
            this.AssertNotClosed();
            if (inStream == null)
            {
                throw new ArgumentNullException("inStream is null");
            }
            global::PdfDocument srcdoc = OpenDocument(inStream, null);
            Document2.AppendAllPages(document, srcdoc);
            srcdoc.Close();
        }

        /// <summary>
        /// Append a collection of pages of other pdf file to the end of current document.
        /// </summary>
        /// <param name="filename">The file of the pdf contains pages to be appened.</param>
        /// <param name="pages">A collestion of page indexes.</param>
        public void Append(string filename, int[] pages)
        {
            this.AssertNotClosed();
            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename");
            }
            if (pages == null || pages.Length == 0)
            {
                throw new ArgumentNullException("pages");
            }
            global::PdfDocument srcdoc = OpenDocument(filename);
            // Each index is appended as a one-page range, in array order. A repeated index appends
            // that page again, so { 2, 0, 2 } adds three pages.
            foreach (int pageIndex in pages)
            {
                document.AppendPages(srcdoc, pageIndex, pageIndex);
            }
            // This is the same call Save() makes, so appending ends with whatever Save() does to
            // the document.
            document.Save();
            srcdoc.Close();
        }

        /// <summary>
        /// Append a range of pages of other pdf document to the end of current doc.
        /// </summary>
        /// <param name="filename">The file of the pdf contains pages to be appened.</param>
        /// <param name="startPage">A range begin.</param>
        /// <param name="endPage">A range end.</param>
        public void Append(string filename, int startPage, int endPage)
        {
            this.AssertNotClosed();
            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename");
            }
            if (startPage < 0)
            {
                throw new ArgumentException("startPage < 0");
            }
            if (endPage < startPage)
            {
                throw new ArgumentException("endPage < startPage");
            }
            global::PdfDocument srcdoc = OpenDocument(filename);
            // The range is inclusive at both ends, as the per-page overloads pass the same index
            // twice for one page; 3 and 5 append three pages. Only the lower bound and the order
            // are checked here.
            document.AppendPages(srcdoc, startPage, endPage);
            document.Save();
            srcdoc.Close();
        }

        /// <summary>
        /// Append a collection of pages of other pdf file to the end of current document.
        /// </summary>
        /// <param name="inStream">The readonly stream of the pdf contains pages to be appened.</param>
        /// <param name="pages">A collestion of page indexes.</param>
        public void Append(Stream inStream, int[] pages)
        {
            this.AssertNotClosed();
            if (inStream == null)
            {
                throw new ArgumentNullException("inStream");
            }
            if (pages == null || pages.Length == 0)
            {
                throw new ArgumentNullException("pages");
            }
            global::PdfDocument srcdoc = OpenDocument(inStream);
            foreach (int pageIndex in pages)
            {
                document.AppendPages(srcdoc, pageIndex, pageIndex);
            }
            document.Save();
            srcdoc.Close();
        }

        /// <summary>
        /// Append a range of pages of other pdf document to the end of current doc.
        /// </summary>
        /// <param name="inStream">The readonly stream contains the pages to be appened.</param>
        /// <param name="startPage">A range begin.</param>
        /// <param name="endPage">A range end.</param>
        public void Append(Stream inStream, int startPage, int endPage)
        {
            this.AssertNotClosed();
            if (inStream == null)
            {
                throw new ArgumentNullException("inStream");
            }
            if (startPage < 0)
            {
                throw new ArgumentException("startPage < 0");
            }
            if (endPage < startPage)
            {
                throw new ArgumentException("endPage < startPage");
            }
            global::PdfDocument srcdoc = OpenDocument(inStream);
            document.AppendPages(srcdoc, startPage, endPage);
            document.Save();
            srcdoc.Close();
        }

        /// <summary>
        /// Extract a collection of pages of a pdf doc from the current doc.
        /// </summary>
        /// <param name="pages">Pages index.</param>
        /// <param name="outStream">The pdf stream that contains pages extracted.</param>
        public void Extract(int[] pages, Stream outStream)
        {
            this.AssertNotClosed();
            if (pages == null || pages.Length == 0)
            {
                throw new ArgumentNullException("pages");
            }
            if (outStream == null)
            {
                throw new ArgumentNullException("outStream");
            }
            Document otherDoc = new Document();
            // Pages are copied in array order, so the array also sets the page order of the
            // output, and a repeated index copies that page again.
            foreach (int pageIndex in pages)
            {
                otherDoc.ImportPage(document, pageIndex);
            }
            otherDoc.Save(outStream);
            otherDoc.Close();
        }

        /// <summary>
        /// Extracts a range of pages fromt the current doc, all extracted pages forming a new pdf.
        /// </summary>
        /// <param name="startPage">Range begin.</param>
        /// <param name="endPage">Range end.</param>
        /// <param name="outStream">The pdf contains extracted pages.</param>
        public void Extract(int startPage, int endPage, Stream outStream)
        {
            this.AssertNotClosed();
            if (startPage < 0)
            {
                throw new ArgumentException("startPage < 0");
            }
            if (endPage < startPage)
            {
                throw new ArgumentException("endPage < startPage");
            }
            if (outStream == null)
            {
                throw new ArgumentNullException("outStream");
            }
            int[] pages = PdfHelpers.PageRange(startPage, endPage);
            Extract(pages, outStream);
        }

        /// <summary>
        /// Extract a collection of pages of a pdf doc from the current doc.
        /// </summary>
        /// <param name="pages">Page indexes.</param>
        /// <param name="outFile">The outputed doc.</param>
        public void Extract(int[] pages, string outFile)
        {
            this.AssertNotClosed();
            if (pages == null || pages.Length == 0)
            {
                throw new ArgumentNullException("pages");
            }
            if (String.IsNullOrEmpty(outFile))
            {
                throw new ArgumentNullException("outFile");
            }
            Document otherDoc = new Document();
            foreach (int pageIndex in pages)
            {
                otherDoc.ImportPage(document, pageIndex);
            }
            otherDoc.Save(outFile);
            otherDoc.Close();
        }

        /// <summary>
        /// Extracts a range of pages fromt the current doc, all extracted pages forming a new pdf.
        /// </summary>
        /// <param name="startPage">Range begin.</param>
        /// <param name="endPage">Range end.</param>
        /// <param name="outFile">The pdf contains extracted pages.</param>
        public void Extract(int startPage, int endPage, string outFile)
        {
            this.AssertNotClosed();
            if (startPage < 0)
            {
                throw new ArgumentException("startPage < 0");
            }
            if (endPage < startPage)
            {
                throw new ArgumentException("endPage < startPage");
            }
            if (String.IsNullOrEmpty(outFile))
            {
                throw new ArgumentNullException("outFile");
            }
            int[] pages = PdfHelpers.PageRange(startPage, endPage);
            Extract(pages, outFile);
        }

        /// <summary>
        /// Inserts a collection of pages of another pdf to current doc at the specified location
        /// </summary>
        /// <param name="location">Insert location.</param>
        /// <param name="fileFrom">File of the pdf that contains pages to be inserted.</param>
        /// <param name="pages">Page indexes.</param>
        public void Insert(int location, string fileFrom, int[] pages)
        {
            this.AssertNotClosed();
            if (location < 0)
            {
                throw new ArgumentException("location < 0");
            }
            if (String.IsNullOrEmpty(fileFrom))
            {
                throw new ArgumentNullException("fileFrom");
            }
            if (pages == null || pages.Length == 0)
            {
                throw new ArgumentNullException("pages");
            }
            global::PdfDocument destdoc = document;
            // The source is opened by path, not through OpenStream as Merge does.
            global::PdfDocument srcdoc = OpenDocument(fileFrom);
            foreach (int pageIndex in pages)
            {
                Page srcPage = srcdoc.GetPages().GetItem(pageIndex);
                ToggleMode orientation = srcPage.GetOrientation();
                SizeF size = srcPage.GetSize();
                // Only a size of exactly 0 by 0 equals SizeF.Empty and is replaced with A4. A size
                // with just one zero side passes through unchanged.
                if (size == SizeF.Empty)
                {
                    size = PaperSizes.A4;
                }
                PageSetup pageSetup = new PageSetup(size, orientation, 0f);
                pageSetup.Size = size;
                MarginSet margins = new MarginSet();
                margins.SetLeft(40f);
                pageSetup.Margins = margins;
                PageBox newPage = new PageBox(destdoc, pageSetup);
                newPage.Clear();
                HostContext pageAccessor = new HostContext(srcPage.Dictionary);
                newPage.Add(pageAccessor);
                // location is advanced after each page, so the pages keep their array order.
                // Location 2 with { 5, 1 } puts source page 5 at index 2 and source page 1 at
                // index 3.
                destdoc.GetPages().InsertSection(newPage, location++);
            }
            document.Save();
            // srcdoc is released only after document.s(). Keep that order, since the inserted
            // pages were built from srcPage.k() of that document.
            srcdoc.Close();
        }

        /// <summary>
        /// Inserts a range of pages of another pdf to current doc at the specified location
        /// </summary>
        /// <param name="location">Insert location.</param>
        /// <param name="fileFrom">File of the pdf contains pages that to be inserted.</param>
        /// <param name="startPage">Range begin.</param>
        /// <param name="endPage">Range end.</param>
        public void Insert(int location, string fileFrom, int startPage, int endPage)
        {
            this.AssertNotClosed();
            if (location < 0)
            {
                throw new ArgumentException("location < 0");
            }
            if (String.IsNullOrEmpty(fileFrom))
            {
                throw new ArgumentNullException("fileFrom");
            }
            if (startPage < 0)
            {
                throw new ArgumentException("startPage < 0");
            }
            if (endPage < startPage)
            {
                throw new ArgumentException("endPage < startPage");
            }
            int[] pages = PdfHelpers.PageRange(startPage, endPage);
            Insert(location, fileFrom, pages);
        }

        /// <summary>
        /// Inserts a collection of pages of another pdf to current doc at the specified location
        /// </summary>
        /// <param name="location">Insert location.</param>
        /// <param name="inStreamFrom">The readonly stream reads the pdf that contains pages to be inserted.</param>
        /// <param name="pages">Page indexes.</param>
        public void Insert(int location, Stream inStreamFrom, int[] pages)
        {
            this.AssertNotClosed();
            if (location < 0)
            {
                throw new ArgumentException("location < 0");
            }
            if (inStreamFrom == null)
            {
                throw new ArgumentNullException("inStreamFrom");
            }
            if (pages == null || pages.Length == 0)
            {
                throw new ArgumentNullException("pages");
            }
            global::PdfDocument destdoc = document;
            global::PdfDocument srcdoc = OpenDocument(inStreamFrom);
            foreach (int pageIndex in pages)
            {
                Page srcPage = srcdoc.GetPages().GetItem(pageIndex);
                ToggleMode orientation = srcPage.GetOrientation();
                SizeF size = srcPage.GetSize();
                if (size == SizeF.Empty)
                {
                    size = PaperSizes.A4;
                }
                PageSetup pageSetup = new PageSetup(size, orientation, 0f);
                pageSetup.Size = size;
                MarginSet margins = new MarginSet();
                margins.SetLeft(40f);
                pageSetup.Margins = margins;
                PageBox newPage = new PageBox(destdoc, pageSetup);
                newPage.Clear();
                HostContext pageAccessor = new HostContext(srcPage.Dictionary);
                newPage.Add(pageAccessor);
                destdoc.GetPages().InsertSection(newPage, location++);
            }
            document.Save();
            srcdoc.Close();
        }

        /// <summary>
        /// Inserts a range of pages of another pdf to current doc at the specified location
        /// </summary>
        /// <param name="location">Insert location.</param>
        /// <param name="inStreamFrom">The readonly stream contains the pages to be inserted.</param>
        /// <param name="startPage">Range begin.</param>
        /// <param name="endPage">Range end.</param>
        public void Insert(int location, Stream inStreamFrom, int startPage, int endPage)
        {
            this.AssertNotClosed();
            if (location < 0)
            {
                throw new ArgumentException("location < 0");
            }
            if (inStreamFrom == null)
            {
                throw new ArgumentNullException("inStreamFrom");
            }
            if (startPage < 0)
            {
                throw new ArgumentException("startPage < 0");
            }
            if (endPage < startPage)
            {
                throw new ArgumentException("endPage < startPage");
            }
            int[] pages = PdfHelpers.PageRange(startPage, endPage);
            Insert(location, inStreamFrom, pages);
        }

    #endregion

    #region SplitToPages

        /// <summary>
        /// Split current pdf to single pages.
        /// </summary>
        /// <param name="outFilePattern">
        /// The out file pattern, which output file name replace PageNumber with {0}.
        /// For example, result.pdf will be replace with result{0}.pdf, and generage
        /// result0.pdf, result1.pdf, ...
        /// </param>
        public void SplitToPages(string outFilePattern)
        {
            this.AssertNotClosed();
            if (String.IsNullOrEmpty(outFilePattern))
            {
                throw new ArgumentNullException("outFilePattern");
            }
            // The check looks for the literal text "{0}". A pattern holding only a formatted item
            // such as "{0:D3}" is rejected here.
            if (outFilePattern.Contains("{0}") == false)
            {
                throw new ArgumentException("outFilePattern does not contains \"{0}\" as the placeholder for page number");
            }
            global::PdfDocument destdoc = document;
            Regex stringFormatRegEx = new Regex(@"\w*\{0.*\}\w*", RegexOptions.Compiled);
            if (stringFormatRegEx.Match(outFilePattern).Success == false)
            {
                int dotIndex = outFilePattern.LastIndexOf('.');
                if (dotIndex < 0)
                {
                    outFilePattern = String.Format("{0}{1}", outFilePattern, "{0}.pdf");
                }
                else
                {
                    outFilePattern = String.Format("{0}{1}{2}",
                        outFilePattern.Substring(0, dotIndex),
                        "{0}",
                        outFilePattern.Substring(dotIndex, outFilePattern.Length - dotIndex));
                }
            }
            int pageCount = destdoc.GetPages().GetCount();
            for (int i = 0; i < pageCount; i++)
            {
                Document outDoc = new Document();
                outDoc.ImportPage(destdoc, i);
                // Output names come from String.Format with the page index, starting at 0, so
                // "out{0}.pdf" gives out0.pdf, out1.pdf and so on. Every other brace in the
                // pattern is read as format syntax too. A literal brace must be written doubled,
                // and an item such as {1} makes Format throw FormatException. A document with no
                // pages writes no files, and a failure part way leaves the earlier files on disk.
                string desFile = String.Format(outFilePattern, i);
                outDoc.Save(desFile);
                outDoc.Close();
            }
        }

        /// <summary>
        /// Split the document into pages.
        /// </summary>
        /// <param name="outStreams">The collection of streams contains pdf streams of a single page.</param>
        public void SplitToPages(out MemoryStream[] outStreams)
        {
            this.AssertNotClosed();
            global::PdfDocument destdoc = document;
            int pageCount = destdoc.GetPages().GetCount();
            // The array holds one stream per page, with index i holding page i. It is empty for a
            // document with no pages. The streams are not disposed here; they are the caller's to
            // dispose.
            outStreams = new MemoryStream[pageCount];
            for (int i = 0; i < pageCount; i++)
            {
                Document outDoc = new Document();
                outDoc.ImportPage(destdoc, i);
                MemoryStream stream = new MemoryStream();
                outDoc.Save(stream);
                outDoc.Close();
                outStreams[i] = stream;
            }
        }

    #endregion

        /// <summary>
        /// If the PDF is opened from a file, invoke save without parameter
        /// will update the file.
        /// </summary>
        public void Save()
        {
            this.AssertNotClosed();
            document.Save();
        }

        public void Save(String filename)
        {
            this.AssertNotClosed();
            document.Save(filename);
        }

        public void Save(Stream outStream)
        {
            // document is cast to Document2 here, in CompressionLevel and in Dispose. These
            // members throw InvalidCastException unless the document is a Document2 at run time.
            this.AssertNotClosed();
            ((Document2)document).Save(outStream);
        }

        public void AddOpenAction(PdfAction action)
        {
            if (null == action)
            {
                throw new ArgumentNullException("action");
            }
            Action pdfAction = action.GetImpl();
            // The entry is set by key, so a later call replaces the earlier open action.
            document.GetCatalog().Entries()[new PdfName("OpenAction")] = (ContentEntry)pdfAction.GetDictionary();
        }

        public void AddClosingAction(PdfAction action)
        {
            if (null == action)
            {
                throw new ArgumentNullException("action");
            }
            Action pdfAction = action.GetImpl();
            // A new dictionary holding only WC is put under AA. Anything that was under AA before,
            // including an earlier closing action, is no longer reached from it. In the PDF
            // standard, WC in the document's additional-actions dictionary names the action run
            // before the document closes.
            PdfDictionary addAction = new PdfDictionary();
            addAction.Entries().Add(new PdfName("WC"), (ContentEntry)pdfAction.GetDictionary());
            document.GetCatalog().Entries()[new PdfName("AA")] = (ContentEntry)addAction;
        }

        internal PdfGraphics GetPageGraphics(int pageIndex)
        {
            // Valid indexes run from 0 to PageCount - 1. Each call wraps the page's context in a
            // new PdfGraphics.
            if (pageIndex < 0)
            {
                throw new ArgumentOutOfRangeException("pageIndex");
            }
            if (pageIndex >= document.GetPages().GetCount())
            {
                throw new ArgumentOutOfRangeException("pageIndex");
            }
            PageContext2 context = document.GetPages().GetItem(pageIndex).GetGraphics();
            return new PdfGraphics(context);
        }

        private global::PdfDocument OpenDocument(String filename)
        {
            global::PdfDocument doc = new global::PdfDocument(filename);
            return doc;
        }

        private global::PdfDocument OpenDocument(String filename, String password)
        {
            global::PdfDocument doc = new global::PdfDocument(filename, password);
            return doc;
        }

        private global::PdfDocument OpenDocument(Stream inStream)
        {
            return OpenDocument(inStream, null);
        }

        private global::PdfDocument OpenDocument(Stream inStream, String password)
        {
            // Seekable streams are rewound, so a stream that was just filled can be passed
            // straight in. A non-seekable stream is read from wherever its position stands. A null
            // password selects the PdfDocument constructor without one.
            if (inStream.CanSeek)
            {
                inStream.Seek(0, SeekOrigin.Begin);
            }
            if (password == null)
            {
                return new global::PdfDocument(inStream);
            }
            else
            {
                return new global::PdfDocument(inStream, password);
            }
        }
        
        private void AssertNotClosed()
        {
            if (closed)
            {
                throw new InvalidOperationException("object was closed");
            }
        }

        /// <summary>
        /// Close passes false and Dispose passes true, but Dispose(bool) never reads the flag, so
        /// both do the same work.
        /// </summary>
        public void Close() {
            Dispose(false);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The level crosses between PdfCompressionLevel and Corner by its number. The two enums
        /// must keep matching numeric values, or a level is stored as a different one.
        /// </summary>
        public PdfCompressionLevel CompressionLevel {
            get { return (PdfCompressionLevel)document.GetCompression(); }
            set { ((Document2)document).SetCompression((Corner)value); }
        }

        public int PageCount {
            get {return document.GetPages().GetCount();}
        }

        protected virtual void Dispose(bool disposing) {
            // closed is set before the release call, so a second Close or Dispose does nothing,
            // even if the first release threw. Afterwards every method that calls AssertNotClosed
            // throws InvalidOperationException.
            if (false == closed) {
                closed = true;
                ((Document2)document).Dispose(true);
            }
        }

        public void Dispose () {
            Dispose (true);
            GC.SuppressFinalize (this);
        }

        private global::PdfDocument document;
        private bool closed;
         
        internal void ApplyNamedEntries(Dictionary<string, object> info) {
            PdfDocumentCatalog catalog = document.GetCatalogWrapper();
            foreach (string name in catalog.GetFieldNames()) {
                ControlBase value = catalog.GetFields().GetField(name);
                if (null != value) {
                    TextFieldWidget temp = value as TextFieldWidget;
                    if (null != temp) {
                        temp.Value = "test";
                    }
                }
            }             
        }
    }

    /// <summary>
    /// Describes the exception thrown when an invalid operation is performed in a PdfTextReader object.
    /// </summary>
    public class PdfTextReaderException : PdfException 
    {
        /// <summary>
        /// Initializes a new instance of the PdfTextReaderException class.
        /// </summary>
        public PdfTextReaderException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PdfTextReaderException class with the specified error message.
        /// </summary>
        /// <param name="message">A System.String that contains the error message.</param>
        public PdfTextReaderException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PdfTextReaderException class with the specified error message and a reference to the exception that makes the current one.
        /// </summary>
        /// <param name="message">A System.String that contains the error message.</param>
        /// <param name="innerException">A reference to another exception.</param>
        public PdfTextReaderException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        internal PdfTextReaderException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Represents a text reader that can read text from a PDF content streams sequencially.
    /// </summary>
    [Serializable]
    public class PdfTextReader : TextReader
    {
        string content;
        Encoding encoding;
        int pageIndex;
        int lineIndex;
        global::PdfDocument pdfdoc;
        PdfTextExtractor2 parser;
        StringReader stringReader;

        /// <summary>
        /// Initializes a new instance of the PdfTextReader class for the specified PDF stream.
        /// </summary>
         /// <param name="stream">The pdf document stream to be read.</param>
        public PdfTextReader(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            this.pdfdoc = new global::PdfDocument(stream);
            // Code page 1252 is used unless an encoding is given. Bytes it cannot decode come out
            // as "?", and characters it cannot encode are replaced rather than raising an
            // exception.
            this.encoding = Encoding.GetEncoding(1252, new EncoderReplacementFallback(), new DecoderReplacementFallback("?"));
            parser = new PdfTextExtractor2(pdfdoc, encoding);
        }

        /// <summary>
        /// Initializes a new instance of the PdfTextReader class for the specified PDF stream.
        /// </summary>
        /// <param name="stream">The pdf document stream to be read.</param>
        /// <param name='encoding'> 
        /// The Encoding object to use to interpret the character codes in PDF. 
        /// </param>
        public PdfTextReader(Stream stream, Encoding encoding)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            if (encoding == null)
            {
                throw new ArgumentNullException("encoding");
            }
            this.pdfdoc = new global::PdfDocument(stream);
            this.encoding = encoding;
            parser = new PdfTextExtractor2(pdfdoc, this.encoding);
        }

        /// <summary>
        /// Initializes a new instance of the PdfTextReader class for the specified PDF file.
        /// </summary>
        /// <param name="path">The fully qualified file name.</param>
        /// <param name="pass"> The password for the file if created with a password </param>
        public PdfTextReader(string path, string pass)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            this.pdfdoc = new global::PdfDocument(path, pass);
            this.encoding = Encoding.GetEncoding(1252, new EncoderReplacementFallback(), new DecoderReplacementFallback("?"));
            parser = new PdfTextExtractor2(pdfdoc, encoding);
        }

        /// <summary>
        /// Initializes a new instance of the PdfTextReader class for the specified PDF file.
        /// </summary>
        /// <param name="path">The fully qualified file name.</param>
        public PdfTextReader(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            this.pdfdoc = new global::PdfDocument(path);
            this.encoding = Encoding.GetEncoding(1252, new EncoderReplacementFallback(), new DecoderReplacementFallback("?"));
            parser = new PdfTextExtractor2(pdfdoc, encoding);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the TextReader and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the string reader and the parser are released, and only when disposing is true.
            if (disposing)
            {
                if (stringReader != null)
                {
                    stringReader.Dispose();
                    stringReader = null;
                }

                if (parser != null)
                {
                    parser.Dispose();
                    parser = null;
                }
            }
        }

        /// <summary>
        /// Reads the next character without changing the state of the reader or the character source. Returns the next available character without actually reading it from the input stream.
        /// </summary>
        /// <returns>An integer representing the next character to be read, or -1 if no more characters are available or the reader does not support seeking.</returns>
        public override int Peek()
        {
            this.EnusreContentReaded();
            return stringReader.Peek();
        }

        /// <summary>
        /// Reads the next character from the input stream.
        /// </summary>
        /// <returns>The next character from the stream, or -1 if no more characters are available. The default implementation returns -1.</returns>
        public override int Read()
        {
            this.EnusreContentReaded();
            return stringReader.Read();
        }

        /// <summary>
        /// Read(Char[], Int32, Int32)
        /// </summary>
        /// <param name="buffer">When this method returns, contains the specified character array with the values between index and (index + count - 1) replaced by the characters read from the current source.</param>
        /// <param name="index">The position in buffer at which to begin writing.</param>
        /// <param name="count">The maximum number of characters to read.</param>
        /// <returns>The number of characters that have been read, or 0 if at the end of the stream and no data was read. The number will be less than or equal to the count parameter, depending on whether the data is available within the stream.</returns>
        public override int Read(char[] buffer, int index, int count)
        {
            this.EnusreContentReaded();
            return stringReader.Read(buffer, index, count);
        }

        /// <summary>
        /// Reads a line of characters from the current PDF page stream and returns the result as a string. When the current page is read to end and there are still pages left, the next page will be read automatically.
        /// </summary>
        /// <returns>The next line from the input stream, or null if all characters been read.</returns>
        public override string ReadLine()
        {
            this.EnusreContentReaded();
            return stringReader.ReadLine();
        }

        /// <summary>
        /// Reads all the characters from the PDF page stream and returns the result as a string. When the current page is read to end and there are still pages left, the next page will be read automatically.
        /// </summary>
        /// <returns>The next line from the input stream, or null if all characters been read.</returns>
        public override string ReadToEnd()
        {
            this.EnusreContentReaded();
            return stringReader.ReadToEnd();
        }

        /// <summary>
        /// The whole document's text is extracted on the first read call and kept in one string.
        /// The first Peek, Read, ReadLine or ReadToEnd pays for every page, and later calls only
        /// move through that string. All read methods share one position, so mixing ReadLine and
        /// Read carries on where the last call stopped.
        /// </summary>
        private void EnusreContentReaded()
        {
            if (this.stringReader == null)
            {
                string content = parser.ExtractAllText();
                stringReader = new StringReader(content);
            }
        }
    }
}
