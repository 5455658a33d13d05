using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

/// <summary>
/// Writes PDF syntax to a stream. Settings is the document being saved; its object table gives
/// each referenced object its number.
/// </summary>
internal class Serializer : IStreamWriter
{
	internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
	private Stream stream;
	private Document2 settings;

	public Serializer(Stream stream)
	{
		if (stream == null)
		{
			throw new ArgumentNullException("stream");
		}
		this.stream = stream;
	}

	public void Write(ContentEntry value)
	{
		(value ?? PdfNull.Value).a(this);
	}

	public void Write(long value)
	{
		Write(value.ToString(CultureInfo.InvariantCulture));
	}

	public void Write(float value)
	{
		Write(FormatNumber(value));
	}

	public void Write(string value)
	{
		byte[] bytes = Latin1.GetBytes(value);
		stream.Write(bytes, 0, bytes.Length);
	}

	public void Write(byte[] value)
	{
		stream.Write(value, 0, value.Length);
	}

	public void Write(char[] value)
	{
		Write(new string(value));
	}

	public Document2 Settings
	{
		get { return settings; }
		set { settings = value; }
	}

	public long Position
	{
		get { return stream.Position; }
		set { stream.Position = value; }
	}

	public long Length
	{
		get { return stream.Length; }
	}

	/// <summary>
	/// A number as PDF writes it: invariant culture, at most five decimals, no exponent.
	/// </summary>
	internal static string FormatNumber(double value)
	{
		if (double.IsNaN(value) || double.IsInfinity(value))
		{
			return "0";
		}
		string text = Math.Round(value, 5).ToString("0.#####", CultureInfo.InvariantCulture);
		return text == "-0" ? "0" : text;
	}

	/// <summary>
	/// A PDF date: D:YYYYMMDDHHmmSS and the offset from UTC, as in D:20261201093000+01'00'.
	/// </summary>
	internal static string FormatDate(DateTime value)
	{
		TimeSpan offset = value.Kind == DateTimeKind.Utc ? TimeSpan.Zero : TimeZone.CurrentTimeZone.GetUtcOffset(value);
		string zone = offset == TimeSpan.Zero ? "Z" : string.Format(CultureInfo.InvariantCulture, "{0}{1:00}'{2:00}'", offset < TimeSpan.Zero ? "-" : "+", Math.Abs(offset.Hours), Math.Abs(offset.Minutes));
		return "D:" + value.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + zone;
	}

