using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

// The data space structures of an encrypted package ([MS-OFFCRYPTO] 2.1.6-2.1.8, 2.3.4.5): the entries of the
// DataSpaceMap stream (Manifest), the DataSpaceDefinition, the TransformInfoHeader and its encryption transform
// info; and the storage calls the encrypted package reader and writer make under their short names.

/// <summary>A DataSpaceMapEntry: the reference components a data space applies to and the data space's name.</summary>
internal class ArchiveEntry
{
	private readonly List<IdentifiedName> components = new List<IdentifiedName>();
	private string name;

	internal ArchiveEntry()
	{
	}

	internal ArchiveEntry(Stream stream)
	{
		byte[] buffer = new byte[4];
		StreamIO.Read(stream, buffer);
		int count = StreamIO.Read(stream, buffer);
		for (int i = 0; i < count; i++)
			this.components.Add(new IdentifiedName(stream));
		this.name = DataSpaceText.Read(stream);
	}

	/// <summary>The data space name.</summary>
	internal string a()
	{
		return this.name;
	}

	internal void a(string value)
	{
		this.name = value;
	}

	/// <summary>The reference components.</summary>
	internal List<IdentifiedName> b()
	{
		return this.components;
	}

	internal void Save(Stream stream)
	{
		MemoryStream body = new MemoryStream();
		StreamIO.Write(body, this.components.Count);
		foreach (IdentifiedName component in this.components)
			component.Save(body);
		StreamIO.b(body, this.name ?? string.Empty);
		StreamIO.Write(stream, (int)body.Length + 4);
		body.WriteTo(stream);
	}
}

/// <summary>A DataSpaceReferenceComponent: its type (0 stream, 1 storage) and name.</summary>
internal class IdentifiedName
{
	private readonly int type;
	private readonly string name;

	internal IdentifiedName(int type, string name)
	{
		this.type = type;
		this.name = name;
	}

	internal IdentifiedName(Stream stream)
	{
		this.type = StreamIO.Read(stream, new byte[4]);
		this.name = DataSpaceText.Read(stream);
	}

	internal void Save(Stream stream)
	{
		StreamIO.Write(stream, this.type);
		StreamIO.b(stream, this.name);
	}
}

/// <summary>A DataSpaceDefinition: the names of the transforms of a data space.</summary>
internal class CertificateStore
{
	private const int HeaderLength = 8;
	private readonly List<string> transforms = new List<string>();

	internal CertificateStore()
	{
	}

	internal CertificateStore(Stream stream)
	{
		byte[] buffer = new byte[4];
		int headerLength = StreamIO.Read(stream, buffer);
		int count = StreamIO.Read(stream, buffer);
		if (headerLength > HeaderLength)
			stream.Position += headerLength - HeaderLength;
		for (int i = 0; i < count; i++)
			this.transforms.Add(DataSpaceText.Read(stream));
	}

	internal List<string> a()
	{
		return this.transforms;
	}

	internal void a(Stream stream)
	{
		StreamIO.Write(stream, HeaderLength);
		StreamIO.Write(stream, this.transforms.Count);
		foreach (string transform in this.transforms)
			StreamIO.b(stream, transform);
	}
}

/// <summary>A TransformInfoHeader: the transform's type, id and name, and its reader, updater and writer versions.</summary>
internal class HeaderWriter
{
	private int transformType;
	private string id;
	private string name;
	private int readerVersion;
	private int updaterVersion;
	private int writerVersion;

	internal HeaderWriter()
	{
	}

	internal HeaderWriter(Stream stream)
	{
		byte[] buffer = new byte[4];
		StreamIO.Read(stream, buffer);
		this.transformType = StreamIO.Read(stream, buffer);
		this.id = DataSpaceText.Read(stream);
		this.name = DataSpaceText.Read(stream);
		this.readerVersion = StreamIO.Read(stream, buffer);
		this.updaterVersion = StreamIO.Read(stream, buffer);
		this.writerVersion = StreamIO.Read(stream, buffer);
	}

	internal void c(int value) { this.transformType = value; }
	internal void a(string value) { this.id = value; }
	internal void b(string value) { this.name = value; }
	internal void b(int value) { this.readerVersion = value; }
	internal void a(int value) { this.updaterVersion = value; }
	internal void d(int value) { this.writerVersion = value; }

	internal void a(Stream stream)
	{
		MemoryStream idBytes = new MemoryStream();
		StreamIO.b(idBytes, this.id ?? string.Empty);
		StreamIO.Write(stream, (int)idBytes.Length + 8);
		StreamIO.Write(stream, this.transformType);
		idBytes.WriteTo(stream);
		StreamIO.b(stream, this.name ?? string.Empty);
		StreamIO.Write(stream, this.readerVersion);
		StreamIO.Write(stream, this.updaterVersion);
		StreamIO.Write(stream, this.writerVersion);
	}
}

/// <summary>The EncryptionTransformInfo that follows a TransformInfoHeader: the encryption name, block size, cipher and hash (none).</summary>
internal class DirectoryReader
{
	private string name;

	internal DirectoryReader()
	{
	}

	internal DirectoryReader(Stream stream)
	{
		byte[] buffer = new byte[4];
		this.name = DataSpaceText.ReadUtf8(stream);
		StreamIO.Read(stream, buffer);
		StreamIO.Read(stream, buffer);
		StreamIO.Read(stream, buffer);
	}

	internal void a(string value)
	{
		this.name = value;
	}

	internal void a(Stream stream)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(this.name ?? string.Empty);
		StreamIO.Write(stream, bytes.Length);
		stream.Write(bytes, 0, bytes.Length);
		stream.Write(new byte[4], 0, (4 - bytes.Length % 4) % 4);
		StreamIO.Write(stream, 0);
		StreamIO.Write(stream, 0);
		StreamIO.Write(stream, 4);
	}
}

/// <summary>The length-prefixed strings of the data space structures, padded to 4 bytes.</summary>
internal static class DataSpaceText
{
	internal static string Read(Stream stream)
	{
		byte[] bytes = ReadPadded(stream);
		return Encoding.Unicode.GetString(bytes);
	}

	internal static string ReadUtf8(Stream stream)
	{
		return Encoding.UTF8.GetString(ReadPadded(stream));
	}

	private static byte[] ReadPadded(Stream stream)
	{
		int length = StreamIO.Read(stream, new byte[4]);
		if (length < 0 || length > stream.Length - stream.Position)
			throw new InvalidDataException();
		byte[] bytes = new byte[length];
		if (stream.Read(bytes, 0, length) != length)
			throw new EndOfStreamException();
		stream.Position += (4 - length % 4) % 4;
		return bytes;
	}
}

/// <summary>The short names the encrypted package reader and writer call a storage's members by.</summary>
internal static class ResourceTreeCalls
{
	internal static bool a(this IResourceTree tree, string name) { return tree.Contains(name); }
	internal static bool b(this IResourceTree tree, string name) { return tree.Contains(name); }
	internal static IResourceTree c(this IResourceTree tree, string name) { return tree.CreateTree(name); }
	internal static ArchiveStream d(this IResourceTree tree, string name) { return tree.CreateStream(name); }
	internal static IResourceTree g(this IResourceTree tree, string name) { return tree.OpenTree(name); }
	internal static ArchiveStream h(this IResourceTree tree, string name) { return tree.OpenStream(name); }
}
