using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// A workbook package (the OPC container of an .xlsx): opened from a file, a stream or a package
/// with its parts read through their relationships, or created empty for writing. w() writes the
/// element trees of the parts and closes the package.
/// </summary>
internal class WorkbookSource : IDisposable
{
    private const string WorkbookRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";

    private Package package;
    private MemoryStream buffer;
    private Stream target;
    private Level5 documentType;
    private readonly List<IdPartPair> parts = new List<IdPartPair>();
    private readonly Dictionary<Uri, Entity> loaded = new Dictionary<Uri, Entity>();

    private WorkbookSource(Package package)
    {
        this.package = package;
    }

    #region Open and create

    /// <summary>Opens the package at the path, for writing too when editable.</summary>
    public static WorkbookSource Open(string path, bool editable)
    {
        Package package = Package.Open(path, FileMode.Open, editable ? FileAccess.ReadWrite : FileAccess.Read, editable ? FileShare.None : FileShare.Read);
        return Load(package);
    }

    public static WorkbookSource Open(Stream stream, bool editable)
    {
        return Load(Package.Open(stream, FileMode.Open, editable ? FileAccess.ReadWrite : FileAccess.Read));
    }

    public static WorkbookSource Open(Package package)
    {
        return Load(package);
    }

    /// <summary>Creates an empty package of the document type at the path (an existing file is replaced).</summary>
    public static WorkbookSource CreateNew(string path, Level5 type)
    {
        return Create(Package.Open(path, FileMode.Create, FileAccess.ReadWrite), type);
    }

    /// <summary>
    /// A package needs a stream it can read and seek; for any other (such as a web response) the
    /// package is built in memory and copied to the stream when it is closed.
    /// </summary>
    public static WorkbookSource CreateNew(Stream stream, Level5 type)
    {
        if (stream.CanRead && stream.CanSeek)
        {
            return Create(Package.Open(stream, FileMode.Create, FileAccess.ReadWrite), type);
        }
        MemoryStream buffer = new MemoryStream();
        WorkbookSource source = Create(Package.Open(buffer, FileMode.Create, FileAccess.ReadWrite), type);
        source.buffer = buffer;
        source.target = stream;
        return source;
    }

    public static WorkbookSource CreateNew(Package package, Level5 type)
    {
        return Create(package, type);
    }

    private static WorkbookSource Create(Package package, Level5 type)
    {
        WorkbookSource source = new WorkbookSource(package);
        source.documentType = type;
        // Mono's Package loads its relationships on the first CreateRelationship only after it has
        // made the empty .rels part, and then fails to parse it; loading them first avoids that.
        package.GetRelationships();
        return source;
    }

    private static WorkbookSource Load(Package package)
    {
        WorkbookSource source = new WorkbookSource(package);
        foreach (PackageRelationship relationship in package.GetRelationships())
        {
            Entity part = source.LoadPart(new Uri("/", UriKind.Relative), relationship);
            if (part != null)
            {
                source.parts.Add(new IdPartPair(relationship.Id, part));
            }
        }
        ExportSettings2 workbook = source.GetWorkbookPart();
        source.documentType = workbook != null ? DocumentTypeOf(workbook.GetContentType()) : Level5.Value0;
        return source;
    }

    /// <summary>
    /// The part a relationship points to, read once with the parts it points to in turn; null for
    /// an external target, a missing part or a relationship type no part class stands for.
    /// </summary>
    private Entity LoadPart(Uri sourceUri, PackageRelationship relationship)
    {
        if (relationship.TargetMode == TargetMode.External)
        {
            return null;
        }
        Uri partUri = System.IO.Packaging.PackUriHelper.ResolvePartUri(sourceUri, relationship.TargetUri);
        Entity part;
        if (this.loaded.TryGetValue(partUri, out part))
        {
            return part;
        }
        if (!this.package.PartExists(partUri))
        {
            return null;
        }
        part = PartFor(relationship.RelationshipType);
        if (part == null)
        {
            return null;
        }
        PackagePart packagePart = this.package.GetPart(partUri);
        part.Attach(this, packagePart);
        this.loaded.Add(partUri, part);
        foreach (PackageRelationship child in packagePart.GetRelationships())
        {
            if (child.TargetMode == TargetMode.External)
            {
                part.AddLoadedExternal(new ExternalRelationship(child.Id, child.RelationshipType, child.TargetUri, true));
                continue;
            }
            Entity childPart = this.LoadPart(partUri, child);
            if (childPart != null)
            {
                part.AddLoadedPart(child.Id, childPart);
            }
        }
        return part;
    }

    /// <summary>A new part object for the relationship type, or null.</summary>
    private static Entity PartFor(string relationshipType)
    {
        foreach (Entity candidate in KnownParts())
        {
            if (candidate.RelationshipType() == relationshipType)
            {
                return (Entity)Activator.CreateInstance(candidate.GetType());
            }
        }
        return null;
    }

    private static IEnumerable<Entity> KnownParts()
    {
        yield return new ExportSettings2();
        yield return new ExtendedPropertyPart();
        yield return new PackagePropertiesPart();
        yield return new ThumbnailPart();
        yield return new WorksheetPart();
        yield return new ChartsheetPart();
        yield return new ThemePart();
        yield return new SharedStringTablePart();
        yield return new WorkbookStylesPart();
        yield return new WorksheetCommentsPart();
        yield return new TableDefinitionPart();
        yield return new ShapeLayoutElement();
        yield return new DrawingPart();
        yield return new ChartPart();
        yield return new ImageData();
    }

