using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Xml;

/// <summary>
/// A part of a workbook package: its bytes in the package, the parts it points to by
/// relationship id, and its external relationships (hyperlinks, linked pictures). Each part class
/// names its relationship type, its content type and where a new part of its kind goes.
/// </summary>
internal abstract class Entity
{
    private WorkbookSource package;
    private PackagePart packagePart;
    private readonly List<IdPartPair> parts = new List<IdPartPair>();
    private readonly List<ExternalRelationship> externals = new List<ExternalRelationship>();

    /// <summary>The relationship type that points to parts of this kind.</summary>
    internal abstract string RelationshipType();

    /// <summary>The content type a new part of this kind gets.</summary>
    internal abstract string DefaultContentType { get; }

    /// <summary>The folder of a new part, relative to the folder of the part that points to it.</summary>
    internal abstract string TargetFolder { get; }

    /// <summary>The file name of a new part, without number and extension.</summary>
    internal abstract string TargetName { get; }

    /// <summary>True when new parts of this kind are numbered (sheet1.xml, sheet2.xml...).</summary>
    internal virtual bool Numbered
    {
        get { return true; }
    }

    internal virtual string TargetExtension
    {
        get { return ".xml"; }
    }

    /// <summary>The content type of the part.</summary>
    internal string GetContentType()
    {
        return this.packagePart != null ? this.packagePart.ContentType : this.DefaultContentType;
    }

    internal Uri Uri
    {
        get { return this.packagePart.Uri; }
    }

    internal PackagePart PackagePart
    {
        get { return this.packagePart; }
    }

    internal WorkbookSource Owner
    {
        get { return this.package; }
    }

    internal IEnumerable<IdPartPair> Parts
    {
        get { return this.parts; }
    }

    /// <summary>Binds this object to a part read from the package.</summary>
    internal void Attach(WorkbookSource owner, PackagePart part)
    {
        this.package = owner;
        this.packagePart = part;
    }

    internal void AddLoadedPart(string id, Entity part)
    {
        this.parts.Add(new IdPartPair(id, part));
    }

    internal void AddLoadedExternal(ExternalRelationship relationship)
    {
        this.externals.Add(relationship);
    }

    #region Child parts

    /// <summary>Adds a new part of type T under the given relationship id.</summary>
    public T n<T>(string id) where T : Entity, new()
    {
        return this.AddNewPart<T>(null, id);
    }

    public T AddNewPart<T>(string id) where T : Entity, new()
    {
        return this.AddNewPart<T>(null, id);
    }

    /// <summary>Adds a new part of type T with the given content type under the relationship id.</summary>
    public T d3<T>(string contentType, string id) where T : Entity, new()
    {
        return this.AddNewPart<T>(contentType, id);
    }

    public T AddNewPart<T>(string contentType, string id) where T : Entity, new()
    {
        T part = this.package.CreatePart<T>(this.packagePart.Uri, contentType);
        this.packagePart.CreateRelationship(System.IO.Packaging.PackUriHelper.GetRelativeUri(this.packagePart.Uri, part.Uri), TargetMode.Internal, part.RelationshipType(), id);
        this.parts.Add(new IdPartPair(id, part));
        return part;
    }

    /// <summary>The part that the relationship id points to, or null.</summary>
    public Entity FindPartById(string id)
    {
        foreach (IdPartPair pair in this.parts)
        {
            if (pair.RelationshipId() == id)
            {
                return pair.OpenXmlPart();
            }
        }
        return null;
    }

    public Entity GetPartById(string id)
    {
        Entity part = this.FindPartById(id);
        if (part == null)
        {
            throw new ArgumentOutOfRangeException("id");
        }
        return part;
    }

    /// <summary>The external relationship with the id, or null.</summary>
    public ExternalRelationship FindExternalRelationship(string id)
    {
        foreach (ExternalRelationship relationship in this.externals)
        {
            if (relationship.Id == id)
            {
                return relationship;
            }
        }
        return null;
    }

    public ExternalRelationship GetRelationship(string id)
    {
        return this.FindExternalRelationship(id);
    }

    /// <summary>Adds a hyperlink relationship to the uri.</summary>
    public ExternalRelationship a(Uri uri, bool isExternal, string id)
    {
        return this.AddExternalRelationship("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink", uri, id);
    }

    public ExternalRelationship AddExternalRelationship(string relationshipType, Uri uri, string id)
    {
        this.packagePart.CreateRelationship(uri, TargetMode.External, relationshipType, id);
        ExternalRelationship relationship = new ExternalRelationship(id, relationshipType, uri, true);
        this.externals.Add(relationship);
        return relationship;
    }

