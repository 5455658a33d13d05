/*
 * Creates, opens and saves spreadsheet documents for the Excel2007, Excel2010, Excel2003 and Csv
 * format types, handing each format to its own reader, converter or writer. New documents start
 * from the shared ExcelTemplate, and constructors and loaders then clear or replace the
 * worksheets. Path-based opening tries formats in an order picked from the path's ending, and it
 * rethrows the last failure when no attempt succeeds. Every save first runs AddTrialSheet, which
 * may add a notice sheet to the document itself. Static helpers copy parts between packages and
 * strip parts and relationships by content type.
 */
extern alias barcodes;

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Text;
using System.Xml;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    ///     Represents a spreadsheet that is an xml spreadsheetml file.
    /// </summary>
    public partial class SpreadsheetDocument
    {
        /// <summary>
        /// These are the backing fields for the properties near the end of the file. The bool
        /// constructor leaves them all null, while the other constructors call Workbook right after
        /// the template step.
        /// </summary>
        private CoreFileProperties coreFileProperties;
        private SpreadsheetDocumentType documentType;
        private ExtendedFileProperties extendedFileProperties;
        private Thumbnail thumbnail;
        private Workbook workbook;

        public static SpreadsheetDocument Create()
        {
            return new SpreadsheetDocument();
        }

        /// <summary>
        /// A negative count is rejected here before the constructor would reject it. Zero is
        /// allowed and gives a workbook with no worksheets.
        /// </summary>
        public static SpreadsheetDocument Create(int sheetCount)
        {
            if (sheetCount < 0)
            {
                throw new ArgumentOutOfRangeException("sheetCount");
            }
            else
            {
                return new SpreadsheetDocument(sheetCount);
            }
        }

        /// <summary>
        /// Reads every part from the package at sourcePath, opened read-only, and writes copies
        /// into a ZipPackage at targetPath. Both packages are disposed when the copy ends, the
        /// inner one first.
        /// </summary>
        internal static void ExportPackageToFile(string sourcePath, string targetPath)
        {
            using (var packageSource = Package.Open(sourcePath, FileMode.Open, FileAccess.Read))
            {
                using (var target = new ZipPackage(targetPath))
                {
                    CopyParts(packageSource, target);
                }
            }
        }

        /// <summary>
        /// This mirrors ExportPackageToFile, copying parts from a ZipPackage at sourcePath into a
        /// new package at targetPath. FileMode.CreateNew makes Package.Open throw if targetPath
        /// already exists, so an existing file is not overwritten.
        /// </summary>
        internal static void ImportPackageFromFile(string sourcePath, string targetPath)
        {
            using (var packageTarget = Package.Open(targetPath, FileMode.CreateNew, FileAccess.ReadWrite))
            {
                using (var source = new ZipPackage(sourcePath))
                {
                    CopyParts(source, packageTarget);
                }
            }
        }

        /// <summary>
        /// Each part is recreated under the same URI and content type, and its bytes are streamed
        /// across with StreamCopier. Package.CreatePart throws if target already holds a part with
        /// that URI.
        /// </summary>
        internal static void CopyParts(Package source, Package target)
        {
            foreach (var part in source.GetParts())
            {
                var targetPart = target.CreatePart(part.Uri, part.ContentType);
                using (var input = part.GetStream())
                {
                    using (var output = targetPart.GetStream(FileMode.Create, FileAccess.ReadWrite))
                    {
                        StreamCopier.Copy(input, output);
                    }
                }
            }
        }

        /// <summary>
        /// Removes any existing core-properties and extended-properties parts, along with
        /// relationships of the matching types, before creating a new core-properties part that
        /// holds a fixed XML document.
        /// </summary>
        internal static void AddCorePropertiesPart(Package package)
        {
            RemovePartsByContentType(package, "application/vnd.openxmlformats-package.core-properties+xml", "http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties");
            RemovePartsByContentType(package, "application/vnd.openxmlformats-officedocument.extended-properties+xml", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/extended-properties");
            var part = package.CreatePart(
                new Uri("http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties"),
                "application/vnd.openxmlformats-package.core-properties+xml");
            // WriteRaw passes the text through without escaping, so the declaration and markup
            // land in the part exactly as written. Disposing the writer closes the part stream.
            using (var writer = new XmlTextWriter(part.GetStream(FileMode.Create), Encoding.UTF8))
            {
                writer.WriteRaw(
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\r\n" +
                    "<cp:coreProperties xmlns:cp=\"http://schemas.openxmlformats.org/package/2006/metadata/core-properties\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\" xmlns:dcterms=\"http://purl.org/dc/terms/\" xmlns:dcmitype=\"http://purl.org/dc/dcmitype/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><dc:creator></dc:creator></cp:coreProperties>");
            }
        }

        /// <summary>
        /// This only strips existing printer-settings parts and relationships of that type; no new
        /// part is created.
        /// </summary>
        internal static void AddPrinterSettingsPart(Package package)
        {
            RemovePartsByContentType(package, "application/vnd.openxmlformats-officedocument.spreadsheetml.printerSettings",
              "http://schemas.openxmlformats.org/officeDocument/2006/relationships/printerSettings");
        }

        /// <summary>
        /// Deletes every part whose content type matches, ignoring case. From every other part, it
        /// removes the relationships of relationshipType when one is given. Example: a matching
        /// part and a workbook part that points to it with that relationship type leave the package
        /// as a workbook part with neither the part nor the relationship.
        /// </summary>
        internal static void RemovePartsByContentType(Package package, string contentType, string relationshipType)
        {
            // A null or empty relationshipType is allowed and skips relationship removal, but
            // contentType must be given.
            if (string.IsNullOrEmpty(contentType))
            {
                throw new ArgumentNullException("contentType");
            }
            var list = new List<PackagePart>();
            foreach (var part in package.GetParts())
            {
                if (string.Compare(part.ContentType, contentType, true) == 0)
                {
                    list.Add(part);
                }
                else if (!string.IsNullOrEmpty(relationshipType))
                {
                    // Any failure while reading or deleting a part's relationships is swallowed,
                    // so the sweep still reaches the remaining parts.
                    try
                    {
                        var collection = part.GetRelationshipsByType(relationshipType);
                        if (collection != null)
                        {
                            foreach (var relationship in collection)
                            {
                                part.DeleteRelationship(relationship.Id);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // Parts are deleted only after enumeration ends, so the package's part collection is
            // not changed while GetParts is being iterated.
            foreach (var part2 in list)
            {
                package.DeletePart(part2.Uri);
            }
        }

        public static SpreadsheetDocument Open(Package package)
        {
            using (var reader = new SpreadsheetReader(package))
            {
                return reader.CreateDocument();
            }
        }

        /// <summary>
        /// A null stream is refused up front, and isEditable is passed to SpreadsheetReader
        /// unchanged.
        /// </summary>
        public static SpreadsheetDocument Open(Stream stream, bool isEditable)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            else
            {
                using (var reader = new SpreadsheetReader(stream, isEditable))
                {
                    return reader.CreateDocument();
                }
            }
        }

        /// <summary>
        /// Picks one reader by format, with no fallback. Excel2007 and Excel2010 share
        /// SpreadsheetReader, Excel2003 uses SpreadsheetConverter and Csv uses CsvReader. Any
        /// reader failure reaches the caller, and a value outside these four ends at the
        /// ArgumentException.
        /// </summary>
        public static SpreadsheetDocument Open(string path, SpreadsheetFormatType formatType)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }
            switch (formatType)
            {
                case SpreadsheetFormatType.Excel2007:
                case SpreadsheetFormatType.Excel2010:
                    using (var reader = new SpreadsheetReader(path, false))
                    {
                        return reader.CreateDocument();
                    }
                case SpreadsheetFormatType.Excel2003:
                    using (var converter = new SpreadsheetConverter(path))
                    {
                        return converter.CreateDocument();
                    }
                case SpreadsheetFormatType.Csv:
                    using (var csvReader = new CsvReader(path))
                    {
                        return csvReader.ReadDocument();
                    }
            }
            throw new ArgumentException("Invalid formatType");
        }

        /// <summary>
        /// Guesses the format from the path's ending and then falls back to the other format.
        /// Example: "book.xls" is tried as Excel2003 and then as Excel2010. "book.xlsx" goes
        /// Excel2010 and then Excel2003. Any other ending, such as "book.csv", tries Excel2010 and
        /// then Excel2003, and never Csv. EndsWith is case-sensitive, so "BOOK.XLSX" skips the
        /// first branch but is still tried by the fallbacks.
        /// </summary>
        public static SpreadsheetDocument Open(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("filename");
            }
            // Each failed attempt overwrites exception, so when every attempt fails, the exception
            // rethrown is the one from the last format tried.
            Exception exception = null;
            var triedOpenXml = false;
            var triedBinary = false;
            if (path.EndsWith("xlsx"))
            {
                try
                {
                    return Open(path, SpreadsheetFormatType.Excel2010);
                }
                catch (Exception exception2)
                {
                    exception = exception2;
                }
                finally
                {
                    triedOpenXml = true;
                }
            }
            if (path.EndsWith("xls"))
            {
                try
                {
                    return Open(path, SpreadsheetFormatType.Excel2003);
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                }
                finally
                {
                    triedBinary = true;
                }
            }
            // These fallbacks give any format not yet attempted its turn, so every call tries both
            // Excel2010 and Excel2003 before giving up.
            if (!triedOpenXml)
            {
                try
                {
                    return Open(path, SpreadsheetFormatType.Excel2010);
                }
                catch (Exception exception4)
                {
                    exception = exception4;
                }
                finally
                {
                    triedOpenXml = true;
                }
            }
            if (!triedBinary)
            {
                try
                {
                    return Open(path, SpreadsheetFormatType.Excel2003);
                }
                catch (Exception exception5)
                {
                    exception = exception5;
                }
                finally
                {
                    triedBinary = true;
                }
            }
            if (exception != null)
            {
                throw exception;
            }
            return null;
        }

        /// <summary>
        /// Opens a password-protected file. A name ending in xlsx is decrypted through
        /// EncryptedDocument into memory and read by the Stream constructor. A name ending in xls
        /// goes to SpreadsheetConverter with the password. Unlike Open(string), the fallbacks here
        /// form an if/else pair, so a name with any other ending gets only the decryption attempt.
        /// </summary>
        public static SpreadsheetDocument Open(string filename, string password)
        {
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename");
            }
            {
                var triedOpenXml = false;
                var triedBinary = false;
                Exception exception = null;
                if (filename.EndsWith("xlsx"))
                {
                    try
                    {
                        var encrypted = new EncryptedDocument();
                        using (var fileStream = File.OpenRead(filename))
                        {
                            encrypted.Load(fileStream);
                            // The decrypted package is held whole as a byte array. The Stream
                            // constructor does its reading before it returns, so disposing the
                            // MemoryStream afterwards is harmless.
                            var bytes = encrypted.Decrypt(password);
                            using (var memoryStream = new MemoryStream(bytes))
                            {
                                return new SpreadsheetDocument(memoryStream);
                            }
                        }
                    }
                    catch (Exception exception2)
                    {
                        exception = exception2;
                    }
                    finally
                    {
                        triedOpenXml = true;
                    }
                }
                else if (filename.EndsWith("xls"))
                {
                    try
                    {
                        using (var converter = new SpreadsheetConverter(filename, password))
                        {
                            return converter.CreateDocument();
                        }
                    }
                    catch (Exception exception3)
                    {
                        exception = exception3;
                    }
                    finally
                    {
                        triedBinary = true;
                    }
                }
                // For an xlsx name, decryption has already been tried, so control moves to the
                // else branch and tries the converter. For an xls name, decryption is tried here
                // instead.
                if (!triedOpenXml)
                {
                    try
                    {
                        var encrypted = new EncryptedDocument();
                        using (var fileStream = File.OpenRead(filename))
                        {
                            encrypted.Load(fileStream);
                            var bytes = encrypted.Decrypt(password);
                            using (var memoryStream = new MemoryStream(bytes))
                            {
                                return new SpreadsheetDocument(memoryStream);
                            }
                        }
                    }
                    catch (Exception exception4)
                    {
                        exception = exception4;
                    }
                    finally
                    {
                        triedOpenXml = true;
                    }
                }
                else if (!triedBinary)
                {
                    try
                    {
                        using (var converter2 = new SpreadsheetConverter(filename, password))
                        {
                            return converter2.CreateDocument();
                        }
                    }
                    catch (Exception exception5)
                    {
                        exception = exception5;
                    }
                    finally
                    {
                        triedBinary = true;
                    }
                }
                if (exception != null)
                {
                    throw exception;
                }
                return null;
            }
        }

        /// <summary>
        /// Fills the new document from the shared ExcelTemplate instance, the same step that Clear
        /// and several constructors take before they touch Workbook.
        /// </summary>
        public SpreadsheetDocument()
        {
            ExcelTemplate.Instance.WriteDocument(this);
        }

        /// <summary>
        /// Leaves every field null and skips the template. The flag is never read; it only makes
        /// this overload distinct, so Workbook must be set before anything that uses it is called.
        /// </summary>
        internal SpreadsheetDocument(bool empty)
        {
        }

        /// <summary>
        ///     Initializes a new instance of SpreadsheetDocument from the disk file with the specified path represented as a
        ///     String.
        /// </summary>
        /// <param name="filename">A path to a xml spreadsheetml file persisted on the disk.</param>
        public SpreadsheetDocument(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename");
            }
            // Uses the same ending-based order as Open(string), but fills this instance, and its
            // fallbacks form an if/else pair. "a.xlsx" tries SpreadsheetReader and then the
            // converter, "a.xls" tries the converter and then SpreadsheetReader, and any other
            // ending tries SpreadsheetReader alone.
            var triedOpenXml = false;
            var triedBinary = false;
            Exception exception = null;
            if (filename.EndsWith("xlsx"))
            {
                try
                {
                    // The reader branches read straight into this without applying the template
                    // first, unlike the converter branches.
                    using (var reader = new SpreadsheetReader(filename, false))
                    {
                        reader.ReadDocument(this);
                    }
                    return;
                }
                catch (Exception exception2)
                {
                    exception = exception2;
                }
                finally
                {
                    triedOpenXml = true;
                }
            }
            else if (filename.EndsWith("xls"))
            {
                try
                {
                    using (var converter = new SpreadsheetConverter(filename))
                    {
                        // The converter fills this document, started from the template without
                        // sheets, as the (path, format) constructor does.
                        ExcelTemplate.Instance.WriteDocument(this);
                        this.Workbook.Worksheets.Clear();
                        converter.ConvertDocument(this);
                    }
                    return;
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                }
                finally
                {
                    triedBinary = true;
                }
            }
            if (!triedOpenXml)
            {
                try
                {
                    using (var reader2 = new SpreadsheetReader(filename, false))
                    {
                        reader2.ReadDocument(this);
                    }
                    return;
                }
                catch (Exception exception4)
                {
                    exception = exception4;
                }
                finally
                {
                    triedOpenXml = true;
                }
            }
            else if (!triedBinary)
            {
                try
                {
                    using (var converter2 = new SpreadsheetConverter(filename))
                    {
                        // The converter fills this document, started from the template without
                        // sheets, as the (path, format) constructor does.
                        ExcelTemplate.Instance.WriteDocument(this);
                        this.Workbook.Worksheets.Clear();
                        converter2.ConvertDocument(this);
                    }
                    return;
                }
                catch (Exception exception5)
                {
                    exception = exception5;
                }
                finally
                {
                    triedBinary = true;
                }
            }
            // Every branch either returns or records an exception, so reaching this point means
            // the last attempt failed, and its exception is rethrown.
            if (exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        ///     Initializes a new instance of SpreadsheetDocument from the specified stream.
        /// </summary>
        /// <param name="stream">The specified stream containing a xml spreadsheetml file.</param>
        public SpreadsheetDocument(Stream stream)
        {
            // triedOpenXml starts false, so the single SpreadsheetReader attempt always runs.
            // There is no other format to fall back to, and a failure is rethrown below.
            var triedOpenXml = false;
            Exception exception = null;
            if (!triedOpenXml)
            {
                try
                {
                    using (var reader = new SpreadsheetReader(stream, false))
                    {
                        reader.ReadDocument(this);
                    }
                }
                catch (Exception exception2)
                {
                    exception = exception2;
                }
                finally
                {
                    triedOpenXml = true;
                }
            }
            if (exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        ///     Clears contents of this spreadsheet document.
        /// </summary>
        public void Clear()
        {
            // Resets the document by running the template step again. Unlike the constructors, it
            // does not clear worksheets afterwards, so the document keeps whatever sheets the
            // template writes.
            ExcelTemplate.Instance.WriteDocument(this);
        }

        /// <summary>
        ///     Initializes a new instance of SpreadsheetDocument with a specified number of worksheets.
        /// </summary>
        /// <param name="sheetCount">The specified number of worksheets.</param>
        public SpreadsheetDocument(int sheetCount)
        {
            if (sheetCount < 0)
            {
                throw new ArgumentOutOfRangeException("sheetCount");
            }
            // The template runs first, and then its worksheets are dropped and replaced by
            // numbered ones. Example: sheetCount 3 gives Sheet1, Sheet2 and Sheet3.
            ExcelTemplate.Instance.WriteDocument(this);
            this.Workbook.Worksheets.Clear();
            for (var i = 0; i < sheetCount; i++)
            {
                this.Workbook.Worksheets.Add(string.Format("Sheet{0}", i + 1));
            }
        }

        /// <summary>
        ///     Initializes a new instance of SpreadsheetDocument from the disk file with the specified path represented as a
        ///     String.
        /// </summary>
        /// <param name="path">A path to a xml spreadsheetml file persisted on the disk.</param>
        public SpreadsheetDocument(string path, SpreadsheetFormatType formatType)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }
            // Unlike the single-path constructor, this one applies the template and clears the
            // worksheets before any reader runs, and it tries only the named format with no
            // fallback. An unknown formatType throws after the template step.
            ExcelTemplate.Instance.WriteDocument(this);
            this.Workbook.Worksheets.Clear();
            switch (formatType)
            {
                case SpreadsheetFormatType.Excel2007:
                case SpreadsheetFormatType.Excel2010:
                    using (var reader = new SpreadsheetReader(path, false))
                    {
                        reader.ReadDocument(this);
                    }
                    break;
                case SpreadsheetFormatType.Excel2003:
                    using (var converter = new SpreadsheetConverter(path))
                    {
                        converter.ConvertDocument(this);
                    }
                    break;
                case SpreadsheetFormatType.Csv:
                    using (var csvReader = new CsvReader(path))
                    {
                        csvReader.ReadInto(this);
                    }
                    break;
                default:
                    throw new ArgumentException("Invalid formatType");
            }
        }

        /// <summary>
        ///     Saves the content of spreadsheet document to the specified path as a xml file.
        /// </summary>
        /// <param name="fileName">A path to a disk file that will having the xml representation of this spreadsheet document.</param>
        public void Save(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            // Always writes Open XML, whatever the file's extension. AddTrialSheet changes this
            // document itself, so any notice sheet it adds stays in memory after the save.
            this.AddTrialSheet();
            using (var writer = new SpreadsheetWriter(this))
            {
                writer.Load(fileName);
            }
        }

        /// <summary>
        ///     保存到文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="formatType">类型</param>
        public void Save(string fileName, SpreadsheetFormatType formatType)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            this.AddTrialSheet();
            // There is no default branch, so a formatType outside the four listed writes nothing
            // and does not throw, even though AddTrialSheet has already run.
            switch (formatType)
            {
                case SpreadsheetFormatType.Excel2007:
                case SpreadsheetFormatType.Excel2010:
                    using (var writer = new SpreadsheetWriter(this))
                    {
                        writer.Load(fileName);
                    }
                    break;
                case SpreadsheetFormatType.Excel2003:
                    using (var workbookWriter = new WorkbookWriter(this))
                    {
                        workbookWriter.AddText(fileName);
                    }
                    break;
                case SpreadsheetFormatType.Csv:
                    // CsvWriter writes only Worksheets[0], so other sheets are not saved in this
                    // format.
                    using (var csvWriter = new CsvWriter(this))
                    {
                        csvWriter.SaveToFile(fileName);
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs only when LicenseLoader reports no license. Adds at most one sheet named TRIAL,
        /// matched without regard to case, so saving repeatedly does not stack more notices.
        /// </summary>
        private void AddTrialSheet()
        {
            // barcodes is the extern alias declared at the top of the file, so LicenseLoader is
            // resolved from the assembly referenced under that alias.
            if (!barcodes::LicenseLoader.IsLicensed())
            {
                var found = false;
                // The name search runs over Workbook.Sheets, while the notice sheet is added
                // through Workbook.Worksheets.
                for (var i = 0; i < this.Workbook.Sheets.Count; i++)
                {
                    if (string.Compare(this.Workbook.Sheets[i].Name, "TRIAL", true) == 0)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    var worksheet = this.Workbook.Worksheets.Add("TRIAL");
                    worksheet["A1"].Text = "Valrozo Spreadsheet Trial";
                }
            }
        }

        /// <summary>
        ///     Saves the content of spreadsheet document to the specified stream as a xml file.
        /// </summary>
        /// <param name="stream">The specified stream.</param>
        public void Save(Stream stream, SpreadsheetFormatType formatType)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            this.AddTrialSheet();
            // Uses the same switch as the path overload, likewise with no default branch. For Csv,
            // WriteCsv wraps stream in a StreamWriter whose disposal closes stream, so the caller
            // cannot use the stream after this call.
            switch (formatType)
            {
                case SpreadsheetFormatType.Excel2007:
                case SpreadsheetFormatType.Excel2010:
                    using (var writer = new SpreadsheetWriter(this))
                    {
                        writer.Load(stream);
                    }
                    break;
                case SpreadsheetFormatType.Excel2003:
                    using (var workbookWriter = new WorkbookWriter(this))
                    {
                        workbookWriter.AddStream(stream);
                    }
                    break;
                case SpreadsheetFormatType.Csv:
                    using (var csvWriter = new CsvWriter(this))
                    {
                        csvWriter.WriteCsv(stream);
                    }
                    break;
            }
        }

        /// <summary>
        ///     Saves the content of this spreadsheet document to the specified stream as a xml file.
        /// </summary>
        /// <param name="stream">The specified stream.</param>
        public void Save(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            // Always writes Open XML through SpreadsheetWriter.Load(Stream), after the same trial
            // check as every other save.
            this.AddTrialSheet();
            using (var writer = new SpreadsheetWriter(this))
            {
                writer.Load(stream);
            }
        }

        /// <summary>
        /// These setters are internal, so code outside this assembly can read the values but only
        /// code inside it can replace them.
        /// </summary>
        public CoreFileProperties CoreFileProperties
        {
            get { return coreFileProperties; }
            internal set { coreFileProperties = value; }
        }

        public SpreadsheetDocumentType DocumentType
        {
            get { return documentType; }
            internal set { documentType = value; }
        }

        public ExtendedFileProperties ExtendedFileProperties
        {
            get { return this.extendedFileProperties; }
            internal set { this.extendedFileProperties = value; }
        }

        public Thumbnail Thumbnail
        {
            get { return this.thumbnail; }
            internal set { this.thumbnail = value; }
        }

        /// <summary>
        /// The constructors, the loaders and AddTrialSheet reach through Workbook to its sheets, so
        /// it must be set before they run.
        /// </summary>
        public Workbook Workbook
        {
            get { return this.workbook; }
            internal set { this.workbook = value; }
        }

        public void LoadExcel2003File(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            // Existing worksheets are removed before conversion, so the loaded file's sheets
            // replace them. The template is not rewritten first, so anything outside the
            // worksheets is changed only by the converter.
            this.Workbook.Worksheets.Clear();
            using (var converter = new SpreadsheetConverter(fileName))
            {
                converter.ConvertDocument(this);
            }
        }

        public void LoadExcel2003File(string fileName, string password)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            // Works the same as the overload above, with the password handed on to
            // SpreadsheetConverter.
            this.Workbook.Worksheets.Clear();
            using (var converter = new SpreadsheetConverter(fileName, password))
            {
                converter.ConvertDocument(this);
            }
        }

        public void SaveAsExcel2003File(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            // Takes the same output path as Save(fileName, Excel2003): the trial check first, then
            // WorkbookWriter.AddText with the path.
            this.AddTrialSheet();
            using (var workbookWriter = new WorkbookWriter(this))
            {
                workbookWriter.AddText(fileName);
            }
        }
    }
}
