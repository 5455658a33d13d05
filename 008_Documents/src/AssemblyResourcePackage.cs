/*
 * Exposes an assembly's embedded resources as a read-only package whose parts are the resources
 * under a name prefix. The constructor collects the prefixed resource names and parses every
 * resource ending in the content-types name. Part lookups turn a part URI into a dotted name and
 * match it against those resources, while enumeration maps each resource name back to a part URI.
 * A part's stream is opened from the assembly only when requested.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Reflection;

class AssemblyResourcePart : PackagePart
{
    private Assembly _assembly;
    private String _resourceName;

    public AssemblyResourcePart(Package package, Uri uriPart, String resourceName, String contentType, Assembly assembly)
        : base(package, uriPart, contentType)
    {
        _assembly = assembly;
        _resourceName = resourceName;
    }

    public Assembly GetAssembly()
    {
        return _assembly;
    }

    public String GetResourceName()
    {
        return _resourceName;
    }

    /// <summary>
    /// Mode and access are ignored, and a fresh manifest stream is opened on each call, so the
    /// caller owns and disposes it.
    /// </summary>
    protected override Stream GetStreamCore(FileMode mode, FileAccess access)
    {
        return GetAssembly().GetManifestResourceStream(GetResourceName());
    }
}

class AssemblyResourcePackage : Package
{
    private const String ContentTypeResourceName = "[Content_Types].xml";

    /// <summary>
    /// Content types come from every resource whose name ends with the content-types name, inside
    /// or outside the prefix.
    /// </summary>
    private PartContentTypes _contentTypes;
    private Assembly _assembly;
    private String _baseLocation;
    private String[] _resources;
    private Dictionary<String, KeyValuePair<PackUriHelper.PartUriKey, PartContentType>> _partMappings;

    public AssemblyResourcePackage(Assembly assembly, String baseLocation)
        : base(FileAccess.Read)
    {
        _assembly = assembly;
        _contentTypes = new PartContentTypes();
        _baseLocation = baseLocation;
        List<String> manifestResources = new List<string>();
        foreach (String resource in GetAssembly().GetManifestResourceNames())
        {
            // The prefix match ignores case.
            if (resource.StartsWith(baseLocation, StringComparison.InvariantCultureIgnoreCase))
            {
                manifestResources.Add(resource);
            }
            // When several resources end with this name, each is parsed into the same collection,
            // in the assembly's resource order.
            if (resource.EndsWith(ContentTypeResourceName))
            {
                _contentTypes.ParseContentTypes(GetAssembly().GetManifestResourceStream(resource));
            }
        }
        Resources = manifestResources.ToArray();
        Mappings = new Dictionary<string, KeyValuePair<PackUriHelper.PartUriKey, PartContentType>>();
        foreach (var item in _contentTypes.GetPartConentTypes())
        {
            // For example, a key "/word/document.xml" becomes ".word.document.xml", so a resource
            // such as "App.Docs.word.document.xml" matches by suffix. Dictionary.Add throws if two
            // keys map onto one resource.
            String location = item.Key.ToString().Replace('/', '.');
            //look in the resources
            for (int i = 0; i < manifestResources.Count; ++i)
            {
                if (manifestResources[i].EndsWith(location, StringComparison.InvariantCultureIgnoreCase))
                {
                    Mappings.Add(manifestResources[i], item);
                }
            }
        }
    }

    public Assembly GetAssembly()
    {
        return _assembly;
    }

    public String GetResourcePrefix()
    {
        return _baseLocation;
    }


    private String[] Resources
    {
        get { return _resources; }
        set { _resources = value; }
    }

    private Dictionary<String, KeyValuePair<PackUriHelper.PartUriKey, PartContentType>> Mappings
    {
        get { return _partMappings; }
        set { _partMappings = value; }
    }

    /// <summary>
    /// The package is opened with read access only, so new parts cannot be added.
    /// </summary>
    protected override PackagePart CreatePartCore(Uri partUri, string contentType, CompressionOption compressionOption)
    {
        throw new NotSupportedException();
    }

    protected override void DeletePartCore(Uri partUri)
    {
    }

    protected override void FlushCore()
    {
    }

    protected override PackagePart GetPartCore(Uri partUri)
    {
        // The dotted name is compared with the text that follows the prefix. With prefix
        // "App.Docs", "/word/document.xml" becomes ".word.document.xml", which matches resource
        // "App.Docs.word.document.xml" from offset 8.
        String location = UriToEmbeddedName(partUri);
        for (int i = 0; i < Resources.Length; ++i)
        {
            // Only location.Length characters are compared, so a longer resource that begins with
            // the same name also matches. The first resource that passes the checks wins.
            if (String.Compare(Resources[i], GetResourcePrefix().Length, location, 0, location.Length, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                PackUriHelper.PartUriKey uri;
                if (!PackUriHelper.TryValidatePackUriEncoding(partUri, out uri))
                {
                    // A resource whose URI fails validation or has no content type is skipped
                    // rather than returned.
                    continue;
                }
                PartContentType contentType = _contentTypes.GetPartConentType(uri);
                if (contentType == null)
                {
                    continue;
                }
                return new AssemblyResourcePart(this, uri, Resources[i], contentType.ToString(), GetAssembly());
            }
        }
        return null;
    }

    public override bool PartExists(Uri partUri)
    {
        String location = UriToEmbeddedName(partUri);
        for (int i = 0; i < Resources.Length; ++i)
        {
            // Unlike GetPartCore, this is a suffix match and checks no content type, so it can
            // report a part that GetPartCore returns as null.
            if (Resources[i].EndsWith(location, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Dots are treated as path separators except the last one, which keeps the extension. For
    /// "App.Docs.word.document.xml" with prefix "App.Docs", the last dot is at 22. Substring(8, 14)
    /// of the slashed name gives "/word/document", and appending ".xml" yields
    /// "/word/document.xml".
    /// </summary>
    Uri GuessPartNameFromResource(String resourceName)
    {
        int index = resourceName.LastIndexOf('.');
        if (index > -1)
        {
            String noExt = resourceName.Replace('.', '/');
            String toURI = noExt.Substring(GetResourcePrefix().Length, index - GetResourcePrefix().Length) + "." + resourceName.Substring(index + 1);
            return new Uri(toURI, UriKind.Relative);
        }
        else
        {
            // The no-dot branch keeps the whole name, prefix included.
            return new Uri(resourceName.Replace('.', '/'));
        }
    }

    String UriToEmbeddedName(Uri uri)
    {
        String total = uri.ToString().Replace('/', '.');
        return total;
    }

    protected override PackagePart[] GetPartsCore()
    {
        // The array is sized for every prefixed resource and trimmed to the parts created.
        PackagePart[] parts = new AssemblyResourcePart[Resources.Length];
        int partsIndex = 0;
        String[] manifestResources = Resources;
        for (int resourceIndex = 0; resourceIndex < manifestResources.Length; ++resourceIndex)
        {
            String resource = manifestResources[resourceIndex];
            Uri fileLocationUri = GuessPartNameFromResource(resource);
            PackUriHelper.PartUriKey packLocationUri;
            // Resources whose guessed name fails validation or has no content type are left out of
            // the parts array.
            if (!PackUriHelper.TryValidatePackUriEncoding(fileLocationUri, out packLocationUri))
            {
                continue;
            }
            PartContentType contentType = _contentTypes.GetPartConentType(packLocationUri);
            if (contentType == null)
            {
                continue;
            }
            parts[partsIndex++] = new AssemblyResourcePart(this, fileLocationUri, resource, contentType.ToString(), GetAssembly());
        }
        Array.Resize(ref parts, partsIndex);
        return parts;
    }
}
