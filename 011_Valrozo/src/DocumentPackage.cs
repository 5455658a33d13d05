/*
 * Loads and saves a document as a zip package of XML parts, optionally wrapped in an encrypted
 * compound file. On load, a constructor fills the archive (asking the owner context for a password
 * when the stream holds an encrypted payload). LoadPages then reads the content-type index and the
 * package relationships, finds the workbook part, and has LoadWorkbook read theme, styles, shared
 * strings and the workbook through the lazily built Serializer. On save, WriteStream calls Reset,
 * which writes styles, shared strings, pictures, records, sheets and the workbook, then the
 * property parts, content types and package relationships, before the archive is serialized.
 * resourcePaths (part name to content type) and resourceNames (extension to content type) are
 * shared by both directions and end up in the content-types part.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;

internal class DocumentPackage : ContentWriter
{
	#region Variables
	/// <summary>
	/// In-memory zip that every read and write goes through; most callers strip a leading '/' from
	/// a part name before looking it up here.
	/// </summary>
	private ZipArchive archive;
	/// <summary>
	/// Filled from the styles part by LoadWorkbook and only exposed through PageEntries.
	/// </summary>
	private ArrayList pageEntries;
	/// <summary>
	/// Archive paths of the pictures written in WriteWorkbookParts, in the same order as the
	/// document's picture list; it is null outside that call, so GetPageNameAt only works while
	/// sheets and the workbook are being written.
	/// </summary>
	private string[] pageNames;
	private Document2 document;
	/// <summary>
	/// Default content types keyed by extension; StoreEntry, StoreImage and AddDefaultContentTypes
	/// add to it before WriteContentTypes serializes it.
	/// </summary>
	private IDictionary<string, string> resourceNames;
	/// <summary>
	/// Override content types keyed by part name with a leading '/'; LoadIndexes fills it,
	/// OpenResource and RemoveUnusedPart drop entries, and every writer re-adds the parts it
	/// produces.
	/// </summary>
	private IDictionary<string, string> resourcePaths;
	/// <summary>
	/// Parts consumed by AddPage during load; only the keys are used, and LoadPages deletes them
	/// from the archive and clears the map at the end.
	/// </summary>
	private Dictionary<string, object> pendingFiles;
	/// <summary>
	/// Extra output of the workbook conversion, kept only when non-empty and handed back to
	/// WriteWorkbook on save.
	/// </summary>
	private Stream workbookCache;
	/// <summary>
	/// These counters are zeroed by Reset at the start of every save.
	/// </summary>
	private int sectionCount;
	private int imageCount;
	private int cacheCounter;
	private int fontCount;
	private int patternIndex;
	private int revision;
	private int styleCount;
	private List<Dictionary<string, string>> sheetAttributes;
	private List<SettingsApplier> pageList;
	private XmlDocumentReader serializer;
	private XmlBoolWriter navigator;
	/// <summary>
	/// Raw styles data captured while loading, passed by reference to WriteStyles on save and
	/// parsed lazily by GetPageList.
	/// </summary>
	private Stream stylesStream;
	/// <summary>
	/// The head and tail buffers are filled by ConvertDocument during load and replayed around the
	/// regenerated workbook XML by WriteWorkbook.
	/// </summary>
	private MemoryStream tailBuffer;
	private MemoryStream headBuffer;
	/// <summary>
	/// Part paths and relationship ids remembered from the loaded package, so a save writes to the
	/// same names and reuses the same ids.
	/// </summary>
	private string sharedStringsPath;
	private string sharedStringsRelId;
	private string stylesPath;
	private string stylesRelId;
	private string themeRelId;
	private string themePath;
	private string workbookContentType;
	private string workbookPath;
	/// <summary>
	/// Root relationships; read in LoadPages, or created with a single workbook entry in
	/// WriteWorkbookParts when nothing was loaded.
	/// </summary>
	private ItemRegistry packageRelations;
	private ItemRegistry workbookRelations;
	#endregion

	#region Constructors
	/// <summary>
	/// Sets up the same empty state as the public constructor but leaves document null.
	/// </summary>
	private DocumentPackage()
	{
		const int key = 4;
		this.archive = new ZipArchive();
		this.resourceNames = new Dictionary<string, string>();
		this.resourcePaths = new Dictionary<string, string>();
		this.workbookPath = Module.Decode("", key);
		this.sharedStringsPath = Module.Decode("", key);
		this.stylesPath = Module.Decode("", key);
		this.themePath = Module.Decode("", key);
		this.workbookContentType = Module.Decode("", key);
		this.tailBuffer = new MemoryStream();
		this.headBuffer = new MemoryStream();
		this.pendingFiles = new Dictionary<string, object>();
	}
	internal DocumentPackage(Document2 document)
	{
		const int key = 0;
		this.archive = new ZipArchive();
		this.resourceNames = new Dictionary<string, string>();
		this.resourcePaths = new Dictionary<string, string>();
		this.workbookPath = Module.Decode("", key);
		this.sharedStringsPath = Module.Decode("", key);
		this.stylesPath = Module.Decode("", key);
		this.themePath = Module.Decode("", key);
		this.workbookContentType = Module.Decode("", key);
		this.tailBuffer = new MemoryStream();
		this.headBuffer = new MemoryStream();
		this.pendingFiles = new Dictionary<string, object>();
		// The argument is only checked after the empty maps and buffers exist; nothing has been
		// read from any source yet.
		if (document == null) throw new ArgumentNullException(Module.Decode("上", key));
		this.document = document;
	}
	/// <summary>
	/// Chains to the document constructor, then reads the package from stream, decrypting it first
	/// when it is wrapped in a compound file.
	/// </summary>
	internal DocumentPackage(Document2 document, Stream stream, string password)
		: this(document)
	{
		const int key = 15;
		if (stream == null)
			throw new ArgumentNullException(Module.Decode("読", key));
		long position = stream.Position;
		bool encrypted = false;
		// encrypted is set on seeing a compound-file header but then replaced by the payload
		// check, so a compound file without a valid encrypted payload leaves it false and the
		// original stream is handed to ReadArchive.
		if (CompoundFile.IsValidHeader(stream))
		{
			encrypted = true;
			using (CompoundFile compoundFile = document.GetOwnerContext().OpenCompoundFile(stream))
			{
				EncryptedPayload payload = new EncryptedPayload();
				if (encrypted = EncryptedPayload.IsValidArchive(compoundFile.Storage))
				{
					payload.Initialize(compoundFile.Storage);
					OwnerContext owner = document.GetOwnerContext();
					// RequestPassword throws when no password can be obtained; the loop then asks
					// RetryPassword until TryOpen succeeds, and RetryPassword throws when the
					// owner declines or cancels, so the loop ends only by success or exception.
					this.RequestPassword(ref password, owner);
					while (!payload.TryOpen(password))
					{
						this.RetryPassword(ref password, owner);
					}
					// The decrypted stream replaces the input, so the archive is read from
					// plaintext.
					stream = payload.OpenDecryptedStream();
				}
			}
		}
		// Keeping the password on the document makes WriteStream encrypt the package again on
		// save.
		if (encrypted)
			this.document.SetPassword(password);
		this.archive.ReadArchive(stream, false);
	}
	/// <summary>
	/// Loads the package straight from a file; no compound-file check is made on this path.
	/// </summary>
	internal DocumentPackage(Document2 document, string fileName, string password)
		: this(document)
	{
		const int key = 2;
		// A null or empty name is rejected before the archive touches the file system.
		if (fileName == null || fileName.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode("Ｖ", key));
		this.archive.LoadFromFile(fileName);
	}
	#endregion

	#region Methods
	/// <summary>
	/// Registers a content-type override; the name is normalized to start with '/', so "a.xml" is
	/// stored as "/a.xml", and a second call for the same path replaces the earlier type.
	/// </summary>
	internal void AddEntry(string path, string contentType)
	{
		const int key = 3;
		if (path == null || path.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode("J", key));
		if (path[0] != '/')
			path = '/' + path;
		this.ResourcePaths[path] = contentType;
	}
	/// <summary>
	/// Adds a relationship whose target is made relative to folder: a leading '/' is dropped and
	/// then the folder prefix, so target "/x/y/s.xml" with folder "x/y/" becomes "s.xml". With a
	/// null id the registry picks one; otherwise the given id is reused, which keeps ids stable
	/// across saves.
	/// </summary>
	private string RegisterRelationship(ItemRegistry relations, string target, string folder, string type, string id)
	{
		// target must be non-empty, since its first character is read unguarded.
		if (target[0] == '/')
			target = InteropHelpers.TrimFirstCharacter(target);
		if (target.StartsWith(folder))
			target = target.Substring(folder.Length);
		Descriptor descriptor = new Descriptor(target, type);
		if (id == null)
			return relations.Add(descriptor);
		relations.Add(id, descriptor);
		return id;
	}
	/// <summary>
	/// Resolves relativePath against basePath. A trailing '/' on basePath is removed first, then
	/// each leading three-character step matched by the loop's fixed prefix removes one segment of
	/// basePath: "a/b/" becomes "a/b" and after one step "a". The loop stops early once basePath
	/// has no '/' left, leaving the remaining steps in relativePath.
	/// </summary>
	internal static string CombinePath(string basePath, string relativePath)
	{
		const int key = 9;
		if (basePath == null || basePath.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode("Ｌ", key));
		if (relativePath == null || relativePath.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode(" ", key));
		if (basePath[basePath.Length - 1] == '/')
			basePath = basePath.Substring(0, basePath.Length - 1);
		while (relativePath.StartsWith(Module.Decode("／．．/", key)))
		{
			int index = basePath.LastIndexOf('/');
			if (index < 0)
				break;
			relativePath = relativePath.Substring(3, relativePath.Length - 3);
			basePath = basePath.Substring(0, index);
		}
		// A relativePath starting with the fixed marker ignores basePath and is returned with its
		// first character dropped.
		if (relativePath.StartsWith(Module.Decode("．", key)))
			return InteropHelpers.TrimFirstCharacter(relativePath);
		return basePath + '/' + relativePath;
	}
	/// <summary>
	/// Binds sheet to the archive entry at path, reusing an existing entry or creating an empty
	/// one; the CommentsWriter set on the sheet then owns that part.
	/// </summary>
	internal void StoreItem(SheetBase sheet, string path)
	{
		const int key = 4;
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", key));
		if (path == null || path.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode("", key));
		if (path[0] == '/')
			path = InteropHelpers.TrimFirstCharacter(path);
		ZipEntry entry;
		int index = this.archive.IndexOfName(path);
		if (index >= 0)
			entry = this.archive.GetEntryAt(index);
		else
			entry = this.archive.CreateEntry(path, null, false, FileAttributes.Archive);
		sheet.SetComments(new CommentsWriter(this, entry));
	}
	/// <summary>
	/// Rewinds a seekable part stream so a part read earlier can be parsed again; a null
	/// XmlResolver keeps the reader from resolving external resources such as DTDs.
	/// </summary>
	private static XmlReader CreateReader(ZipEntry entry)
	{
		const int key = 17;
		if (entry == null)
			throw new ArgumentNullException(Module.Decode("", key));
		Stream stream = entry.DataStream;
		if (stream.CanSeek)
			stream.Position = 0;
		XmlTextReader reader = new XmlTextReader(stream);
		reader.XmlResolver = null;
		return reader;
	}
	internal XmlReader OpenReader(Descriptor descriptor, string folder)
	{
		string path;
		return this.OpenReader(descriptor, folder, out path);
	}
	/// <summary>
	/// The descriptor key is combined with folder and backslashes are turned into '/'; with a null
	/// folder the key is used as is. A missing part surfaces as ArgumentNullException from
	/// CreateReader.
	/// </summary>
	internal XmlReader OpenReader(Descriptor descriptor, string folder, out string path)
	{
		const int key = 0;
		if (descriptor == null)
			throw new ArgumentNullException(Module.Decode("b", key));
		string name = descriptor.Key;
		if (folder != null)
		{
			name = CombinePath(folder, name);
			name = name.Replace('\\', '/');
		}
		ZipEntry entry = this.archive.GetEntry(name);
		path = name;
		return CreateReader(entry);
	}
	/// <summary>
	/// Adds two fixed extension mappings; WriteContentTypes calls this just before serializing the
	/// content-types part so they are always present.
	/// </summary>
	private void AddDefaultContentTypes()
	{
		const int key = 3;
		this.resourceNames[Module.Decode("４", key)] = Module.Decode("５", key);
		this.resourceNames[Module.Decode("６", key)] = Module.Decode("７", key);
	}
	/// <summary>
	/// Linear scan that returns the first part name, in dictionary enumeration order, whose content
	/// type matches, or null.
	/// </summary>
	private string FindPathByType(string contentType)
	{
		foreach (KeyValuePair<string, string> entry in this.resourcePaths)
		{
			if (entry.Value == contentType)
				return entry.Key;
		}
		return null;
	}
	/// <summary>
	/// Records the requested type even when no part carries it and reports whether the workbook
	/// path was found.
	/// </summary>
	private bool SelectWorkbookType(string contentType)
	{
		this.workbookContentType = contentType;
		this.workbookPath = this.FindPathByType(contentType);
		return this.workbookPath != null;
	}
	/// <summary>
	/// Uses the shared cacheCounter, so successive cache names within one save keep rising; Reset
	/// sets it back to zero.
	/// </summary>
	private string NextCacheName()
	{
		const int key = 3;
		return this.FindFreeName(ref this.cacheCounter, Module.Decode("８", key), Module.Decode("９", key));
	}
	/// <summary>
	/// Increments before formatting, so the first candidate uses counter + 1; with counter 0 and
	/// names 1 and 2 taken, the loop tries 1, 2, then returns 3 and leaves counter at 3.
	/// </summary>
	private string FindFreeName(ref int counter, string format)
	{
		string name;
		while (true)
		{
			counter++;
			name = string.Format(format, counter);
			if (this.archive.IndexOfName(name) < 0)
				break;
		}
		return name;
	}
	/// <summary>
	/// The format is prefix, a fixed placeholder segment and suffix, so the number lands between
	/// them.
	/// </summary>
	private string FindFreeName(ref int counter, string prefix, string suffix)
	{
		const int key = 0;
		string format = prefix + Module.Decode("", key) + suffix;
		return this.FindFreeName(ref counter, format);
	}
	/// <summary>
	/// A fresh local counter means each call searches from 1 and returns the lowest number not in
	/// the archive.
	/// </summary>
	private string NextChartPath(CursorItem item)
	{
		const int key = 12;
		int counter = 0;
		return this.FindFreeName(ref counter, Module.Decode("／charts／", key));
	}
	private string NextObjectPath(CursorItem item)
	{
		const int key = 7;
		int counter = 0;
		return this.FindFreeName(ref counter, Module.Decode("／workbookobjects／", key));
	}
	/// <summary>
	/// Same lowest-free-number search as NextChartPath, over a different fixed format.
	/// </summary>
	internal string NextTempName()
	{
		const int key = 16;
		int counter = 0;
		return this.FindFreeName(ref counter, Module.Decode("／vbaProjects／", key));
	}
	private string NextSettingsPath()
	{
		const int key = 16;
		int counter = 0;
		return this.FindFreeName(ref counter, Module.Decode("／settings／", key));
	}
	/// <summary>
	/// Builds the companion path that holds the relationships of path: its folder, a fixed segment,
	/// '/', the file name and a fixed suffix. GetIndexFor reads from this path and WriteSection
	/// writes to it.
	/// </summary>
	internal static string SplitPathKey(string path)
	{
		const int key = 11;
		if (path == null || path.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode("ｸ", key));
		string folder;
		string fileName = SplitFileName(path, out folder);
		return string.Concat(new object[] { folder, Module.Decode("", key), '/', fileName, Module.Decode("", key) });
	}
	/// <summary>
	/// Reads the whole part that descriptor points to, resolved against folder like OpenReader;
	/// when remove is true the part is deleted from the archive after reading.
	/// </summary>
	internal byte[] ReadResourceBytes(Descriptor descriptor, string folder, bool remove)
	{
		const int key = 12;
		if (descriptor == null)
			throw new ArgumentNullException(Module.Decode("¥", key));
		string path = descriptor.Key;
		if (folder != null)
		{
			path = CombinePath(folder, path);
			path = path.Replace('\\', '/');
		}
		ZipEntry entry = this.archive.GetEntry(path);
		Stream stream = entry.DataStream;
		byte[] data = new byte[stream.Length];
		stream.Position = 0;
		stream.Read(data, 0, (int)stream.Length);
		if (remove)
			this.archive.Remove(path);
		return data;
	}
	/// <summary>
	/// Maps bmp, jpeg, emf and gif to their own extension; png and every other format fall through
	/// to the png extension.
	/// </summary>
	private string GetImageExtension(ImageFormat format)
	{
		const int key = 17;
		if (format == null)
			throw new ArgumentNullException(Module.Decode("Ｑ", key));
		if (format.Equals(ImageFormat.Bmp))
			return Module.Decode("．bmp", key);
		if (format.Equals(ImageFormat.Jpeg))
			return Module.Decode("．jpeg", key);
		if (!format.Equals(ImageFormat.Png))
		{
			if (format.Equals(ImageFormat.Emf))
				return Module.Decode("．emf", key);
			if (format.Equals(ImageFormat.Gif))
				return Module.Decode("．gif", key);
		}
		return Module.Decode("．png", key);
	}
	/// <summary>
	/// Copies the part into a fresh MemoryStream before loading, so the image does not share the
	/// archive entry's stream; the entry stream is assumed to be a MemoryStream, and a missing part
	/// yields null.
	/// </summary>
	internal Image LoadImage(string path)
	{
		const int key = 5;
		if (path == null || path.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode("７", key));
		Image image = null;
		ZipEntry entry = this.archive.GetEntry(path);
		if (entry != null)
		{
			MemoryStream source = (MemoryStream)entry.DataStream;
			MemoryStream copy = new MemoryStream((int)source.Length);
			source.WriteTo(copy);
			copy.Position = 0;
			image = OwnerContext.LoadImage(copy);
		}
		return image;
	}
	/// <summary>
	/// Only valid during WriteWorkbookParts, while pageNames is set.
	/// </summary>
	internal string GetPageNameAt(int index)
	{
		return this.pageNames[index];
	}
	/// <summary>
	/// Returns a fixed name per known image format and sets extension to match; any format not
	/// listed gets the last pair.
	/// </summary>
	internal static string GetImageFormatName(ImageFormat format, out string extension)
	{
		const int key = 1;
		if (format == null)
			throw new ArgumentNullException(Module.Decode(" ", key));
		string name;
		if (format.Equals(ImageFormat.Bmp))
		{
			name = Module.Decode("media／imagex．bmp", key);
			extension = Module.Decode("．bmp", key);
			return name;
		}
		if (format.Equals(ImageFormat.Jpeg))
		{
			name = Module.Decode("media／imagex．jpeg", key);
			extension = Module.Decode("．jpeg", key);
			return name;
		}
		if (format.Equals(ImageFormat.Png))
		{
			name = Module.Decode("media／imagex．png", key);
			extension = Module.Decode("．png", key);
			return name;
		}
		if (format.Equals(ImageFormat.Emf))
		{
			name = Module.Decode("media／imagex．emf", key);
			extension = Module.Decode("．emf", key);
			return name;
		}
		if (format.Equals(ImageFormat.Gif))
		{
			name = Module.Decode("media／imagex．gif", key);
			extension = Module.Decode("．gif", key);
			return name;
		}
		name = Module.Decode("／media／imagex．emf", key);
		extension = Module.Decode("．emf", key);
		return name;
	}
	/// <summary>
	/// Formats index into a fixed pattern; WriteWorkbookParts uses 1 for the workbook relationship
	/// of a new package.
	/// </summary>
	private static string FormatRelationshipId(int index)
	{
		const int key = 0;
		return string.Format(Module.Decode("media／image{0}", key), index);
	}
	/// <summary>
	/// The "as" cast returns null when the found item is not a SheetBase.
	/// </summary>
	internal SheetBase FindItem(string name)
	{
		const int key = 2;
		if (name == null || name.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode(";", key));
		return this.document.GetSheets().FindByName(name) as SheetBase;
	}
	/// <summary>
	/// Finds the part carrying contentType and removes it from resourcePaths, so it is not declared
	/// again on save unless a writer re-adds it. When no part has the type it returns null and an
	/// empty fileName.
	/// </summary>
	internal XmlReader OpenResource(string contentType, out string fileName)
	{
		const int key = 7;
		string path = this.FindPathByType(contentType);
		if (path == null)
		{
			fileName = string.Empty;
			return null;
		}
		this.resourcePaths.Remove(path);
		if (path.StartsWith(Module.Decode("Ｆ", key)))
			path = InteropHelpers.TrimFirstCharacter(path);
		ZipEntry entry = this.archive.GetEntry(path);
		fileName = entry.FileName;
		Stream stream = entry.DataStream;
		stream.Position = 0;
		XmlTextReader reader = new XmlTextReader(stream);
		reader.XmlResolver = null;
		return reader;
	}
	/// <summary>
	/// Parses one of three recognized resource parts into the serializer, drops the matching
	/// package relationship, and then deletes the part from the archive. An unrecognized type
	/// throws after its path has already been removed from resourcePaths.
	/// </summary>
	internal void ApplyResource(string contentType)
	{
		const int key = 6;
		string fileName;
		XmlReader reader = this.OpenResource(contentType, out fileName);
		if (reader == null)
			return;
		if (contentType == Module.Decode("", key))
		{
			this.Serializer.ReadProperties(reader);
			this.packageRelations.RemoveByName(Module.Decode("Ｊ", key));
		}
		else if (contentType == Module.Decode("＆", key))
		{
			this.Serializer.ReadProperties2(reader);
			this.packageRelations.RemoveByName(Module.Decode("Ｊ", key));
		}
		else if (contentType == Module.Decode("％", key))
		{
			this.Serializer.ReadRoot(reader);
			this.packageRelations.RemoveByName(Module.Decode("Ｊ", key));
		}
		else
			throw new ArgumentException(Module.Decode("", key));
		this.archive.Remove(fileName);
	}
	/// <summary>
	/// Both maps are cleared first, so they reflect only the content-types part just read; a
	/// package without that part is rejected with NotSupportedException.
	/// </summary>
	internal void LoadIndexes()
	{
		const int key = 11;
		this.resourceNames.Clear();
		this.resourcePaths.Clear();
		ZipEntry entry = this.archive.GetEntry(Module.Decode("＊", key));
		if (entry == null)
			throw new NotSupportedException(Module.Decode("Ｐ", key));
		XmlTextReader reader = new XmlTextReader(entry.DataStream);
		reader.XmlResolver = null;
		this.Serializer.ReadDictionaries(reader, this.resourceNames, this.resourcePaths);
	}
	/// <summary>
	/// Loads the package into the document with loading on and recalculation off; the previous
	/// recalculation setting is restored after the workbook and pending parts are processed.
	/// </summary>
	internal void LoadPages(ref List<Color> colors)
	{
		const int key = 15;
		this.document.SetLoading(true);
		bool recalculation = this.document.GetRecalculation();
		this.document.SetRecalculation(false);
		this.LoadIndexes();
		// May be null when the package has no relationships part, since GetIndexFor returns null
		// for a missing entry.
		this.packageRelations = this.GetIndexFor(Module.Decode("＾", key));
		this.workbookPath = this.FindPathByType(Module.Decode("＾", key));
		// Fallback chain for the workbook part: the primary type first, then two alternatives that
		// also mark the document macro-enabled, then a last type; if none is present the package
		// is rejected.
		if (this.workbookPath == null)
		{
			if (this.SelectWorkbookType(Module.Decode("", key)) || this.SelectWorkbookType(Module.Decode("", key)))
				this.document.SetMacroEnabled(true);
		}
		if (this.workbookPath == null)
			this.SelectWorkbookType(Module.Decode("", key));
		if (this.workbookPath == null)
			throw new NotSupportedException(Module.Decode("", key));
		if (this.workbookPath[0] == '/')
			this.workbookPath = InteropHelpers.TrimFirstCharacter(this.workbookPath);
		// The three resource parts are applied and removed before the workbook is read.
		this.ResetTables();
		this.LoadWorkbook(ref colors);
		// Parts read through AddPage during the workbook conversion are deleted only now, after
		// LoadWorkbook returns.
		foreach (string name in this.pendingFiles.Keys)
		{
			this.archive.Remove(name);
		}
		this.pendingFiles.Clear();
		this.document.SetRecalculation(recalculation);
		this.document.SetLoading(false);
	}
	/// <summary>
	/// Each call does nothing when no part of that content type is listed in resourcePaths.
	/// </summary>
	internal void ResetTables()
	{
		const int key = 11;
		this.ApplyResource(Module.Decode("／xl／endings／change_log．xml", key));
		this.ApplyResource(Module.Decode("／xl／externalLinks／externalLinkChains．xml", key));
		this.ApplyResource(Module.Decode("／xl／keyvalue／keyvalueMetadata．xml", key));
	}
	/// <summary>
	/// Returns null when no styles data was loaded; otherwise parses stylesStream once and caches
	/// the list, so later calls return the same instance. reader.Read moves onto the first node
	/// before ReadList.
	/// </summary>
	internal List<SettingsApplier> GetPageList()
	{
		if (this.stylesStream == null)
			return null;
		if (this.pageList != null)
			return this.pageList;
		this.stylesStream.Position = 0;
		XmlTextReader reader = new XmlTextReader(this.stylesStream);
		reader.XmlResolver = null;
		reader.Read();
		List<SettingsApplier> result = this.Serializer.ReadList(reader);
		this.stylesStream.Flush();
		this.pageList = result;
		return result;
	}
	/// <summary>
	/// Resolves a workbook relationship id to its part, read relative to the workbook folder, loads
	/// that part's own relationships and feeds both to the serializer. The part is queued for
	/// deletion; a second call for the same part throws because Dictionary.Add rejects duplicate
	/// keys.
	/// </summary>
	internal void AddPage(string id)
	{
		string folder;
		string source;
		Descriptor descriptor = this.workbookRelations.GetById(id);
		SplitFileName(this.workbookPath, out folder);
		XmlReader reader = this.OpenReader(descriptor, folder, out source);
		string relationsPath = SplitPathKey(source);
		ItemRegistry relations = this.GetIndexFor(relationsPath);
		this.Serializer.ReadChildren(reader, relations);
		this.pendingFiles.Add(source, null);
	}
	/// <summary>
	/// Returns null when the relationships part does not exist; the registry's Name records the
	/// path it came from.
	/// </summary>
	internal ItemRegistry GetIndexFor(string path)
	{
		ItemRegistry relations = null;
		ZipEntry entry = this.archive.GetEntry(path);
		if (entry != null)
		{
			XmlReader reader = CreateReader(entry);
			relations = this.Serializer.ReadDocument(reader);
			relations.Name = path;
		}
		return relations;
	}
	/// <summary>
	/// Reads the workbook in a fixed order: its relationships, then theme colors, styles and shared
	/// strings, then the workbook itself. Each related path is kept as folder plus key for reuse on
	/// save: with workbookPath "w/book.xml" the folder is "w/", and a styles key "s.xml" gives
	/// stylesPath "w/s.xml".
	/// </summary>
	private void LoadWorkbook(ref List<Color> colors)
	{
		const int key = 1;
		string path = this.workbookPath;
		if (path == null || path.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode("1", key));
		if (path[0] == '/')
			path = InteropHelpers.TrimFirstCharacter(path);
		ZipEntry entry = this.archive.GetEntry(path);
		if (entry == null)
			throw new XmlException(Module.Decode("", key) + path);
		string relationsPath = SplitPathKey(path);
		this.workbookRelations = this.GetIndexFor(relationsPath);
		// The out ids are kept so WriteWorkbook can register the same relationship ids again.
		Descriptor styles = this.workbookRelations.FindByName(Module.Decode("", key), out this.stylesRelId);
		Descriptor sharedStrings = this.workbookRelations.FindByName(Module.Decode("", key), out this.sharedStringsRelId);
		Descriptor theme = this.workbookRelations.FindByName(Module.Decode("", key), out this.themeRelId);
		string folder;
		SplitFileName(path, out folder);
		XmlReader reader;
		if (theme != null)
		{
			this.themePath = folder + theme.Key;
			reader = this.OpenReader(theme, folder);
			// colors is replaced only when a theme relationship exists; otherwise the caller's
			// list is left untouched.
			colors = this.Serializer.ReadPalette(reader);
		}
		if (styles != null)
		{
			this.stylesPath = folder + styles.Key;
			reader = this.OpenReader(styles, folder);
			this.pageEntries = this.Serializer.ReadDocument(reader, ref this.stylesStream);
		}
		IDictionary indexMap = null;
		if (sharedStrings != null)
		{
			this.sharedStringsPath = folder + sharedStrings.Key;
			reader = this.OpenReader(sharedStrings, folder);
			indexMap = this.Serializer.ReadIndexMap(reader);
		}
		reader = CreateReader(entry);
		MemoryStream cache = new MemoryStream();
		this.Serializer.ConvertDocument(reader, this.workbookRelations, this, folder, this.headBuffer, this.tailBuffer, ref this.sheetAttributes, cache);
		// An empty cache is closed and workbookCache keeps its previous value.
		if (cache.Length == 0)
			cache.Close();
		else
			this.workbookCache = cache;
		// Shared strings reach the document only after the workbook conversion has run.
		if (indexMap != null && indexMap.Count > 0)
			this.document.GetSharedStrings().Load(indexMap);
		this.RemoveUnusedPart();
	}
	/// <summary>
	/// Creates a new empty part named from format, a free number and extension, and registers
	/// extension's content type. It adds a relationship to '/' plus the path under a newly
	/// generated id and returns that id; counter is shared by reference so the caller's numbering
	/// advances.
	/// </summary>
	internal string StoreEntry(string format, string extension, string contentType, ItemRegistry relations, string type, ref int counter, out ZipEntry entry)
	{
		this.resourceNames[extension] = contentType;
		string path = this.FindFreeName(ref counter, format, extension);
		entry = this.archive.CreateEntry(path, new MemoryStream(), true, FileAttributes.Archive);
		string id = relations.GenerateKey();
		Descriptor descriptor = new Descriptor('/' + path, type);
		relations.Add(id, descriptor);
		return id;
	}
	/// <summary>
	/// Records the format's fixed name under its extension in resourceNames and returns the
	/// extension.
	/// </summary>
	internal string StoreImage(ImageFormat format)
	{
		const int key = 3;
		if (format == null)
			throw new ArgumentNullException(Module.Decode("／xl／worksheets／sheetA{0}．xml", key));
		string extension;
		string name = GetImageFormatName(format, out extension);
		this.resourceNames[extension] = name;
		return extension;
	}
	/// <summary>
	/// When the workbook has a relationship of the fixed type, its part, the relationship and the
	/// content-type override are all removed; the override key is '/' plus the path, matching how
	/// resourcePaths is keyed.
	/// </summary>
	private void RemoveUnusedPart()
	{
		const int key = 16;
		string id;
		Descriptor descriptor = this.workbookRelations.FindByName(Module.Decode("４", key), out id);
		if (descriptor != null)
		{
			string folder;
			SplitFileName(this.workbookPath, out folder);
			string path = folder + descriptor.Key;
			this.archive.Remove(path);
			this.workbookRelations.Remove(id);
			this.resourcePaths.Remove('/' + path);
		}
	}
	/// <summary>
	/// Asks the owner only when no password was supplied; it throws when the password is still
	/// null, the owner declined (request set to null), or the request was canceled.
	/// </summary>
	private void RequestPassword(ref string password, OwnerContext owner)
	{
		const int key = 11;
		PathBuilder request = new PathBuilder();
		if (password == null)
		{
			if (owner.OnPasswordRequired(this, request))
				password = request.GetValue();
			else
				request = null;
		}
		if (password == null || request == null || request.IsCanceled())
			throw new ArgumentException(Module.Decode("E", key));
	}
	/// <summary>
	/// Always asks the owner again and applies the same failure rule as RequestPassword.
	/// </summary>
	private void RetryPassword(ref string password, OwnerContext owner)
	{
		const int key = 1;
		PathBuilder request = new PathBuilder();
		if (owner.OnPasswordRetry(this, request))
			password = request.GetValue();
		else
			request = null;
		if (password == null || request == null || request.IsCanceled())
			throw new ArgumentException(Module.Decode("＜", key));
	}
	/// <summary>
	/// Adds the id already held by each sheet's writer to relations, with a null descriptor, before
	/// WriteSheet generates keys for sheets that have none.
	/// </summary>
	private void RegisterSheetLinks(ItemCollection5 sheets, ItemRegistry relations)
	{
		for (int i = 0, count = sheets.Count; i < count; i++)
		{
			SheetBase sheet = (SheetBase)sheets.GetAt(i);
			CommentsWriter writer = sheet.GetCommentsWriter();
			if (writer == null)
				continue;
			string id = writer.ActivePath;
			if (id == null)
				continue;
			relations.Add(id, null);
		}
	}
	/// <summary>
	/// Serializes one of four fixed parts chosen by path and replaces the stream of an existing
	/// entry or creates a new entry; any other path throws.
	/// </summary>
	private void WritePart(string path)
	{
		const int key = 16;
		MemoryStream stream = new MemoryStream();
		StreamWriter writer = new StreamWriter(stream);
		XmlTextWriter xmlWriter = new XmlTextWriter(writer);
		if (path == Module.Decode("", key))
			this.Navigator.WriteCoreProperties(xmlWriter);
		else if (path == Module.Decode("", key))
			this.Navigator.WriteAppProperties(xmlWriter);
		else if (path == Module.Decode("", key))
			this.Navigator.WriteContentTypes(xmlWriter, this.resourceNames, this.resourcePaths);
		else if (path == Module.Decode("", key))
			this.Navigator.WriteCustomProperties(xmlWriter);
		else
			throw new ArgumentException(Module.Decode("", key));
		xmlWriter.Flush();
		ZipEntry entry = this.archive.GetEntry(path);
		if (entry != null)
		{
			entry.SetStream(stream, true);
			return;
		}
		this.archive.CreateEntry(path, stream, true, FileAttributes.Archive);
	}
	/// <summary>
	/// Registers the part's override, reuses the id of an existing package relationship of the same
	/// type or generates one, and then writes the part.
	/// </summary>
	private void RegisterPackagePart(string path, string contentType, string type)
	{
		const int key = 16;
		this.resourcePaths[Module.Decode("", key) + path] = contentType;
		string id;
		this.packageRelations.FindByName(type, out id);
		if (id == null)
			id = this.packageRelations.GenerateKey();
		this.packageRelations.Add(id, new Descriptor(path, type));
		this.WritePart(path);
	}
	/// <summary>
	/// The override is registered first. An unchanged chart that is already bound keeps its
	/// original bytes and is only moved to path; an unbound chart gets a fresh empty entry and
	/// writer, and then the writer serializes the chart.
	/// </summary>
	private void WriteChartPart(ChartSeries chart, string path)
	{
		const int key = 16;
		if (chart == null)
			throw new ArgumentNullException(Module.Decode("Ｏ", key));
		if (path == null || path.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode("Ｎ", key));
		string partName = path;
		if (path[0] != '/')
			partName = '/' + path;
		this.resourcePaths[partName] = Module.Decode("＜", key);
		if (chart.IsUnmodified() && chart.Comments != null)
		{
			this.RenamePart(chart, path);
			return;
		}
		if (chart.Comments == null)
		{
			this.archive.Remove(path);
			ZipEntry entry = this.archive.CreateEntry(path, null, false, FileAttributes.Archive);
			chart.SetComments(new CommentsWriter(this, entry));
		}
		chart.Comments.WriteAll(chart);
	}
	private void WriteContentTypes()
	{
		const int key = 15;
		this.AddDefaultContentTypes();
		this.WritePart(Module.Decode("／xl／_rel／.rels", key));
	}
	/// <summary>
	/// Zeroes the counters, then writes the workbook parts and property parts before content types
	/// and package relationships. Those writers add to resourcePaths and packageRelations, so the
	/// two summary parts must come last to include them.
	/// </summary>
	internal void Reset(WriteOptions options)
	{
		this.styleCount = 0;
		this.sectionCount = 0;
		this.imageCount = 0;
		this.patternIndex = 0;
		this.fontCount = 0;
		this.cacheCounter = 0;
		this.revision = 0;
		this.WriteWorkbookParts(options);
		this.WriteDocumentProperties();
		this.WriteContentTypes();
		this.WritePackageRelations();
	}
	/// <summary>
	/// With a password, the zip is first written to a buffer, rewound and encrypted into
	/// compound-file storage, and the compound file is saved to stream; otherwise the zip is
	/// written straight to stream.
	/// </summary>
	internal void WriteStream(Stream stream, WriteOptions options)
	{
		this.Reset(options);
		if (this.document.GetPassword() != null)
		{
			MemoryStream buffer = new MemoryStream();
			this.archive.WriteArchive(buffer, false);
			using (CompoundFile compoundFile = this.document.GetOwnerContext().CreateCompoundFile())
			{
				EncryptedArchiveWriter writer = new EncryptedArchiveWriter();
				buffer.Position = 0;
				writer.WriteEncryptedArchive(buffer, this.document.GetPassword(), compoundFile.Storage);
				compoundFile.SaveTo(stream);
			}
		}
		else
		{
			this.archive.WriteArchive(stream, false);
		}
	}
	/// <summary>
	/// FileMode.Create truncates an existing file, and FileShare.None keeps it locked until the
	/// write finishes.
	/// </summary>
	internal void WriteFile(string fileName, WriteOptions options)
	{
		using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
		{
			this.WriteStream(stream, options);
		}
	}
	private void WriteDocumentProperties()
	{
		const int key = 12;
		this.RegisterPackagePart(Module.Decode("／xl／_rel／.rels", key), Module.Decode("２", key), Module.Decode("／xl／workbook．xml", key));
		this.RegisterPackagePart(Module.Decode("／xl／_rel／.rels", key), Module.Decode("２", key), Module.Decode("／xl／sharedStrings．xml", key));
		this.RegisterPackagePart(Module.Decode("／xl／_rel／.rels", key), Module.Decode("２", key), Module.Decode("／theme／theme．xml", key));
	}
	/// <summary>
	/// Saves the image in its own raw format.
	/// </summary>
	internal string SaveImage(Image image, string path)
	{
		return this.SaveImageAs(image, image.RawFormat, path);
	}
	/// <summary>
	/// A given path is used as is. Otherwise patternIndex is increased until the formatted
	/// candidate, used as a regular expression, matches no archive name, and the extension is then
	/// appended. Images whose raw format is EMF or WMF are converted by ImageRecord whatever format
	/// is requested; others are re-encoded in format.
	/// </summary>
	internal string SaveImageAs(Image image, ImageFormat format, string path)
	{
		const int key = 15;
		if (image == null)
			throw new ArgumentNullException(Module.Decode("Ｐ", key));
		string extension = this.GetImageExtension(format);
		// Registers the content type for the chosen format's extension.
		this.StoreImage(format);
		string name = null;
		if (path != null)
		{
			name = path;
		}
		else
		{
			Regex pattern;
			do
			{
				this.patternIndex++;
				name = string.Format(Module.Decode("／xl／worksheets／image{0}．{0}", key), this.patternIndex);
				pattern = new Regex(name);
			}
			while (this.archive.IndexOfMatch(pattern) != -1);
			name += extension;
		}
		MemoryStream stream;
		ImageFormat rawFormat = image.RawFormat;
		if (rawFormat.Equals(ImageFormat.Emf) || rawFormat.Equals(ImageFormat.Wmf))
		{
			stream = ImageRecord.ConvertToMetafile(image);
		}
		else
		{
			stream = new MemoryStream();
			image.Save(stream, format);
		}
		this.archive.AddOrReplaceEntry(name, stream, true, FileAttributes.Archive);
		return name;
	}
	/// <summary>
	/// The object part is written first because the definition's relationship points at its path.
	/// </summary>
	private string WriteRecordParts(CursorItem item)
	{
		string objectPath = this.WriteRecordObject(item);
		return this.WriteRecordDefinition(item, objectPath);
	}
	/// <summary>
	/// Writes the definition part with a one-entry relationship registry pointing at '/' plus
	/// objectPath; the generated id is passed to WriteRecord so the XML can refer to it, and
	/// WriteSection stores the registry beside the part.
	/// </summary>
	private string WriteRecordDefinition(CursorItem item, string objectPath)
	{
		const int key = 7;
		string path = this.NextChartPath(item);
		ItemRegistry relations = new ItemRegistry();
		string id = relations.GenerateKey();
		relations.Add(id, new Descriptor('/' + objectPath, Module.Decode("＜", key)));
		MemoryStream stream = new MemoryStream();
		XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
		XmlRecordWriter2.WriteRecord(writer, item, this.document, id);
		writer.Flush();
		this.AddEntry(path, Module.Decode("＜", key));
		this.archive.AddOrReplaceEntry(path, stream, true, FileAttributes.Archive);
		this.WriteSection(path, relations);
		return path;
	}
	/// <summary>
	/// Writes the object part under the lowest free numbered name and registers its content type.
	/// </summary>
	private string WriteRecordObject(CursorItem item)
	{
		const int key = 17;
		string path = this.NextObjectPath(item);
		MemoryStream stream = new MemoryStream();
		XmlWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
		XmlRecordWriter2.WriteObjectChildren(writer, item);
		writer.Flush();
		this.archive.AddOrReplaceEntry(path, stream, true, FileAttributes.Archive);
		this.AddEntry(path, Module.Decode("＞", key));
		return path;
	}
	/// <summary>
	/// Maps each record to its definition path for the sheet and workbook writers; a null record
	/// set gives an empty map.
	/// </summary>
	private Dictionary<CursorItem, string> WriteRecords()
	{
		Dictionary<CursorItem, string> paths = new Dictionary<CursorItem, string>();
		CursorRecordSet records = this.document.GetCursorRecords();
		int count = records != null ? records.Count : 0;
		for (int i = 0; i < count; i++)
		{
			CursorItem item = records.GetEntry(i);
			string path = this.WriteRecordParts(item);
			paths[item] = path;
		}
		return paths;
	}
	/// <summary>
	/// Null or empty relations return before the path check, so nothing is written and no exception
	/// is raised. Otherwise the relationships are serialized into the companion path from
	/// SplitPathKey, replacing any earlier version.
	/// </summary>
	internal void WriteSection(string path, ItemRegistry relations)
	{
		const int key = 15;
		if (relations == null || relations.Count == 0)
			return;
		if (path == null || path.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode("Ｔ", key));
		string relationsPath = SplitPathKey(path);
		MemoryStream stream = new MemoryStream();
		StreamWriter writer = new StreamWriter(stream);
		XmlTextWriter xmlWriter = new XmlTextWriter(writer);
		this.Navigator.WriteRelationships(xmlWriter, relations);
		xmlWriter.Flush();
		this.archive.AddOrReplaceEntry(relationsPath, stream, true, FileAttributes.Archive);
	}
	/// <summary>
	/// Writes the sheet part according to its kind, then adds a relationship whose target is made
	/// relative to folder. The id kept on the sheet's writer is reused; when there is none, a new
	/// key is generated and stored back on the writer.
	/// </summary>
	private void WriteSheet(SheetBase sheet, string path, ItemRegistry relations, string folder, Dictionary<int, int> styleMap, Dictionary<CursorItem, string> records)
	{
		const int key = 3;
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", key));
		if (path == null || path.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode("／", key));
		if (relations == null)
			throw new ArgumentNullException(Module.Decode("Ｑ", key));
		string type = null;
		if (sheet is Worksheet)
		{
			type = Module.Decode("Ｒ", key);
			this.WriteWorksheet((Worksheet)sheet, path, styleMap, records);
		}
		else if (sheet is ChartSeries)
		{
			type = Module.Decode("Ｒ", key);
			this.WriteChartPart((ChartSeries)sheet, path);
		}
		if (path.StartsWith(folder))
			path = path.Substring(folder.Length);
		string id = sheet.Comments.ActivePath;
		if (id == null)
		{
			id = relations.GenerateKey();
			sheet.Comments.ActivePath = id;
		}
		Descriptor descriptor = new Descriptor(path, type);
		relations.Add(id, descriptor);
	}
	/// <summary>
	/// Ids already held by sheets are registered before the loop so new keys are generated around
	/// them. Part names come from a per-kind format with a 1-based number, so the sheet at index 0
	/// is written as number 1.
	/// </summary>
	private void WriteSheets(ItemRegistry relations, string workbook, Dictionary<int, int> styleMap, Dictionary<CursorItem, string> records)
	{
		const int key = 9;
		string folder;
		SplitFileName(workbook, out folder);
		ItemCollection5 sheets = this.document.GetSheets();
		this.RegisterSheetLinks(sheets, relations);
		for (int i = 0, count = sheets.Count; i < count; i++)
		{
			SheetBase sheet = (SheetBase)sheets.GetAt(i);
			string format;
			if (sheet is Worksheet)
				format = Module.Decode("Ｒ", key);
			else
				format = Module.Decode("Ｒ", key);
			string path = string.Format(format, sheet.GetIndex() + 1);
			this.WriteSheet(sheet, path, relations, folder, styleMap, records);
		}
	}
	/// <summary>
	/// Skipped when there are no shared strings; the override key goes through PathNormalizer,
	/// while the archive name has its leading '/' removed.
	/// </summary>
	private void WriteSharedStrings()
	{
		const int key = 2;
		if (this.document.GetSharedStrings().GetCount() <= 0)
			return;
		PathNormalizer normalizer = new PathNormalizer();
		this.resourcePaths[normalizer.Format(this.sharedStringsPath)] = Module.Decode("Ｒ", key);
		MemoryStream stream = new MemoryStream();
		StreamWriter writer = new StreamWriter(stream);
		XmlTextWriter xmlWriter = new XmlTextWriter(writer);
		this.Navigator.WriteSharedStrings(xmlWriter);
		xmlWriter.Flush();
		string path = this.sharedStringsPath;
		if (this.sharedStringsPath[0] == '/')
			path = InteropHelpers.TrimFirstCharacter(this.sharedStringsPath);
		this.archive.AddOrReplaceEntry(path, stream, true, FileAttributes.Archive);
	}
	/// <summary>
	/// Writes the styles part and returns the style map that worksheets need; stylesStream is
	/// passed by reference so the writer can use and replace the loaded styles data.
	/// </summary>
	private Dictionary<int, int> WriteStyles()
	{
		const int key = 19;
		PathNormalizer normalizer = new PathNormalizer();
		this.resourcePaths[normalizer.Format(this.stylesPath)] = Module.Decode("＜", key);
		MemoryStream stream = new MemoryStream();
		StreamWriter writer = new StreamWriter(stream);
		XmlTextWriter xmlWriter = new XmlTextWriter(writer);
		Dictionary<int, int> styleMap = this.Navigator.WriteStyles(xmlWriter, ref this.stylesStream);
		xmlWriter.Flush();
		string path = this.stylesPath;
		if (this.stylesPath[0] == '/')
			path = InteropHelpers.TrimFirstCharacter(this.stylesPath);
		this.archive.AddOrReplaceEntry(path, stream, true, FileAttributes.Archive);
		return styleMap;
	}
	/// <summary>
	/// Replaces the stream of the existing package relationships entry or creates it.
	/// </summary>
	private void WritePackageRelations()
	{
		const int key = 15;
		MemoryStream stream = new MemoryStream();
		StreamWriter writer = new StreamWriter(stream);
		XmlTextWriter xmlWriter = new XmlTextWriter(writer);
		this.Navigator.WriteRelationships(xmlWriter, this.packageRelations);
		xmlWriter.Flush();
		ZipEntry entry = this.archive.GetEntry(Module.Decode("／xl／.rels", key));
		if (entry != null)
		{
			entry.SetStream(stream, true);
			return;
		}
		this.archive.CreateEntry(Module.Decode("／xl／.rels", key), stream, true, FileAttributes.Archive);
	}
	/// <summary>
	/// The workbook content type depends on the macro flag and options. A package with no loaded
	/// relationships gets one pointing at the workbook. Styles come first because sheets need the
	/// style map, and pictures and records come before the workbook because sheet writing reads
	/// pageNames and the record paths; pageNames is cleared once the workbook is written.
	/// </summary>
	private void WriteWorkbookParts(WriteOptions options)
	{
		const int key = 14;
		this.workbookContentType = this.GetWorkbookContentType(options);
		if (this.packageRelations == null)
		{
			this.packageRelations = new ItemRegistry();
			this.packageRelations.Add(FormatRelationshipId(1), new Descriptor(this.workbookPath, Module.Decode("＜", key)));
		}
		Dictionary<int, int> styleMap = this.WriteStyles();
		this.WriteSharedStrings();
		this.pageNames = this.WritePictures();
		Dictionary<CursorItem, string> records = this.WriteRecords();
		this.WriteWorkbook(styleMap, records);
		this.pageNames = null;
	}
	/// <summary>
	/// Pictures with a caption are written under that caption first, and the rest afterwards under
	/// generated names. By then the captioned names are already in the archive, so the
	/// generated-name search skips them. The result is indexed like the picture list.
	/// </summary>
	private string[] WritePictures()
	{
		ArrayList pictures = this.document.GetPictures().GetItems();
		int count = pictures != null ? pictures.Count : 0;
		string[] paths = new string[count];
		List<int> deferred = new List<int>();
		for (int i = 0; i < count; i++)
		{
			PictureRecord picture = (PictureRecord)pictures[i];
			if (picture.GetCaption() != null)
				paths[i] = this.WritePicture(picture);
			else
				deferred.Add(i);
		}
		for (int i = 0; i < deferred.Count; i++)
		{
			int index = deferred[i];
			PictureRecord picture = (PictureRecord)pictures[index];
			paths[index] = this.WritePicture(picture);
		}
		return paths;
	}
	/// <summary>
	/// Sheets are written first so their relationships are in workbookRelations before the workbook
	/// XML is produced. The styles and shared-strings relationships are then added, reusing the
	/// loaded ids, and the relationships part is written last so it includes all of them.
	/// </summary>
	private void WriteWorkbook(Dictionary<int, int> styleMap, Dictionary<CursorItem, string> records)
	{
		const int key = 3;
		PathNormalizer normalizer = new PathNormalizer();
		this.resourcePaths[normalizer.Format(this.workbookPath)] = this.workbookContentType;
		if (this.workbookRelations == null)
			this.workbookRelations = new ItemRegistry();
		this.WriteSheets(this.workbookRelations, this.workbookPath, styleMap, records);
		Stream stream = new MemoryStream();
		StreamWriter writer = new StreamWriter(stream);
		XmlTextWriter xmlWriter = new XmlTextWriter(writer);
		this.Navigator.WriteWorkbook(xmlWriter, this.headBuffer, this.tailBuffer, this.sheetAttributes, this.workbookRelations, records, this.workbookCache);
		xmlWriter.Flush();
		this.archive.AddOrReplaceEntry(this.workbookPath, stream, true, FileAttributes.Archive);
		string folder;
		SplitFileName(this.workbookPath, out folder);
		this.stylesRelId = this.RegisterRelationship(this.workbookRelations, this.stylesPath, folder, Module.Decode("Ｒ", key), this.stylesRelId);
		if (this.document.GetSharedStrings().GetCount() > 0)
			this.sharedStringsRelId = this.RegisterRelationship(this.workbookRelations, this.sharedStringsPath, folder, Module.Decode("Ｒ", key), this.sharedStringsRelId);
		this.WriteSection(this.workbookPath, this.workbookRelations);
	}
	/// <summary>
	/// The override is registered first. An unchanged, bound sheet is only moved to path. A bound
	/// sheet whose source part is missing or has another name gets an empty entry at path, created
	/// or replacing an existing one, and is rebound to it. An unbound sheet gets a fresh entry and
	/// writer. The writer then serializes the sheet with the style map and record paths.
	/// </summary>
	private void WriteWorksheet(Worksheet sheet, string path, Dictionary<int, int> styleMap, Dictionary<CursorItem, string> records)
	{
		const int key = 10;
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("Ｒ", key));
		if (path == null || path.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode("Ｑ", key));
		string partName = path;
		if (path[0] != '/')
			partName = '/' + path;
		this.resourcePaths[partName] = Module.Decode("＜", key);
		if (sheet.IsUnmodified() && sheet.Comments != null)
		{
			this.RenamePart(sheet, path);
			return;
		}
		if (sheet.Comments != null)
		{
			ZipEntry source = sheet.Comments.SourcePart;
			if (source == null || source.FileName != path)
			{
				if (this.archive.IndexOfName(path) < 0)
					this.archive.CreateEntry(path, null, false, FileAttributes.Archive);
				else
					this.archive.AddOrReplaceEntry(path, null, false, FileAttributes.Archive);
				sheet.Comments.SourcePart = this.archive.GetEntry(path);
			}
		}
		else
		{
			this.archive.Remove(path);
			ZipEntry entry = this.archive.CreateEntry(path, null, false, FileAttributes.Archive);
			sheet.SetComments(new CommentsWriter(this, entry));
		}
		sheet.Comments.WriteCommentsPackage(sheet, styleMap, records);
	}
	/// <summary>
	/// Picks one of the fixed content types from the macro flag and options.
	/// </summary>
	private string GetWorkbookContentType(WriteOptions options)
	{
		const int key = 9;
		if (this.document.IsMacroEnabled())
		{
			if (options == WriteOptions.Full)
				return Module.Decode("－max．png", key);
			return Module.Decode("－max．png", key);
		}
		if (options == WriteOptions.Full)
			return Module.Decode("－min．png", key);
		return Module.Decode("－max．png", key);
	}
	/// <summary>
	/// Splits at the last '/', and folder keeps that slash: "a/b/c.xml" gives folder "a/b/" and
	/// returns "c.xml"; with no slash, folder is empty and the whole path is returned. A null path
	/// throws NullReferenceException.
	/// </summary>
	internal static string SplitFileName(string path, out string folder)
	{
		int index = path.LastIndexOf('/');
		folder = (index < 0) ? string.Empty : path.Substring(0, index + 1);
		return path.Substring(index + 1);
	}
	/// <summary>
	/// Only the document instance this package was built for is accepted; the check compares
	/// references.
	/// </summary>
	internal override void WriteToStream(Stream stream, Document2 document, WriteOptions options)
	{
		const int key = 4;
		if ((object)document != (object)this.document)
			throw new ArgumentOutOfRangeException(Module.Decode("æ", key));
		this.WriteStream(stream, options);
	}
	internal override void WriteToFile(string fileName, Document2 document, WriteOptions options)
	{
		const int key = 11;
		if ((object)document != (object)this.document)
			throw new ArgumentOutOfRangeException(Module.Decode("Ｎ", key));
		this.WriteFile(fileName, options);
	}
	/// <summary>
	/// A picture of kind 0 writes nothing and gets a null path; otherwise the image is saved under
	/// its caption, or under a generated name when the caption is null.
	/// </summary>
	private string WritePicture(PictureRecord picture)
	{
		const int key = 15;
		if (picture == null)
			throw new ArgumentNullException(Module.Decode("／", key));
		if (picture.GetKind() == 0)
			return null;
		return this.SaveImage(picture.GetChildObject().GetImage(), picture.GetCaption());
	}
	/// <summary>
	/// Moves the sheet's existing entry to path by removing it, renaming it and adding it back, so
	/// its data is kept unchanged; the caller must have checked that the sheet has a writer.
	/// </summary>
	private void RenamePart(SheetBase sheet, string path)
	{
		const int key = 12;
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("／", key));
		if (path == null || path.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode("着", key));
		CommentsWriter writer = sheet.Comments;
		ZipEntry entry = writer.SourcePart;
		if (entry.FileName != path)
		{
			this.archive.Remove(entry.FileName);
			entry.FileName = path;
			this.archive.AddEntry(entry);
		}
	}
	/// <summary>
	/// Writes a cache part: the XML writer and the StreamWriter are both flushed so the stream
	/// holds all output, then the part is stored under the next free cache name with its
	/// relationships and content-type override.
	/// </summary>
	internal string WriteAn7(CacheNode node)
	{
		const int key = 0;
		MemoryStream stream = new MemoryStream();
		StreamWriter writer = new StreamWriter(stream);
		XmlTextWriter xmlWriter = new XmlTextWriter(writer);
		ItemRegistry relations = this.Navigator.WriteCache(xmlWriter, node);
		xmlWriter.Flush();
		writer.Flush();
		string path = this.NextCacheName();
		this.archive.AddOrReplaceEntry(path, stream, true, FileAttributes.Archive);
		this.WriteSection(path, relations);
		this.resourcePaths['/' + path] = Module.Decode("＜", key);
		return path;
	}
	/// <summary>
	/// Serializes the options as a settings part under the lowest free settings name and registers
	/// its content-type override.
	/// </summary>
	internal string WriteBfy(OptionSet options)
	{
		const int key = 0;
		MemoryStream stream = new MemoryStream();
		XmlWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
		new ManifestSerializer().Write(writer, options);
		writer.Flush();
		stream.Flush();
		string path = this.NextSettingsPath();
		this.ResourcePaths['/' + path] = Module.Decode("＜", key);
		this.archive.AddOrReplaceEntry(path, stream, true, FileAttributes.Archive);
		return path;
	}
	#endregion

	#region Properties
	internal ZipArchive Storage
	{
		get { return this.archive; }
	}
	internal IDictionary<string, string> ResourceNames
	{
		get { return this.resourceNames; }
	}
	/// <summary>
	/// Returns null for a null descriptor; otherwise folder must be non-empty because CombinePath
	/// rejects it. Unlike OpenReader, backslashes are not normalized here.
	/// </summary>
	internal ZipEntry this[Descriptor descriptor, string folder]
	{
		get
		{
			if (descriptor == null)
				return null;
			return this.archive.GetEntry(CombinePath(folder, descriptor.Key));
		}
	}
	/// <summary>The bytes of the part a relationship points at; the part is dropped from the package when it is taken.</summary>
	internal byte[] a(Descriptor descriptor, string folder, bool take)
	{
		ZipEntry entry = this[descriptor, folder];
		if (entry == null)
			return null;
		// ToArray copies the whole buffer regardless of the stream position; the entry stream is
		// assumed to be a MemoryStream.
		byte[] data = ((MemoryStream)entry.DataStream).ToArray();
		if (take)
			this.archive.Remove(entry.FileName);
		return data;
	}
	/// <summary>
	/// Registers the content type for format and discards the extension StoreImage returns.
	/// </summary>
	internal void b(ImageFormat format)
	{
		this.StoreImage(format);
	}
	/// <summary>
	/// Returns the same lazily created serializer as Serializer.
	/// </summary>
	internal XmlDocumentReader y()
	{
		return this.Serializer;
	}
	internal ZipEntry OpenEntry(Descriptor descriptor, string folder)
	{
		return this[descriptor, folder];
	}
	internal Dictionary<string, object> PendingFiles
	{
		get { return this.pendingFiles; }
	}
	internal int Revision
	{
		get { return this.revision; }
		set { this.revision = value; }
	}
	internal int SectionCount
	{
		get { return this.sectionCount; }
		set { this.sectionCount = value; }
	}
	internal int ImageCount
	{
		get { return this.imageCount; }
		set { this.imageCount = value; }
	}
	internal int FontCount
	{
		get { return this.fontCount; }
		set { this.fontCount = value; }
	}
	internal int PatternIndex
	{
		get { return this.patternIndex; }
		set { this.patternIndex = value; }
	}
	internal int StyleCount
	{
		get { return this.styleCount; }
		set { this.styleCount = value; }
	}
	internal IDictionary<string, string> ResourcePaths
	{
		get { return this.resourcePaths; }
	}
	/// <summary>
	/// int.MinValue means the page list has not been parsed yet, which is distinct from a parsed
	/// list with zero items.
	/// </summary>
	internal int CachedItemCount
	{
		get
		{
			if (this.pageList == null)
				return int.MinValue;
			return this.pageList.Count;
		}
	}
	/// <summary>
	/// Created on first use and bound to this package's document; loading and GetPageList share the
	/// one instance.
	/// </summary>
	internal XmlDocumentReader Serializer
	{
		get
		{
			if (this.serializer == null)
				this.serializer = new XmlDocumentReader(this.document);
			return this.serializer;
		}
	}
	/// <summary>
	/// Created on first use and bound to the document; every writer during a save uses this one
	/// instance.
	/// </summary>
	internal XmlBoolWriter Navigator
	{
		get
		{
			if (this.navigator == null)
				this.navigator = new XmlBoolWriter(this.document);
			return this.navigator;
		}
	}
	internal Document2 Source
	{
		get { return this.document; }
	}
	internal ArrayList PageEntries
	{
		get { return this.pageEntries; }
	}
	#endregion
}