    #endregion

    #region Parts

    /// <summary>Creates the package part of a new T next to the source part (or at the root).</summary>
    internal T CreatePart<T>(Uri sourceUri, string contentType) where T : Entity, new()
    {
        T part = new T();
        string extension = part.TargetExtension;
        if (contentType != null && extension == null)
        {
            extension = ExtensionOf(contentType);
        }
        string folder = part.TargetFolder.Length == 0 ? string.Empty : part.TargetFolder + "/";
        Uri partUri = null;
        for (int number = 1; partUri == null || this.package.PartExists(partUri); number++)
        {
            string name = part.TargetName + (part.Numbered ? number.ToString(System.Globalization.CultureInfo.InvariantCulture) : string.Empty) + extension;
            partUri = System.IO.Packaging.PackUriHelper.ResolvePartUri(sourceUri, new Uri(folder + name, UriKind.Relative));
            if (!part.Numbered)
            {
                break;
            }
        }
        PackagePart packagePart = this.package.CreatePart(partUri, contentType ?? part.DefaultContentType, CompressionOption.Normal);
        part.Attach(this, packagePart);
        this.loaded[partUri] = part;
        return part;
    }

    private static string ExtensionOf(string contentType)
    {
        switch (contentType.ToLowerInvariant())
        {
            case "image/png": return ".png";
            case "image/jpeg": return ".jpeg";
            case "image/gif": return ".gif";
            case "image/bmp": return ".bmp";
            case "image/tiff": return ".tiff";
            case "image/x-emf": return ".emf";
            case "image/x-wmf": return ".wmf";
            case "audio/wav": return ".wav";
            default: return ".bin";
        }
    }

    /// <summary>Adds a new package-level part of type T under the relationship id.</summary>
    public T AddNewPart<T>(string id) where T : Entity, new()
    {
        return this.AddNewPart<T>(null, id);
    }

    public T AddNewPart<T>(string contentType, string id) where T : Entity, new()
    {
        T part = this.CreatePart<T>(new Uri("/", UriKind.Relative), contentType);
        this.package.CreateRelationship(new Uri(part.Uri.OriginalString.TrimStart('/'), UriKind.Relative), TargetMode.Internal, part.RelationshipType(), id);
        this.parts.Add(new IdPartPair(id, part));
        return part;
    }

    /// <summary>The package-level parts with their relationship ids.</summary>
    public IEnumerable<IdPartPair> GetParts()
    {
        return this.parts;
    }

    /// <summary>The workbook part; a package opened for writing gets one when it has none.</summary>
    public ExportSettings2 GetWorkbookPart()
    {
        foreach (IdPartPair pair in this.parts)
        {
            if (pair.OpenXmlPart() is ExportSettings2)
            {
                return (ExportSettings2)pair.OpenXmlPart();
            }
        }
        if (this.package.FileOpenAccess == FileAccess.Read)
        {
            return null;
        }
        // The writer numbers the other package relationships rId1, rId2...; the workbook part takes
        // an id outside that sequence, as OPC libraries do for the parts they add themselves.
        ExportSettings2 workbook = this.AddNewPart<ExportSettings2>(ContentTypeOf(this.documentType), "R" + Guid.NewGuid().ToString("N").Substring(0, 16));
        return workbook;
    }

    /// <summary>The core properties of the package.</summary>
    public PackageProperties GetPackageProperties()
    {
        return this.package.PackageProperties;
    }

    /// <summary>The document type (workbook, template, macro-enabled, add-in).</summary>
    public Level5 DocumentType()
    {
        return this.documentType;
    }

    /// <summary>
    /// The package holds no workbook model; the reader hands its own to the exporter.
    /// </summary>
    public Workbook GetWorkbook()
    {
        return null;
    }

    private static readonly string[] mainContentTypes =
    {
        "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml",
        "application/vnd.openxmlformats-officedocument.spreadsheetml.template.main+xml",
        "application/vnd.ms-excel.sheet.macroEnabled.main+xml",
        "application/vnd.ms-excel.template.macroEnabled.main+xml",
        "application/vnd.ms-excel.addin.macroEnabled.main+xml"
    };

    private static string ContentTypeOf(Level5 type)
    {
        return mainContentTypes[(int)type];
    }

    private static Level5 DocumentTypeOf(string contentType)
    {
        int index = Array.IndexOf(mainContentTypes, contentType);
        return index < 0 ? Level5.Value0 : (Level5)index;
    }

    #endregion

    #region Save and close

    /// <summary>Writes the element trees of all parts and closes the package.</summary>
    public void Close()
    {
        if (this.package == null)
        {
            return;
        }
        if (this.package.FileOpenAccess != FileAccess.Read)
        {
            foreach (Entity part in this.loaded.Values)
            {
                part.Save();
            }
        }
        this.package.Close();
        this.package = null;
        this.CopyBuffer();
    }

    public void Dispose()
    {
        if (this.package != null)
        {
            this.package.Close();
            this.package = null;
            this.CopyBuffer();
        }
    }

    private void CopyBuffer()
    {
        if (this.buffer != null)
        {
            this.buffer.WriteTo(this.target);
            this.buffer = null;
        }
    }

    #endregion
}
