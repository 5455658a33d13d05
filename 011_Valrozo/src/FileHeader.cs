/*
 * Holds a name and a three-part version, each part starting at 1. Save passes them to StreamIO in
 * a fixed order: name, major, minor, revision.
 */
using System.Web;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;

internal class FileHeader
{
    private string name = Module.Decode("", 10);
    private int majorVersion = 1;
    private int minorVersion = 1;
    private int revision = 1;
    /// <summary>
    /// The order of these four calls fixes the order of the values in the stream, so reordering
    /// them changes what is written.
    /// </summary>
    public void Save(Stream stream)
    {
        StreamIO.b(stream, name);
        StreamIO.a(stream, majorVersion);
        StreamIO.a(stream, minorVersion);
        StreamIO.a(stream, revision);
    }
    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    public int MajorVersion
    {
        get { return majorVersion; }
        set { majorVersion = value; }
    }
    public int MinorVersion
    {
        get { return minorVersion; }
        set { minorVersion = value; }
    }
    public int Revision
    {
        get { return revision; }
        set { revision = value; }
    }
}
