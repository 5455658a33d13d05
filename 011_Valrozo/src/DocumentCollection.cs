/*
 * Creates, opens and tracks documents in an owner-scoped list, handing construction to the owner's
 * CreateDocument overloads and adding each result to the list. The Open and Add paths also call
 * Initialize, and Open activates the first sheet. The opener paths only add to the list. When no
 * kind is given, DetectKind inspects the stream's leading bytes to choose Package, Binary, Xml or
 * Text, then rewinds the stream. The OpenStream(Stream, RecordKind3) and OpenFile(...,
 * RecordKind3) overloads route each kind to its own overload.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

internal class DocumentCollection : ObservableList, IDocumentCollection
{
	#region Constructors

	internal DocumentCollection(OwnerContext owner, Object parent)
		: base(owner, parent) { }

	#endregion

	#region Book Operations
	internal Document2 AddNew2()
	{	return this.Open((String)null, GetOwner().GetDefaultContext());
	}

	internal Document2 AddNew(SerializationContext context)
	{	return this.Open((String)null, context);
	}

	internal Document2 Open(String name)
	{	return this.Open(name, ControlSite.Default, GetOwner().GetDefaultContext());
	}

	internal Document2 Open(String name, ControlSite site)
	{	return this.Open(name, site, GetOwner().GetDefaultContext());
	}

	internal Document2 Open(String name, SerializationContext context)
	{	return this.Open(name, ControlSite.Default, context);
	}

	/// <summary>
	/// A null name builds an unnamed document from the context alone. The document is already in
	/// the list when Initialize runs, and sheet 0 is activated after that, so the document must
	/// then hold at least one sheet.
	/// </summary>
	internal Document2 Open(String name, ControlSite site, SerializationContext context)
	{	Document2 document = null;
		if(name != null)
		{ document = GetOwnerBase().CreateDocument(this, name, site, context);
		}
		else
		{ document = GetOwnerBase().CreateDocument(this, context);
		}
		List.Add(document);
		document.Initialize();
		((SheetBase)document.GetSheets().GetItemAt(0)).Activate();
		return document;
	}

	/// <summary>
	/// Returns silently if there is no active document or if it belongs to another collection, so
	/// only this collection's own document is closed.
	/// </summary>
	public void CloseCurrent()
	{	Document2 document = GetOwner().GetActiveDocument();
		if(document == null)
		{ return;
		}
		if(InnerList.IndexOf(document) < 0)
		{ return;
		}
		if(InnerList.Count <= 0)
		{ return;
		}
		document.Close(true, null);
	}
	#endregion

	#region Book Add Methods
	internal Document2 AddNew()
	{	Document2 document = GetOwnerBase().CreateDocument(this, GetOwner().GetDefaultContext());
		List.Add(document);
		document.Initialize();
		return document;
	}

	/// <summary>
	/// Zero is accepted; only negative counts are rejected. Unlike Open, the first sheet is not
	/// activated.
	/// </summary>
	internal Document2 AddSized(Int32 numWorksheets)
	{ if(numWorksheets < 0)
		{ throw new ArgumentOutOfRangeException("numSheets", numWorksheets, Module.Decode("", 18));
		}
		Document2 document = GetOwnerBase().CreateDocument(this, numWorksheets, GetOwner().GetDefaultContext());
		List.Add(document);
		document.Initialize();
		return document;
	}

	/// <summary>
	/// Creates one sheet per name and renames sheet i to names[i] before the document joins the
	/// list. For example, {"A","B"} gives two sheets named A and B.
	/// </summary>
	internal Document2 AddFromLines(String[] names)
	{ if(names == null)
		{ throw new ArgumentNullException("names");
		}
		if(names.Length == 0)
		{ throw new ArgumentException(Module.Decode("", 10));
		}
		Document2 document = GetOwnerBase().CreateDocument(this, names.Length, GetOwner().GetDefaultContext());
		for(Int32 i = 0; i < names.Length; i++)
		{ document.GetSheets().GetItem(i).SetName(names[i]);
		}
		List.Add(document);
		document.Initialize();
		return document;
	}
	#endregion

	#region Shared Methods
	/// <summary>
	/// Compared byte by byte with the first eight bytes of the stream to decide whether it is
	/// opened as a compound file.
	/// </summary>
	private static readonly byte[] OleSignature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

	/// <summary>
	/// A kind other than Unknown is returned at once without touching the stream, so a null stream
	/// is only rejected when detection is needed. An empty stream leaves kind Unknown and ends in
	/// the ArgumentException.
	/// </summary>
	private RecordKind3 DetectKind(Stream stream, RecordKind3 kind)
	{	if(kind != RecordKind3.Unknown)
		{ return kind;
		}
		if(stream == null)
		{ throw new ArgumentNullException(Module.Decode("", 11));
		}
		long position = stream.Position;
		// Needs four readable bytes. A 3-byte stream skips this test and falls through to the
		// header read, where text detection handles it.
		if(stream.Length - position >= 4 && ZipArchive.ReadInt32(stream) == 0x04034B50)
		{	stream.Position = position;
			kind = RecordKind3.Package;
		}
		else
		{	stream.Position = position;
			byte[] header  = new byte[512];
			int bytesRead  = stream.Read(header, 0, 512);
			bool isCompound = bytesRead >= 8;
			if(bytesRead != 0)
			{	if(bytesRead >= 8)
				{	for(int i = 0; i < 8; i++)
					{	if(OleSignature[i] != header[i])
						{ isCompound = false;
							break;
						}
					}
				}
				// Rewinds before the compound file is opened so it reads from the start. Inside, a
				// valid encrypted archive counts as Package and anything else as Binary.
				stream.Position = position;
				if(isCompound)
				{	using(CompoundFile compoundFile = GetOwnerBase().OpenCompoundFile(stream))
					{	if(!EncryptedPayload.IsValidArchive(compoundFile.Storage))
						{ kind = RecordKind3.Binary;
						}
						else
						{ kind = RecordKind3.Package;
						}
					}
				}
				else
				{	using(MemoryStream buffer = new MemoryStream(header, 0, bytesRead))
					{ kind = DetectTextKind(stream, buffer, position);
					}
				}
			}
		}
		if(kind == RecordKind3.Unknown)
		{ throw new ArgumentException(Module.Decode("", 11));
		}
		// Restores the starting position on every path, which also undoes the position
		// DetectTextKind sets for Xml.
		stream.Position = position;
		return kind;
	}

	/// <summary>
	/// Reads the header lines in lower case and tracks the byte offset of each line start. A match
	/// on the first marker gives Xml. A match on the second stops the scan. Any line with non-text
	/// characters makes the result Unknown, whatever else was found.
	/// </summary>
	private RecordKind3 DetectTextKind(Stream stream, MemoryStream buffer, long offset)
	{	if(stream == null)
		{ throw new ArgumentNullException(Module.Decode("", 3));
		}
		if(buffer == null)
		{ throw new ArgumentNullException(Module.Decode("", 3));
		}
		String separator      = GetOwner().GetTextSeparator();
		// True when the separator itself has characters outside the text classes, which turns on
		// the allow-list for those characters in every later line check.
		Boolean checkSeparator = ContainsNonTextChars(separator, "", false);
		Boolean binary        = false;
		StreamReader reader   = new StreamReader(buffer, true);
		String line           = reader.ReadLine();
		Encoding encoding     = reader.CurrentEncoding;
		RecordKind3 kind      = RecordKind3.Unknown;
		while(line != null)
		{	line = line.ToLower();
			Int32 index = line.IndexOf(Module.Decode("", 3));
			if(index != -1)
			{	stream.Position = offset + index;
				kind = RecordKind3.Xml;
				break;
			}
			if(line.IndexOf(Module.Decode("", 3)) != -1)
			{ break;
			}
			if(!binary)
			{ binary = ContainsNonTextChars(line, separator, checkSeparator);
			}
			// Advances by the line's encoded length plus twice the byte count of the decoded
			// string, so offset + index points into the original stream.
			offset += encoding.GetByteCount(line);
			offset += encoding.GetByteCount(Module.Decode("", 3)) * 2;
			line = reader.ReadLine();
		}
		if(kind == RecordKind3.Unknown && !binary)
		{ kind = RecordKind3.Text;
		}
		if(binary)
		{ return RecordKind3.Unknown;
		}
		return kind;
	}

	/// <summary>
	/// Letters, digits, punctuation, separators, symbols and whitespace always pass, so only other
	/// characters, such as control characters, reach the allowed check. For example, '\0' returns
	/// true unless useAllowed is set and allowed contains '\0'.
	/// </summary>
	private Boolean ContainsNonTextChars(String text, String allowed, Boolean useAllowed)
	{	if(text == null)
		{ throw new ArgumentNullException(Module.Decode("", 7));
		}
		if(allowed == null)
		{ throw new ArgumentNullException(Module.Decode("", 7));
		}
		Int32 length = text.Length;
		for(Int32 i = 0; i < length; i++)
		{	Char c = text[i];
			if(Char.IsLetterOrDigit(c) || Char.IsPunctuation(c) || Char.IsSeparator(c) ||
			   Char.IsSymbol(c) || Char.IsWhiteSpace(c))
			{ continue;
			}
			if(!useAllowed || allowed.IndexOf(c) == -1)
			{ return true;
			}
		}
		return false;
	}
	#endregion

	#region Opener Methods
	internal Document2 OpenStream(Stream stream)
	{	return this.OpenStream(stream, GetOwner().GetDefaultContext());
	}

	internal Document2 OpenFile2(String filename)
	{	return this.OpenReadOnly(filename, GetOwner().GetDefaultContext());
	}

	/// <summary>
	/// Text uses the owner's separator with row and column 1. Xml goes through an XmlTextReader,
	/// and Binary and Package pick their serialization contexts. None of these routes calls
	/// Initialize.
	/// </summary>
	internal Document2 OpenStream(Stream stream, RecordKind3 kind)
	{	if(stream == null)
		{ throw new ArgumentNullException(Module.Decode("", 0));
		}
		kind = DetectKind(stream, kind);
		switch(kind)
		{	case RecordKind3.Text:
				return this.OpenStream(stream, GetOwner().GetTextSeparator());
			case RecordKind3.Xml:
				return this.OpenStream(stream, ParseOptions.Default);
			case RecordKind3.Binary:
				return this.OpenStream(stream, SerializationContext.Default2);
			case RecordKind3.Package:
				return this.OpenStream(stream, SerializationContext.Long);
			default:
				throw new ArgumentOutOfRangeException(Module.Decode("", 0));
		}
	}

	internal Document2 OpenStream(Stream stream, ControlSite site)
	{	Document2 document = GetOwnerBase().CreateDocument(this, stream, site, GetOwner().GetDefaultContext());
		List.Add(document);
		return document;
	}

	internal Document2 OpenStream(Stream stream, SerializationContext context)
	{	Document2 document = GetOwnerBase().CreateDocument(this, stream, context);
		List.Add(document);
		return document;
	}

	internal Document2 OpenStream(Stream stream, String originalFormat)
	{	return this.OpenStream(stream, originalFormat, 1, 1);
	}

	internal Document2 OpenFile(String filename, RecordKind3 kind)
	{	if(!File.Exists(filename))
		{ throw new FileNotFoundException(Module.Decode("", 10), filename);
		}
		// FileStream(String, FileMode) asks for read/write access. The stream is disposed when
		// this method returns, after the document is built from it and given the full path.
		using(FileStream stream = new FileStream(filename, FileMode.Open))
		{	Document2 document = this.OpenStream(stream, kind);
			document.SetFileName(Path.GetFullPath(filename));
			return document;
		}
	}

	internal Document2 OpenFileWithMode(String filename, ControlSite site)
	{	Document2 document = GetOwnerBase().CreateDocument(this, filename, site, false, null, GetOwner().GetDefaultContext());
		List.Add(document);
		return document;
	}

	/// <summary>
	/// The read-only flag is set before the document is added to the list.
	/// </summary>
	internal Document2 OpenReadOnly(String filename, SerializationContext context)
	{	Document2 document = GetOwnerBase().CreateDocument(this, filename, context);
		document.SetReadOnly(true);
		List.Add(document);
		return document;
	}

	internal Document2 OpenFile2(String filename, String originalFormat)
	{	return this.OpenFile(filename, originalFormat, 1, 1);
	}

	internal Document2 OpenStream(Stream stream, String originalFormat, Int32 rowIndex, Int32 colIndex)
	{ if(stream == null)
		{ throw new ArgumentNullException("stream");
		}
		if(originalFormat == null)
		{ throw new ArgumentNullException("originalFormat");
		}
		if(originalFormat.Length == 0)
		{ throw new ArgumentException(Module.Decode("", 14));
		}
		Document2 document = GetOwnerBase().CreateDocument(this, stream, originalFormat, rowIndex, colIndex, GetOwner().GetDefaultContext());
		List.Add(document);
		return document;
	}

	internal Document2 OpenFile(String filename, ControlSite site, Boolean firstRowIsHeading, String bookName)
	{	return this.OpenFile(filename, site, firstRowIsHeading, bookName, GetOwner().GetDefaultContext());
	}

	/// <summary>
	/// The stream is disposed on return and the resulting document is marked read-only.
	/// originalFormat is checked by the stream overload.
	/// </summary>
	internal Document2 OpenFile(String filename, String originalFormat, Int32 rowIndex, Int32 colIndex)
	{ if(filename == null)
		{ throw new ArgumentNullException("filename");
		}
		if(filename.Length == 0)
		{ throw new ArgumentException(Module.Decode("", 16));
		}
		using(FileStream stream = new FileStream(filename, FileMode.Open))
		{	Document2 document = this.OpenStream(stream, originalFormat, rowIndex, colIndex);
			document.SetReadOnly(true);
			return document;
		}
	}

	/// <summary>
	/// The file is opened once with read sharing only to detect the kind and is closed again. The
	/// overload chosen then reopens it by name. For Text this leads through OpenFile2 to a
	/// read-only document starting at row 1, column 1.
	/// </summary>
	internal Document2 OpenFile(String filename, ControlSite site, Boolean firstRowIsHeading, String bookName, RecordKind3 kind)
	{	using(FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
		{ kind = DetectKind(stream, kind);
		}
		switch(kind)
		{	case RecordKind3.Text:
				return this.OpenFile2(filename, GetOwner().GetTextSeparator());
			case RecordKind3.Xml:
				return this.OpenFile(filename, ParseOptions.Default);
			case RecordKind3.Binary:
				return this.OpenFile(filename, site, firstRowIsHeading, bookName, SerializationContext.Default2);
			case RecordKind3.Package:
				return this.OpenFile(filename, site, firstRowIsHeading, bookName, SerializationContext.Long);
			default:
				throw new ArgumentOutOfRangeException(Module.Decode("", 19));
		}
	}

	internal Document2 OpenFile(String filename, ControlSite site, Boolean firstRowIsHeading, String bookName, SerializationContext context)
	{	Document2 document = GetOwnerBase().CreateDocument(this, filename, site, firstRowIsHeading, bookName, context);
		List.Add(document);
		return document;
	}

	internal Document2 OpenStream(Stream stream, ParseOptions options)
	{	if(stream == null)
		{ throw new ArgumentNullException(Module.Decode("", 4));
		}
		XmlTextReader reader = new XmlTextReader(stream);
		return this.OpenXmlReader(reader, options);
	}

	internal Document2 OpenFile(String filename, ParseOptions options)
	{	if(!File.Exists(filename))
		{ throw new FileNotFoundException(Module.Decode("", 11));
		}
		using(FileStream stream = new FileStream(filename, FileMode.Open))
		{ return this.OpenStream(stream, options);
		}
	}

	/// <summary>
	/// Whitespace is reported only where significant. With a null XmlResolver, external DTDs and
	/// entities are not fetched. The document is built directly rather than through CreateDocument.
	/// </summary>
	internal Document2 OpenXmlReader(XmlTextReader reader, ParseOptions options)
	{	if(reader == null)
		{ throw new ArgumentNullException(Module.Decode("", 15));
		}
		reader.WhitespaceHandling = WhitespaceHandling.Significant;
		reader.XmlResolver = null;
		Document2 document = new Document2(GetOwner(), this, reader, options);
		List.Add(document);
		return document;
	}

	internal Document2 OpenFile(String filename)
	{	return this.OpenFile(filename, ControlSite.Default);
	}

	/// <summary>
	/// FileShare.ReadWrite lets the file be read while another handle has it open for writing.
	/// </summary>
	internal Document2 OpenFile(String filename, ControlSite site)
	{	using(FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
		{ return this.OpenStream(stream, site);
		}
	}

	internal Document2 OpenFile(String filename, String originalFormat)
	{	using(FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
		{ return this.OpenStream(stream, originalFormat);
		}
	}
	#endregion

	/// <summary>
	/// Casts the stored item without checking its type, and index must lie within the list's
	/// bounds.
	/// </summary>
	internal Document2 this[Int32 index]
	{	get
		{ return (Document2)InnerList[index];
		}
	}
}
