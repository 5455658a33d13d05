using System.Collections.Generic;
using System.Text;

/// <summary>
/// The code pages the readers and writers use: each entry knows whether the runtime has an
/// encoding for it and the charset name HTML output declares.
/// </summary>
internal class CodePageTable
{
	private static readonly Dictionary<int, CodePageTable> tables = new Dictionary<int, CodePageTable>();

	private int codePage;

	private Encoding encoding;

	private bool probed;

	private CodePageTable(int codePage)
	{
		this.codePage = codePage;
	}

	/// <summary>
	/// The encoding of a code page; throws CodePageNotInstalledException when the runtime has none.
	/// </summary>
	public static Encoding EncodingOf(int codePage)
	{
		Encoding encoding = ForCodePage(codePage).GetEncoding();
		if (encoding == null)
		{
			throw new CodePageNotInstalledException(codePage.ToString(), codePage);
		}
		return encoding;
	}

	public static CodePageTable ForCodePage(int codePage)
	{
		CodePageTable table;
		lock (tables)
		{
			if (!tables.TryGetValue(codePage, out table))
			{
				table = new CodePageTable(codePage);
				tables.Add(codePage, table);
			}
		}
		return table;
	}

	public static bool TryGetTable(int codePage, out CodePageTable table)
	{
		table = (codePage > 0 && codePage < 65536) ? ForCodePage(codePage) : null;
		return table != null;
	}

	private Encoding GetEncoding()
	{
		if (!this.probed)
		{
			try
			{
				this.encoding = Encoding.GetEncoding(this.codePage);
			}
			catch (System.ArgumentException)
			{
			}
			catch (System.NotSupportedException)
			{
			}
			this.probed = true;
		}
		return this.encoding;
	}

	public bool IsAvailable()
	{
		return this.GetEncoding() != null;
	}

	/// <summary>
	/// Charset name for a Content-Type declaration.
	/// </summary>
	public string CharsetName()
	{
		Encoding encoding = this.GetEncoding();
		return encoding != null ? encoding.WebName : "windows-" + this.codePage;
	}
}
