using System;

/// <summary>
/// Part names of a package as dictionary keys. A part name (such as /xl/workbook.xml) is
/// compared without regard to case, as the packaging rules ask. The other helpers of
/// System.IO.Packaging.PackUriHelper are reached by their full name.
/// </summary>
internal static class PackUriHelper
{
    /// <summary>A valid part name, equal to another that differs only in case.</summary>
    internal sealed class PartUriKey : Uri
    {
        private readonly string normalized;

        public PartUriKey(string partName)
            : base(partName, UriKind.Relative)
        {
            this.normalized = partName.ToUpperInvariant();
        }

        public override bool Equals(object comparand)
        {
            PartUriKey other = comparand as PartUriKey;
            return other != null && other.normalized == this.normalized;
        }

        public override int GetHashCode()
        {
            return this.normalized.GetHashCode();
        }

        public override string ToString()
        {
            return this.OriginalString;
        }
    }

    /// <summary>The key of a part name; throws ArgumentException when the name is no valid part name.</summary>
    public static PartUriKey GetPartUriKey(Uri partUri)
    {
        PartUriKey key;
        if (!TryGetPartUriKey(partUri, out key))
        {
            throw new ArgumentException("Invalid part name: " + partUri, "partUri");
        }
        return key;
    }

    public static bool TryGetPartUriKey(Uri partUri, out PartUriKey key)
    {
        key = partUri as PartUriKey;
        if (key != null)
        {
            return true;
        }
        try
        {
            Uri valid = System.IO.Packaging.PackUriHelper.CreatePartUri(new Uri(partUri.OriginalString, UriKind.Relative));
            key = new PartUriKey(valid.OriginalString);
            return true;
        }
        catch (ArgumentException)
        {
            return false;
        }
        catch (UriFormatException)
        {
            return false;
        }
    }

    /// <summary>True, with the key, when the name is a part name whose escaping is valid.</summary>
    public static bool TryValidatePackUriEncoding(Uri partUri, out PartUriKey key)
    {
        return TryGetPartUriKey(partUri, out key);
    }
}
