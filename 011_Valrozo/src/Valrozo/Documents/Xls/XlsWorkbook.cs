using System;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Xml;
using System.Data;

namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// Provides methods and properties for accessing XLS documents.
	/// </summary>
	public class XlsWorkbook
	{
        /// <summary>
        /// Reads the worksheets in the workbook into a DataSet object.
        /// It will be read the all cells in each worksheet.
        /// </summary>
        /// <returns>A DataSet object.</returns>
        public DataSet ReadToDataSet()
        {
            DataSet ds = new DataSet();
            foreach (XlsWorksheet worksheet in Worksheets)
            {
                ds.Tables.Add(worksheet.ReadToDataTable());
            }
            return ds;
        }

		internal XlsWorkbook(Document2 workbook)
		{
			m_context = new OwnerContext();
			m_workbook = workbook;
		}

		/// <summary>
		/// Creates a new workbook and initializes with one sheet.
		/// </summary>
		public XlsWorkbook()
		{
			m_context = new OwnerContext();
			m_workbook = m_context.CreateWorkbook(m_context, m_context.GetDefaultFormat());
		}
		/// <summary>
		/// Loads a XlsWorkbook from a specific file path.
		/// </summary>
		/// <param name="path">The path to a file.</param>
		public XlsWorkbook(string path)
		{
			m_context = new OwnerContext();
			Open(path);
		}
		/// <summary>
		/// Creates a new workbook with a specific Excel version.
		/// For example, we can create a new workbook of Excel 97 +
		/// with the XlsFileFormat.BIFF enumeration.
		/// </summary>
		/// <param name="version">The version of Excel format.</param>
		public XlsWorkbook(XlsFileFormat version)
		{
			m_context = new OwnerContext();
			m_workbook = m_context.CreateWorkbook(m_context, (SerializationContext)version);
		}
		/// <summary>
		/// Creates a new workbook with specific worksheet names in the XlsWorkbook.Worksheets.
		/// </summary>
		/// <param name="sheetNames">An array of worksheet names.</param>
		public XlsWorkbook(string[] sheetNames)
		{
			if (sheetNames == null)
			{
				throw new System.ArgumentNullException(Module.Decode("", 15));
			}
			if (sheetNames.Length == 0)
			{
				throw new System.ArgumentException(Module.Decode("", 15));
			}

			m_context = new OwnerContext();
			m_workbook = m_context.CreateWorkbook(m_context, sheetNames.Length, m_context.GetDefaultFormat());

			for (int i = 0; i < sheetNames.Length; i++)
			{
				m_workbook.GetWorksheets().GetItem(i).SetName(sheetNames[i]);
			}
		}

		/// <summary>
		/// Creates a new workbook with specific count of worksheets.
		/// </summary>
		/// <param name="sheetCount">The count of worksheets.</param>
		public XlsWorkbook(int sheetCount)
		{
			if (sheetCount <= 0)
			{
				throw new System.ArgumentOutOfRangeException(Module.Decode("", 19));
			}
			m_context = new OwnerContext();
			m_workbook = m_context.CreateWorkbook(m_context, sheetCount, m_context.GetDefaultFormat());
		}
		/// <summary>
		/// Loads a XlsWorkbook from a specific file path and the optional password of the file.
		/// </summary>
		/// <param name="path">The path to a file.</param>
		/// <param name="password">
		/// If the file is encrypted, the password of the file.
		/// </param>
		public XlsWorkbook(string path, string password)
		{
			m_context = new OwnerContext();
			Open(path, false, password);
		}
		/// <summary>
		/// Sets the license of Excel Library in the runtime.
		/// </summary>
		/// <param name="fileName">The file path of license.lic.</param>
		[Obsolete("Obsoleted. Please use the XlsLicenseManager class to set the license.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void SetLicense(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentException(Module.Decode("", 16));
			}
			XlsLicenseManager licMgr = new XlsLicenseManager();
			licMgr.SetLicense(fileName);
		}
		/// <summary>
		/// Loads a XlsWorkbook from a specific file path in normal 
		/// mode (not read only mode).
		/// </summary>
		/// <param name="path">The path to a file.</param>
		/// <remarks>
		/// This method will not lock the file while the file is open.
		/// </remarks>
		public void Open(string path)
		{
			using FileStream stream = new FileStream(path, FileMode.Open);
			Open(stream, XlsOpenType.Automatic);
		}
		/// <summary>
		/// Recalculates the formulas of the workbook.
		/// </summary>
		public void Calculate()
		{
			CellMap map = CellMap.FromWorkbook(m_workbook);
			map.GetSettings().SetAutoUpdate(false);
			map.RecalculateAll();
			map.GetSettings().SetAutoUpdate(true);
		}
        /// <summary>
        /// Recalculates the formulas in a range of a worksheet.
        /// </summary>
        /// <param name="sheetIndex">The index of the worksheet.</param>
        /// <param name="range">The range address.</param>
        public void Calculate(int sheetIndex, string range)
        {
            CellMap map = CellMap.FromWorkbook(m_workbook);
            map.GetSettings().SetAutoUpdate(false);
            map.Recalculate(sheetIndex, range);
            map.GetSettings().SetAutoUpdate(true);
        }
		/// <summary>
		/// Opens the workbook from the specific stream.
		/// </summary>
		/// <param name="stream">The realized stream for reading.</param>
		/// <remarks>
		/// The stream should support seek operation.
		/// </remarks>
		public void Open(Stream stream)
		{
			Open(stream, XlsOpenType.Automatic);
		}
		/// <summary>
		/// Loads a XlsWorkbook from a specific file path and the specific option whether read only.
		/// </summary>
		/// <param name="path">The path to a file.</param>
		/// <param name="readOnly">
		/// Whether to open the file for reading only, without locking it. Default is FALSE.
		/// </param>
		public void Open(string path, bool readOnly)
		{
			if (!readOnly)
			{
				using FileStream stream = new FileStream(path, FileMode.Open);
				Open(stream, XlsOpenType.Automatic);
				return;
			}
			using FileStream stream2 = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			Open(stream2, XlsOpenType.Automatic);
		}
		/// <summary>
		/// Opens the workbook from the specific stream.
		/// </summary>
		/// <param name="stream">The realized stream for reading.</param>
		/// <param name="openType">The format type of the stream.</param>
		/// <remarks>
		/// The stream should support seek operation.
		/// </remarks>
		public void Open(Stream stream, XlsOpenType openType)
		{
			if (stream == null)
			{
				throw new System.ArgumentNullException(Module.Decode("", 9));
			}
			XlsOpenType xlsOpenType = openType;
			switch (xlsOpenType)
			{
				case XlsOpenType.BIFF:
				{
					this.m_workbook = m_context.CreateWorkbook(m_context, stream, SerializationContext.Default2);
					return;
				}
				case XlsOpenType.SpreadsheetML:
				{
					using XmlTextReader xmlTextReader2 = new XmlTextReader(stream);
					this.m_workbook = ReadStreamML(xmlTextReader2);
					break;
				}
				case XlsOpenType.CSV:
				{
					this.m_workbook = m_context.CreateWorkbook(m_context, stream, m_context.GetDefaultSeparator(), 1, 1, m_context.GetDefaultFormat());
					return;
                }
				case XlsOpenType.SpreadsheetML2007:
				{
					this.m_workbook = m_context.CreateWorkbook(m_context, stream, SerializationContext.Long);
					return;
				}
                default:
				{
					this.m_workbook = ReadStream(stream);
					break;
				}
			}
		}
		/// <summary>
		/// Opens the workbook from the specific stream with the 
		/// specific separator.
		/// </summary>
		/// <param name="stream">The realized stream for reading.</param>
		/// <param name="separator">The separator.</param>
		public void Open(Stream stream, string separator)
		{
			this.m_workbook = m_context.CreateWorkbook(m_context, stream, separator, 1, 1, m_context.GetDefaultFormat());
		}
		/// <summary>
		/// Opens a workbook from the specific file path with the specifc format of Excel.
		/// </summary>
		/// <param name="path">The path to a file.</param>
		/// <param name="openType">The format type of the file.</param>
		public void Open(string path, XlsOpenType openType)
		{
			using FileStream stream = new FileStream(path, FileMode.Open);
			Open(stream, openType);
		}
		/// <summary>
		/// Loads a XlsWorkbook from a specific file path, the specific option 
		/// whether readonly and the optional password of the file.
		/// </summary>
		/// <param name="path">The path to a file.</param>
		/// <param name="readOnly">Whether to lock the file while reading.</param>
		/// <param name="password">If the file is encrypted, the password of the file.</param>
		public void Open(string path, bool readOnly, string password)
		{
			this.m_workbook = m_context.CreateWorkbook(m_context, path, readOnly, password, m_context.GetDefaultFormat());
		}
		/// <summary>
		/// Opens a workbook from a simple file with specific separator value. The simple file may like a CSV or plain text file.
		/// </summary>
		/// <param name="path">The path to a file.</param>
		/// <param name="separator">The separator.</param>
		public void Open(string path, string separator)
		{
			using FileStream stream = new FileStream(path, FileMode.Open);
			Document2 workbook = m_context.CreateWorkbook(m_context, stream, separator, 1, 1, m_context.GetDefaultFormat());
			workbook.SetTextImported(true);
			this.m_workbook = workbook;
		}
		/// <summary>
		/// Saves the changes to a workbook with a filename.
		/// </summary>
		/// <param name="filename">The filename of the changed workbook.</param>
		public void Save(string filename)
		{
			m_workbook.Save(filename);
		}
		/// <summary>
		/// Gets the worksheets collection of the workbook.
		/// </summary>
		public XlsWorksheetCollection Worksheets
		{
			get
			{
				if (m_xlsWorksheetCollection == null)
				{
					m_xlsWorksheetCollection = new XlsWorksheetCollection(this.m_workbook);
				}
				return m_xlsWorksheetCollection;
			}
		}
		private Document2 ReadStreamML(System.Xml.XmlTextReader reader)
		{
			reader.WhitespaceHandling = WhitespaceHandling.Significant;
			reader.XmlResolver = null;
			return new Document2(m_context, m_context, reader, ParseOptions.Default);
		}
		private Document2 ReadStream(Stream stream)
		{
			byte[] buffer;
			int size;
			bool isXls;

			byte[] xlsHeader = { 208, 207, 17, 224, 161, 177, 26, 225 };

			long streamIndex = stream.Position;
			if (stream.Length - streamIndex >= 4 && ZipArchive.ReadInt32(stream) == 67324752)
			{
				stream.Position = streamIndex;
				return m_context.CreateWorkbook(m_context, stream, SerializationContext.Long);
			}

			stream.Position = streamIndex;
			buffer = new byte[512];
			size = stream.Read(buffer, 0, 512);
			isXls = size >= 8;
			if (size == 0)
			{
				throw new ArgumentException(Module.Decode("", 6));
			}
			if (size >= 8)
			{
				for (int position = 0; position < 8; position++)
				{
					if (xlsHeader[position] != buffer[position])
					{
						isXls = false;
						break;
					}
				}
			}
			stream.Position = streamIndex;
			if (isXls)
			{
				return m_context.CreateWorkbook(m_context, stream, m_context.GetDefaultFormat());
			}

			using (MemoryStream mem = new MemoryStream(buffer, 0, size))
			{
				Document2 workBook = GetWorkbook(stream, mem, streamIndex);
				if (workBook == null)
				{
					throw new ArgumentException(Module.Decode("", 6));
				}
				return workBook;
			}
		}

        private Document2 GetWorkbook(Stream stream, MemoryStream mem, long position)
        {
            string line;
            Encoding encoding;
            int index;
            if (stream == null)
            {
                throw new ArgumentNullException(Module.Decode("", 12));
            }
            if (mem == null)
            {
                throw new ArgumentNullException(Module.Decode("", 12));
            }
            string separator = m_context.GetDefaultSeparator();
            bool hasSeparator = ContainSeparator(separator, "", false);
            bool isBinary = false;
            using (StreamReader sr = new StreamReader(mem, true))
            {
                line = sr.ReadLine();
                encoding = sr.CurrentEncoding;
                while (line != null)
                {
                    line = line.ToLower();
                    index = line.IndexOf(Module.Decode("", 12));
                    if (index != -1)
                    {
                        stream.Position = position + index;
                        using (XmlTextReader xmlReader = new XmlTextReader(stream))
                        {
                            return ReadStreamML(xmlReader);
                        }
                    }
                    if (line.IndexOf(Module.Decode("", 12)) != -1)
                    {
                        return null;
                    }
                    if (!isBinary)
                    {
                        isBinary = ContainSeparator(line, separator, hasSeparator);
                    }
                    position += encoding.GetByteCount(line);
                    position += (encoding.GetByteCount(Module.Decode("", 12)) * 2);
                    line = sr.ReadLine();
                }
            }
            if (isBinary)
            {
                return null;
            }
            return m_context.CreateWorkbook(m_context, stream, separator, 1, 1, m_context.GetDefaultFormat());
        }

        private bool ContainSeparator(string line, string separator, bool hasSeparator)
		{
			if (line == null)
				throw new System.ArgumentNullException(Module.Decode("", 12));
			if (separator == null)
				throw new System.ArgumentNullException(Module.Decode("", 12));
			for (int num = 0; num < line.Length; num++)
			{
				char ch = line[num];
				if (
					char.IsLetterOrDigit(ch) || 
					char.IsPunctuation(ch) || 
					char.IsSeparator(ch) || 
					char.IsSymbol(ch))
				{
					continue;
				}
				if (!hasSeparator || separator.IndexOf(ch) == -1)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Finds the first cell which value equals the bool value.
		/// </summary>
		/// <param name="value">A boolean value.</param>
		/// <returns>A range object.</returns>
		public XlsRange FindFirst(bool value)
		{
			return new XlsRange(m_workbook.FindFirst(value));
		}

		/// <summary>
		/// Finds the first cell which value equals the DateTime value.
		/// </summary>
		/// <param name="value">The DateTime value you need to find.</param>
		/// <returns>A range object.</returns>
		/// <remarks>
		/// The first cell means the first cell of the first worksheet in the workbook.
		/// </remarks>
		public XlsRange FindFirst(DateTime value)
		{
			return new XlsRange(m_workbook.FindFirst(value));
		}

		/// <summary>
		/// Finds the first cell which value equals the TimeSpan value.
		/// </summary>
		/// <param name="value">The TimeSpan value you need to find.</param>
		/// <returns>A range object.</returns>
		/// <remarks>
		/// The first cell means the first cell of the first worksheet in the workbook.
		/// </remarks>
		public XlsRange FindFirst(TimeSpan value)
		{
			return new XlsRange(m_workbook.FindFirst(value));
		}

		/// <summary>
		/// Protects a workbook or windows.
		/// </summary>
		/// <param name="protection">The specific protection type.</param>
		/// <param name="password">The optional password.</param>
		public void Protect(XlsProtectionType protection, string password)
		{
			XlsProtectionType xlsProtectionType = protection;
			if (xlsProtectionType == XlsProtectionType.Windows)
			{
				m_workbook.Protect(true, false, password);
				return;
			}
			m_workbook.Protect(false, true, password);
		}
		/// <summary>
		/// Saves a workbook to a specific stream and the stream doesn't need to support seek operation.
		/// </summary>
		/// <param name="stream">A specific output stream.<para>The stream doesn't need to support seek operation.</para></param>
		public void Save(Stream stream)
		{
			m_workbook.Save(stream);
		}
		/// <summary>
		/// Saves a workbook to a specific stream with a specific separator.
		/// </summary>
		/// <param name="stream">The output stream.</param>
		/// <param name="separator">The specific separator.</param>
		/// <remarks>This is mostly used for CSV files.</remarks>
		public void Save(Stream stream, string separator)
		{
			m_workbook.SaveText(stream, separator);
		}
		/// <summary>
		/// Saves a workbook to a specific file path with a specific separator.
		/// </summary>
		/// <param name="path">The output path.</param>
		/// <param name="separator">The specific separator.</param>
		/// <remarks>This is mostly used for CSV files.</remarks>
		public void Save(string path, string separator)
		{
			m_workbook.SaveText(path, separator);
		}
		/// <summary>
		/// Removes the protection of the workbook.
		/// </summary>
		/// <param name="password">The password of protection.</param>
		public void Unprotect(string password)
		{
			m_workbook.Unprotect(password);
		}

		/// <summary>
		/// Gets the built-in document properties.
		/// </summary>
		public XlsBuiltInDocumentProperties BuiltInDocumentProperties
		{
			get
			{
				return new XlsBuiltInDocumentProperties(m_workbook.GetBuiltInProperties());
			}
		}
		/// <summary>
		/// Gets the color palette of the workbook.
		/// </summary>
		public XlsColorPalette Palette
		{
			get
			{
				if (m_colorPalette == null)
				{
					return new XlsColorPalette(m_workbook);
				}
				return m_colorPalette;
			}
		}
		/// <summary>
		/// Gets the custom document properties.
		/// </summary>
		public XlsCustomDocumentProperties CustomDocumentProperties
		{
			get
			{
				return new XlsCustomDocumentProperties(m_workbook.GetCustomProperties());
			}
		}
		/// <summary>
		/// Gets or sets the index of the worksheet which will be 
		/// displayed when Excel open the workbook.
		/// </summary>
		public int DisplayedTab
		{
			get
			{
				return m_workbook.GetDisplayedTab();
			}
			set
			{
				m_workbook.SetDisplayedTab(value);
			}
		}
		/// <summary>
		/// Gets or sets the active sheet index.
		/// </summary>
		public int AcitveSheetIndex
		{
			get
			{
				return m_workbook.GetActiveSheetIndex();
			}
			set
			{
				m_workbook.SetActiveSheetIndex(value);
			}
		}
		/// <summary>
		/// Gets or sets whether to display the worksheet tabs in the workbook.
		/// </summary>
		public bool DisplayWorkbookTabs
		{
			get
			{
				return m_workbook.GetDisplayWorkbookTabs();
			}
			set
			{
				m_workbook.SetDisplayWorkbookTabs(value);
			}
		}
		/// <summary>
		/// Gets the names of the worksheet in the workbook.
		/// </summary>
		public XlsNameCollection Names
		{
			get
			{
				return new XlsNameCollection(m_workbook.GetNames());
			}
		}
		/// <summary>
		/// Whether the workbook is read only.
		/// </summary>
        public bool ReadOnly => m_workbook.IsReadOnly();
        /// <summary>
        /// Gets a collection that represents the styles in the workbook.
        /// </summary>
        public XlsStyleCollection Styles =>
			new XlsStyleCollection(m_workbook.GetStyles());
		/// <summary>
		/// Gets or Sets the version of Excel format in the current workbook.
		/// </summary>
		public XlsFileFormat Version
		{
			get
			{
				return (XlsFileFormat)this.m_workbook.GetFormat();
			}
			set
			{
				this.m_workbook.SetFormat((SerializationContext)value);
			}
		}

		private OwnerContext m_context;

		private Document2 m_workbook;

		private XlsWorksheetCollection m_xlsWorksheetCollection;

		private XlsColorPalette m_colorPalette;
    }
}
