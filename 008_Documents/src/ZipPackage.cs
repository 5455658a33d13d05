/*
 * Keeps an Open Packaging Conventions package as loose files in a folder, not as a single archive:
 * each part is a file whose path under the root folder mirrors its part URI. Part content types
 * are held in one PartContentTypes table, which the constructor loads from the root's content
 * types file and FlushCore writes back. A part is reported as existing only when it has both a
 * registered content type and a file on disk. Part streams are opened through OpenPartStream,
 * which creates any missing subfolders first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;

internal class ZipPackage : Package
{
    private const string ContentTypesFileName = "[Content_Types].xml";

    private PartContentTypes contentTypes;

    private DirectoryInfo rootDirectory;

    private DirectoryInfo RootDirectory
    {
        get
        {
            return rootDirectory;
        }
        set
        {
            rootDirectory = value;
        }
    }

    public ZipPackage(string directoryPath)
        : this(new DirectoryInfo(directoryPath))
    {
    }

    /// <summary>
    /// The package always opens for read and write. At most one content types file is loaded,
    /// because the loop breaks after the first match. A folder without one starts with an empty
    /// table.
    /// </summary>
    public ZipPackage(DirectoryInfo directory)
        : base(FileAccess.ReadWrite)
    {
        RootDirectory = directory;
        contentTypes = new PartContentTypes();
        FileInfo[] array = RootDirectory.GetFiles("[Content_Types].xml", SearchOption.TopDirectoryOnly);
        for (int i = 0; i < array.Length; i++)
        {
            FileInfo fileInfo = array[i];
            using (FileStream stream = fileInfo.OpenRead())
            {
                contentTypes.Load(stream);
            }

            break;
        }
    }

    public override bool PartExists(Uri partUri)
    {
        return PartFileExists(partUri);
    }

    /// <summary>
    /// The URI is reduced to its key before the content type is registered, so lookups by key in
    /// GetPartCore and GetPartsCore find it. No file is written here.
    /// </summary>
    protected override PackagePart CreatePartCore(Uri partUri, string contentType, CompressionOption compressionOption)
    {
        partUri = PackUriHelper.GetPartUriKey(partUri);
        if (contentType == null)
        {
            throw new ArgumentNullException("contentType");
        }

        contentTypes.AddContentType((PackUriHelper.PartUriKey)partUri, new PartContentType(contentType), false);
        return new DirectoryPackagePart(this, partUri, contentType);
    }

    /// <summary>
    /// The content type entry is removed even when no file path can be built or the file cannot be
    /// deleted. After that, GetPartCore and GetPartsCore no longer return the part, even if its
    /// file remains.
    /// </summary>
    protected override void DeletePartCore(Uri partUri)
    {
        partUri = PackUriHelper.GetPartUriKey(partUri);
        string path = null;
        if ((path = GetPartFilePath(partUri)) != null)
        {
            try
            {
                File.Delete(path);
            }
            catch
            {
            }
        }

        contentTypes.RemoveContentType((PackUriHelper.PartUriKey)partUri);
    }

    /// <summary>
    /// The table is written only when the package allows writing and the table has changed.
    /// FileMode.Create replaces any earlier content types file.
    /// </summary>
    protected override void FlushCore()
    {
        if (base.FileOpenAccess == FileAccess.ReadWrite || base.FileOpenAccess == FileAccess.Write)
        {
            if (contentTypes.IsDirty())
            {
                using (FileStream stream = File.Open(RootDirectory.FullName + "\\[Content_Types].xml", FileMode.Create, base.FileOpenAccess))
                {
                    contentTypes.Save(stream);
                }
            }
        }
    }

    /// <summary>
    /// The key's slashes become backslashes and the result is appended directly to the root's full
    /// path. An invalid part URI counts as absent rather than throwing.
    /// </summary>
    private bool PartFileExists(Uri partUri)
    {
        PackUriHelper.PartUriKey partKey;
        if (PackUriHelper.TryGetPartUriKey(partUri, out partKey))
        {
            string path = partKey.ToString().Replace('/', '\\');
            return File.Exists(RootDirectory.FullName + path);
        }

        return false;
    }

    private string GetPartFilePath(Uri partUri)
    {
        PackUriHelper.PartUriKey partKey;
        if (PackUriHelper.TryGetPartUriKey(partUri, out partKey))
        {
            string path = partKey.ToString().Replace('/', '\\');
            return RootDirectory.FullName + path;
        }

        return null;
    }

    /// <summary>
    /// Returns null unless the URI is a valid key, a content type is registered for it, and its
    /// file exists. A file alone, or a table entry alone, is not enough.
    /// </summary>
    protected override PackagePart GetPartCore(Uri partUri)
    {
        PackUriHelper.PartUriKey partKey;
        if (PackUriHelper.TryGetPartUriKey(partUri, out partKey))
        {
            PartContentType partContentType = contentTypes.GetContentType(partKey);
            if (partContentType != null)
            {
                string path = partKey.ToString().Replace('/', '\\');
                if (File.Exists(RootDirectory.FullName + path))
                {
                    return new DirectoryPackagePart(this, partUri, partContentType.ToString());
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Leaves out the content types file itself (matched by prefix, ignoring case) and names that
    /// begin or end with a slash.
    /// </summary>
    private bool IsPartFileName(string fileName)
    {
        if (fileName.StartsWith("[Content_Types].xml", StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        if (fileName.StartsWith("/", StringComparison.Ordinal))
        {
            return false;
        }

        if (fileName.EndsWith("/", StringComparison.Ordinal))
        {
            return false;
        }

        return true;
    }

    internal static string ToAbsolutePath(string path)
    {
        return "/" + path;
    }

    protected override PackagePart[] GetPartsCore()
    {
        List<PackagePart> list = new List<PackagePart>(50);
        // Files in the folder and in all of its subfolders are listed.
        FileInfo[] files = RootDirectory.GetFiles("*", SearchOption.AllDirectories);
        // The trailing backslash is trimmed so the offset is the same with or without it. For
        // example, root C:\pkg gives 6 + 1 = 7, so C:\pkg\word\doc.xml becomes word\doc.xml, then
        // word/doc.xml, and finally /word/doc.xml.
        int rootLength = RootDirectory.FullName.TrimEnd('\\').Length + 1;
        for (int i = 0; i < files.Length; i++)
        {
            FileInfo fileInfo = files[i];
            string name = fileInfo.FullName.Substring(rootLength).Replace('\\', '/');
            if (!IsPartFileName(name))
            {
                continue;
            }

            Uri partURI = new Uri(ToAbsolutePath(name), UriKind.Relative);
            PackUriHelper.PartUriKey partKey;
            if (PackUriHelper.TryGetPartUriKey(partURI, out partKey))
            {
                PartContentType partContentType = contentTypes.GetContentType(partKey);
                // Files with no registered content type are skipped.
                if (partContentType != null)
                {
                    list.Add(new DirectoryPackagePart(this, partKey, partContentType.ToString()));
                }
            }
        }

        return list.ToArray();
    }

    /// <summary>
    /// For /word/media/a.png the text becomes \word\media\a.png and splits into four pieces.
    /// Cutting off the last piece and its separator leaves \word\media, which becomes word\media
    /// once the leading backslash is dropped. That folder is created before the file opens. A
    /// failure to open the file returns null instead of throwing.
    /// </summary>
    internal Stream OpenPartStream(Uri partUri, FileMode mode, FileAccess access)
    {
        string text = partUri.ToString().Replace('/', '\\');
        string[] array = text.Split('\\');
        if (array.Length > 1)
        {
            string key = text.Substring(0, text.Length - array[array.Length - 1].Length - 1);
            if (key.StartsWith("\\"))
            {
                key = key.Substring(1);
            }

            try
            {
                RootDirectory.CreateSubdirectory(key);
            }
            catch
            {
            }
        }

        try
        {
            if (!text.StartsWith("\\"))
            {
                text = "\\" + text;
            }

            return File.Open(RootDirectory.FullName + text, mode, access);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Pending content types are flushed only on an explicit dispose. The finally block ensures the
    /// base dispose runs even if the flush throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing)
            {
                FlushCore();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }
}
