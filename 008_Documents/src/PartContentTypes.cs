using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// The content types of a package ([Content_Types].xml): an Override per part name, then a
/// Default per file extension.
/// </summary>
internal class PartContentTypes
{
    private const string Namespace = "http://schemas.openxmlformats.org/package/2006/content-types";

    private readonly Dictionary<PackUriHelper.PartUriKey, PartContentType> overrides = new Dictionary<PackUriHelper.PartUriKey, PartContentType>();
    private readonly Dictionary<string, PartContentType> defaults = new Dictionary<string, PartContentType>(StringComparer.OrdinalIgnoreCase);
    private bool dirty;

    public void ParseContentTypes(Stream stream)
    {
        this.Load(stream);
    }

    public void Load(Stream stream)
    {
        XmlDocument document = new XmlDocument();
        document.Load(stream);
        foreach (System.Xml.XmlNode node in document.DocumentElement.ChildNodes)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
            {
                continue;
            }
            if (element.LocalName == "Default")
            {
                this.defaults[element.GetAttribute("Extension")] = new PartContentType(element.GetAttribute("ContentType"));
            }
            else if (element.LocalName == "Override")
            {
                PackUriHelper.PartUriKey key;
                if (PackUriHelper.TryGetPartUriKey(new Uri(element.GetAttribute("PartName"), UriKind.Relative), out key))
                {
                    this.overrides[key] = new PartContentType(element.GetAttribute("ContentType"));
                }
            }
        }
        this.dirty = false;
    }

    public void Save(Stream stream)
    {
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.CloseOutput = false;
        using (XmlWriter writer = XmlWriter.Create(stream, settings))
        {
            writer.WriteStartElement("Types", Namespace);
            foreach (KeyValuePair<string, PartContentType> item in this.defaults)
            {
                writer.WriteStartElement("Default", Namespace);
                writer.WriteAttributeString("Extension", item.Key);
                writer.WriteAttributeString("ContentType", item.Value.ToString());
                writer.WriteEndElement();
            }
            foreach (KeyValuePair<PackUriHelper.PartUriKey, PartContentType> item in this.overrides)
            {
                writer.WriteStartElement("Override", Namespace);
                writer.WriteAttributeString("PartName", item.Key.ToString());
                writer.WriteAttributeString("ContentType", item.Value.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        this.dirty = false;
    }

    /// <summary>The parts named by an Override, with their content types.</summary>
    public IEnumerable<KeyValuePair<PackUriHelper.PartUriKey, PartContentType>> GetPartConentTypes()
    {
        return this.overrides;
    }

    /// <summary>The content type of a part: its Override, else the Default of its extension, else null.</summary>
    public PartContentType GetPartConentType(PackUriHelper.PartUriKey partUri)
    {
        PartContentType contentType;
        if (this.overrides.TryGetValue(partUri, out contentType))
        {
            return contentType;
        }
        string extension = Path.GetExtension(partUri.ToString()).TrimStart('.');
        return this.defaults.TryGetValue(extension, out contentType) ? contentType : null;
    }

    public PartContentType GetContentType(PackUriHelper.PartUriKey partUri)
    {
        return this.GetPartConentType(partUri);
    }

    /// <summary>Records the content type of a part, as the Default of its extension when asked.</summary>
    public void AddContentType(PackUriHelper.PartUriKey partUri, PartContentType contentType, bool asDefault)
    {
        if (asDefault)
        {
            this.defaults[Path.GetExtension(partUri.ToString()).TrimStart('.')] = contentType;
        }
        else
        {
            this.overrides[partUri] = contentType;
        }
        this.dirty = true;
    }

    public void RemoveContentType(PackUriHelper.PartUriKey partUri)
    {
        if (this.overrides.Remove(partUri))
        {
            this.dirty = true;
        }
    }

    public bool IsDirty()
    {
        return this.dirty;
    }
}

/// <summary>A MIME content type such as application/xml.</summary>
internal class PartContentType
{
    private readonly string value;

    public PartContentType(string value)
    {
        this.value = value;
    }

    public override string ToString()
    {
        return this.value;
    }
}

/// <summary>
/// A part of a folder-backed package: its bytes are the file at the part's path under the
/// package folder.
/// </summary>
internal class DirectoryPackagePart : System.IO.Packaging.PackagePart
{
    public DirectoryPackagePart(ZipPackage package, Uri partUri, string contentType)
        : base(package, partUri, contentType)
    {
    }

    protected override Stream GetStreamCore(FileMode mode, FileAccess access)
    {
        return ((ZipPackage)this.Package).OpenPartStream(this.Uri, mode, access);
    }
}
