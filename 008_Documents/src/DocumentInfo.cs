/*
 * Wraps an existing record so its Version and DocumentType fields can be read and written by name
 * through its specification.
 */
using System;

class DocumentInfo : BiffRecord
{
    public const string VersionKey = "Version";
    public const string DocumentTypeKey = "DocumentType";
    public const string BuildKey = "Build";
    public const string YearKey = "Year";
    public DocumentInfo(BiffRecord item) : base(item)
    {
    }

    public ushort? Version()
    {
        {
            return this.GetSpecification().b<ushort>("Version");
        }
    }

    public void SetVersion(ushort? value)
    {
        this.GetSpecification().a<ushort>("Version", value);
    }

    public StyleFlags DocumentKind()
    {
        {
            // The nullable result is unwrapped with Value, so a missing DocumentType field throws
            // InvalidOperationException instead of producing a default kind.
            return (StyleFlags)this.GetSpecification().b<ushort>("DocumentType").Value;
        }
    }

    public void SetDocumentKind(StyleFlags value)
    {
        // The enum is stored as its ushort value under the DocumentType key.
        this.GetSpecification().a<ushort>("DocumentType", (ushort)value);
    }
}