	/// <summary>
	/// Reads a PDF date; a string that is not one gives DateTime.MinValue.
	/// </summary>
	internal static DateTime ParseDate(string text)
	{
		if (text == null)
		{
			return DateTime.MinValue;
		}
		if (text.StartsWith("D:"))
		{
			text = text.Substring(2);
		}
		string digits = text.Length >= 14 ? text.Substring(0, 14) : text.PadRight(14, '0').Substring(0, 14);
		DateTime result;
		if (text.Length >= 4 && DateTime.TryParseExact(digits.Substring(0, 4) + (text.Length >= 6 ? digits.Substring(4) : "0101000000"), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
		{
			return result;
		}
		return DateTime.MinValue;
	}
}

/// <summary>
/// The compression switch of a document being written, and the stream filters the reader knows:
/// FlateDecode (zlib, with PNG predictors), LZWDecode, ASCIIHexDecode and ASCII85Decode.
/// </summary>
internal class StreamFilter
{
	private bool enabled;
	private Corner level;

	public StreamFilter(Corner level)
	{
		SetLevel(level);
	}

	/// <summary>
	/// Whether streams without a filter are compressed when written.
	/// </summary>
	public bool IsEnabled()
	{
		return enabled;
	}

	public void SetEnabled(bool value)
	{
		enabled = value;
	}

	/// <summary>
	/// Sets the level; level None turns compression off.
	/// </summary>
	public void SetLevel(Corner value)
	{
		level = value;
		enabled = value != Corner.None;
	}

	/// <summary>
	/// zlib data: a two-byte header, the deflate data and the Adler-32 of the input.
	/// </summary>
	internal byte[] Encode(byte[] data)
	{
		MemoryStream output = new MemoryStream();
		output.WriteByte(0x78);
		output.WriteByte((int)level <= 3 ? (byte)0x01 : (byte)0xda);
		using (DeflateStream deflate = new DeflateStream(output, (int)level <= 3 ? CompressionLevel.Fastest : CompressionLevel.Optimal, true))
		{
			deflate.Write(data, 0, data.Length);
		}
		long checksum = Adler32.Compute(data, 0, data.Length);
		output.WriteByte((byte)(checksum >> 24));
		output.WriteByte((byte)(checksum >> 16));
		output.WriteByte((byte)(checksum >> 8));
		output.WriteByte((byte)checksum);
		return output.ToArray();
	}

	internal static List<string> Names(ContentEntry filter)
	{
		List<string> names = new List<string>();
		ContentEntry value = new ObjectResolver().Resolve(filter);
		PdfName name = value as PdfName;
		if (name != null)
		{
			names.Add(name.Value());
		}
		PdfArray array = value as PdfArray;
		if (array != null)
		{
			foreach (ContentEntry entry in array)
			{
				PdfName item = new ObjectResolver().Resolve(entry) as PdfName;
				if (item != null)
				{
					names.Add(item.Value());
				}
			}
		}
		return names;
	}

	internal static List<ContentEntry> Parameters(ContentEntry parms, int count)
	{
		List<ContentEntry> list = new List<ContentEntry>();
		ContentEntry value = new ObjectResolver().Resolve(parms);
		PdfArray array = value as PdfArray;
		for (int i = 0; i < count; i++)
		{
			if (array != null)
			{
				list.Add(i < array.Count() ? new ObjectResolver().Resolve(array.Get(i)) : null);
			}
			else
			{
				list.Add(i == 0 ? value : null);
			}
		}
		return list;
	}

	/// <summary>
	/// Decodes data through one filter; null for a filter that is not decoded here.
	/// </summary>
	internal static byte[] Decode(string filter, byte[] data, PdfDictionary parms)
	{
		switch (filter)
		{
		case "FlateDecode":
		case "Fl":
			return Predict(new FlateDecoder().Decode(data), parms);
		case "LZWDecode":
		case "LZW":
			return Predict(new Valrozo.Documents.Pdf.LzwCodec().CompressBytes(data), parms);
		case "ASCIIHexDecode":
		case "AHx":
			return DecodeHex(data);
		case "ASCII85Decode":
		case "A85":
			return Decode85(data);
		default:
			return null;
		}
	}

	private static byte[] DecodeHex(byte[] data)
	{
		MemoryStream output = new MemoryStream();
		int high = -1;
		foreach (byte b in data)
		{
			if (b == '>')
			{
				break;
			}
			int digit = b >= '0' && b <= '9' ? b - '0' : b >= 'a' && b <= 'f' ? b - 'a' + 10 : b >= 'A' && b <= 'F' ? b - 'A' + 10 : -1;
			if (digit < 0)
			{
				continue;
			}
			if (high < 0)
			{
				high = digit;
			}
			else
			{
				output.WriteByte((byte)(high * 16 + digit));
				high = -1;
			}
		}
		if (high >= 0)
		{
			output.WriteByte((byte)(high * 16));
		}
		return output.ToArray();
	}

	private static byte[] Decode85(byte[] data)
	{
		MemoryStream output = new MemoryStream();
		uint tuple = 0;
		int count = 0;
		for (int i = 0; i < data.Length; i++)
		{
			byte b = data[i];
			if (b == '~')
			{
				break;
			}
			if (b == 'z' && count == 0)
			{
				output.Write(new byte[4], 0, 4);
				continue;
			}
			if (b < '!' || b > 'u')
			{
				continue;
			}
			tuple = tuple * 85 + (uint)(b - '!');
			if (++count == 5)
			{
				output.WriteByte((byte)(tuple >> 24));
				output.WriteByte((byte)(tuple >> 16));
				output.WriteByte((byte)(tuple >> 8));
				output.WriteByte((byte)tuple);
				tuple = 0;
				count = 0;
			}
		}
		if (count > 1)
		{
			for (int i = count; i < 5; i++)
			{
				tuple = tuple * 85 + 84;
			}
			for (int i = 0; i < count - 1; i++)
			{
				output.WriteByte((byte)(tuple >> (24 - 8 * i)));
			}
		}
		return output.ToArray();
	}

	/// <summary>
	/// Undoes the TIFF (2) and PNG (10 and up) predictors of DecodeParms.
	/// </summary>
	private static byte[] Predict(byte[] data, PdfDictionary parms)
	{
		if (data == null || parms == null)
		{
			return data;
		}
		PdfInteger predictorValue = PdfHelpers.CastAs<PdfInteger>(parms.Get("Predictor"));
		int predictor = predictorValue == null ? 1 : predictorValue.IntValue();
		if (predictor < 2)
		{
			return data;
		}
		PdfInteger colorsValue = PdfHelpers.CastAs<PdfInteger>(parms.Get("Colors"));
		PdfInteger bitsValue = PdfHelpers.CastAs<PdfInteger>(parms.Get("BitsPerComponent"));
		PdfInteger columnsValue = PdfHelpers.CastAs<PdfInteger>(parms.Get("Columns"));
		int colors = colorsValue == null ? 1 : colorsValue.IntValue();
		int bits = bitsValue == null ? 8 : bitsValue.IntValue();
		int columns = columnsValue == null ? 1 : columnsValue.IntValue();
		int pixel = Math.Max(1, colors * bits / 8);
		int row = (colors * bits * columns + 7) / 8;
		MemoryStream output = new MemoryStream();
		if (predictor == 2)
		{
			for (int start = 0; start + row <= data.Length; start += row)
			{
				for (int i = pixel; i < row; i++)
				{
					data[start + i] = (byte)(data[start + i] + data[start + i - pixel]);
				}
			}
			return data;
		}
		byte[] previous = new byte[row];
		for (int start = 0; start + row + 1 <= data.Length; start += row + 1)
		{
			int type = data[start];
			byte[] current = new byte[row];
			Array.Copy(data, start + 1, current, 0, row);
			for (int i = 0; i < row; i++)
			{
				int left = i >= pixel ? current[i - pixel] : 0;
				int up = previous[i];
				int upLeft = i >= pixel ? previous[i - pixel] : 0;
				switch (type)
				{
				case 1:
					current[i] = (byte)(current[i] + left);
					break;
				case 2:
					current[i] = (byte)(current[i] + up);
					break;
				case 3:
					current[i] = (byte)(current[i] + (left + up) / 2);
					break;
				case 4:
					int p = left + up - upLeft;
					int pa = Math.Abs(p - left), pb = Math.Abs(p - up), pc = Math.Abs(p - upLeft);
					current[i] = (byte)(current[i] + (pa <= pb && pa <= pc ? left : pb <= pc ? up : upLeft));
					break;
				}
			}
			output.Write(current, 0, row);
			previous = current;
		}
		return output.ToArray();
	}
}

/// <summary>
/// Inflates zlib data (FlateDecode): the two-byte header is skipped and the rest goes through
/// DeflateStream. Data cut short gives what could be inflated.
/// </summary>
internal class FlateDecoder
{
	public FlateDecoder()
	{
	}

	public Stream DecodeStream(MemoryStream data)
	{
		return new MemoryStream(Decode(data.ToArray()));
	}

	internal byte[] Decode(byte[] data)
	{
		int start = data.Length >= 2 && (data[0] & 0x0f) == 8 && ((data[0] << 8) + data[1]) % 31 == 0 ? 2 : 0;
		MemoryStream output = new MemoryStream();
		try
		{
			using (DeflateStream inflate = new DeflateStream(new MemoryStream(data, start, data.Length - start), System.IO.Compression.CompressionMode.Decompress))
			{
				byte[] buffer = new byte[8192];
				int read;
				while ((read = inflate.Read(buffer, 0, buffer.Length)) > 0)
				{
					output.Write(buffer, 0, read);
				}
			}
		}
		catch (InvalidDataException)
		{
		}
		return output.ToArray();
	}
}

/// <summary>
/// The offsets of the objects in an object stream, in the order they were added, with the number
/// of the object at each offset.
/// </summary>
internal class OrderedTable
{
	private List<long> offsets;
	private List<long> numbers;

	public OrderedTable(int capacity)
	{
		offsets = new List<long>(capacity);
		numbers = new List<long>(capacity);
	}

	public void Add(long offset, long number)
	{
		offsets.Add(offset);
		numbers.Add(number);
	}

	/// <summary>
	/// The index of an object number, or -1.
	/// </summary>
	public int IndexOfNumber(long number)
	{
		return numbers.IndexOf(number);
	}

	public long NumberAt(long offset)
	{
		return numbers[offsets.IndexOf(offset)];
	}

	public IEnumerable<long> GetOffsets()
	{
		return offsets;
	}

	public int Count
	{
		get { return offsets.Count; }
	}
}

/// <summary>
/// One object of a document being written: its number (Number), the object, and where it went: a
/// byte offset, or the object stream and index that hold it.
/// </summary>
internal class ObjectEntry2
{
	internal int Number;
	internal object Key;
	internal long Offset;
	internal ObjectStreamWriter Container;
	internal int Index;

	internal ObjectEntry2(int number, object key)
	{
		Number = number;
		Key = key;
	}

	internal ContentEntry GetEntry()
	{
		IColorSpace wrapper = Key as IColorSpace;
		return wrapper != null ? wrapper.GetContentEntry() : Key as ContentEntry;
	}
}
