/*
 * Holds one character set: its code page, names, culture, parent and three CodePageProber slots.
 * After construction these are filled through internal setters. The static lookups use the
 * dictionaries on the shared CharsetRegistry.aji instance. The Try variants return false on a
 * miss, and the Get variants throw UnknownCharsetException. The index array is built lazily from
 * the parent chain and then cached.
 */
using System.Globalization;

#nullable enable
internal class Charset
{
	private int[] indices;

	private CultureInfo culture;

	private string webName;

	private int codePage;

	private CodePageProber replacementFallback;

	private string displayName;

	private string encodingName;

	private Charset? parent;

	private CodePageProber? encoderFallback;

	private CodePageProber? decoderFallback;

	/// <summary>
	/// A charset with no culture reports the invariant culture.
	/// </summary>
	public CultureInfo GetCulture() => culture ?? CultureInfo.InvariantCulture;

	internal int[] ResolvedIndices => this.ResolveIndices(CharsetRegistry.aji);

	internal int[] ResolveIndices(CharsetRegistry.ResolutionContext context)
	{
		// Resolves once and caches. With no parent, or itself as parent, context.b is passed.
		// Otherwise the parent's resolved indices are passed, and each ancestor caches its own
		// result as it goes.
		return indices ?? (indices = CharsetRegistry.a(this, (parent == null || (object)parent == (object)this) ? context.b : parent.ResolveIndices(context)));
	}

	internal CultureInfo GetSpecificCulture()
	{
		if (culture == null)
		{
			return CultureInfo.InvariantCulture;
		}
		// CreateSpecificCulture turns a neutral name into a specific culture. If it throws
		// ArgumentException, the invariant culture is returned instead.
		try
		{
			return CultureInfo.CreateSpecificCulture(culture.Name);
		}
		catch (System.ArgumentException)
		{
			return CultureInfo.InvariantCulture;
		}
	}

	public static Charset DefaultCharset => CharsetRegistry.aji.a;

	public string? WebName => webName;

	public static Charset Unicode => CharsetRegistry.aji.c;

	public int CodePage => codePage;

	public CodePageProber? ReplacementFallback => replacementFallback;

	public string? DisplayName => displayName;

	public string? EncodingName => encodingName;

	public Charset? Parent => parent;

	public CodePageProber? EncoderFallback => encoderFallback;

	public CodePageProber? DecoderFallback => decoderFallback;

	/// <summary>
	/// Overwrites the cache, so ResolveIndices returns this array without computing it.
	/// </summary>
	internal void SetIndices(int[] 
		value)
	{
		indices = value;
	}

	internal void SetCulture(CultureInfo value)
	{
		culture = value;
	}

	internal void SetWebName(string value)
	{
		webName = value;
	}

	/// <summary>
	/// Only the code page and display name are set here. Culture, names, parent, indices and
	/// fallbacks stay null until their setters run.
	/// </summary>
	internal Charset(int codePage, string displayName)
	{
		this.codePage = codePage;
		this.displayName = displayName;
	}

	internal void SetReplacementFallback(CodePageProber? value)
	{
		replacementFallback = value;
	}

	internal void SetEncodingName(string? value)
	{
		encodingName = value;
	}

	internal void SetParent(Charset? value)
	{
		parent = value;
	}

	internal void SetEncoderFallback(CodePageProber? value)
	{
		encoderFallback = value;
	}

	internal void SetDecoderFallback(CodePageProber? value)
	{
		decoderFallback = value;
	}

	public static bool TryGetByCodePage(int codePage, out Charset charset)
	{
		return CharsetRegistry.aji.e.TryGetValue(codePage, out charset);
	}

	public static bool TryGetByName(string name, out Charset charset)
	{
		// A null name yields false and a null charset before the name table is touched.
		if (name == null)
		{
			charset = null;
			return false;
		}
		return CharsetRegistry.aji.g.TryGetValue(name, out charset);
	}

	public static Charset GetByCodePage(int codePage)
	{
		// A miss in the code-page table becomes an exception rather than a null result.
		if (!Charset.TryGetByCodePage(codePage, out var charset))
		{
			throw new UnknownCharsetException(codePage);
		}
		return charset;
	}

	public static Charset GetByName(string name)
	{
		if (!Charset.TryGetByName(name, out var charset))
		{
			throw new UnknownCharsetException(name);
		}
		return charset;
	}
}