    /// <summary>The part itself, as the embedding calls reach it.</summary>
    public Entity ar()
    {
        return this;
    }

    /// <summary>A new embedded part of the content type, not yet pointed to.</summary>
    public EmbeddingPart CreateEmbeddingPart(string contentType)
    {
        return this.package.CreatePart<EmbeddingPart>(this.packagePart.Uri, contentType);
    }

    /// <summary>Points to the part under a new relationship id.</summary>
    public T a<T>(Entity part) where T : EmbeddedPartBase, new()
    {
        int number = 1;
        while (this.FindPartById("rId" + number) != null || this.FindExternalRelationship("rId" + number) != null)
        {
            number++;
        }
        return this.a<T>(part, "rId" + number);
    }

    /// <summary>Points to the part under the given relationship id.</summary>
    public T a<T>(Entity part, string id) where T : EmbeddedPartBase, new()
    {
        this.packagePart.CreateRelationship(System.IO.Packaging.PackUriHelper.GetRelativeUri(this.packagePart.Uri, part.Uri), TargetMode.Internal, part.RelationshipType(), id);
        this.parts.Add(new IdPartPair(id, part));
        T reference = new T();
        reference.b = id;
        reference.Part = part;
        return reference;
    }

    #endregion

    #region Data

    /// <summary>Replaces the part's bytes with the stream's.</summary>
    public void FeedData(Stream data)
    {
        using (Stream stream = this.packagePart.GetStream(FileMode.Create, FileAccess.Write))
        {
            data.CopyTo(stream);
        }
    }

    public void a(Stream data)
    {
        this.FeedData(data);
    }

    public Stream GetDataStream()
    {
        return this.packagePart.GetStream(FileMode.Open, FileAccess.Read);
    }

    public string ContentType
    {
        get { return this.GetContentType(); }
    }

    /// <summary>Writes what the part holds in memory to the package (an element tree for XML parts).</summary>
    internal virtual void Save()
    {
    }

    #endregion
}

/// <summary>
/// A part whose content is an element tree: the root is read from the part on first use and
/// written back on save.
/// </summary>
internal abstract class ElementContainer2 : Entity
{
    private XmlNode root;

    protected abstract XmlNode CreateRoot();

    internal XmlNode Root
    {
        get
        {
            if (this.root == null && this.PackagePart != null && this.PackagePart.Package.FileOpenAccess != FileAccess.Write)
            {
                XmlNode loaded = this.CreateRoot();
                using (Stream stream = this.GetDataStream())
                {
                    if (stream != null && stream.Length > 0)
                    {
                        loaded.Load(stream);
                        loaded.OwnerPart = this;
                        this.root = loaded;
                    }
                }
            }
            return this.root;
        }
        set
        {
            this.root = value;
            if (value != null)
            {
                value.OwnerPart = this;
            }
        }
    }

    internal override void Save()
    {
        if (this.root == null)
        {
            return;
        }
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Encoding = new System.Text.UTF8Encoding(false);
        settings.CloseOutput = true;
        using (XmlWriter writer = XmlWriter.Create(this.PackagePart.GetStream(FileMode.Create, FileAccess.Write), settings))
        {
            writer.WriteStartDocument(true);
            this.root.WriteTo(writer);
            writer.WriteEndDocument();
        }
    }
}

/// <summary>A relationship id and the part it points to.</summary>
internal class IdPartPair
{
    private readonly string id;
    private readonly Entity part;

    public IdPartPair(string id, Entity part)
    {
        this.id = id;
        this.part = part;
    }

    /// <summary>The relationship id.</summary>
    public string RelationshipId()
    {
        return this.id;
    }

    /// <summary>The part.</summary>
    public Entity OpenXmlPart()
    {
        return this.part;
    }
}

/// <summary>A relationship to a target outside the package (a hyperlink, a linked picture).</summary>
internal class ExternalRelationship
{
    /// <summary>The target.</summary>
    public readonly Uri Target;

    /// <summary>True for a target outside the package.</summary>
    public readonly bool IsExternal;

    public ExternalRelationship(string id, string relationshipType, Uri target, bool isExternal)
    {
        this.Id = id;
        this.RelationshipType = relationshipType;
        this.Target = target;
        this.IsExternal = isExternal;
    }

    public string Id { get; private set; }

    public string RelationshipType { get; private set; }

    public Uri TargetUri
    {
        get { return this.Target; }
    }
}

/// <summary>A relationship made to an existing part: its id (b) and the part.</summary>
internal abstract class EmbeddedPartBase
{
    /// <summary>The relationship id.</summary>
    public string b;

    public Entity Part { get; set; }
}

internal class EmbeddedPartRef : EmbeddedPartBase
{
}
