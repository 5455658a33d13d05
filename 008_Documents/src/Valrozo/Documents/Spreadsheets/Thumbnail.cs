using System.IO;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// The thumbnail picture of a document: its bytes and its content type.
    /// </summary>
    public class Thumbnail
    {
        private byte[] data;

        public string ContentType { get; set; }

        /// <summary>Reads the picture from the stream, to its end.</summary>
        public void Load(Stream stream)
        {
            MemoryStream buffer = new MemoryStream();
            stream.CopyTo(buffer);
            data = buffer.ToArray();
        }

        /// <summary>A new stream over the picture, or null when none was loaded.</summary>
        public Stream GetStream()
        {
            return data == null ? null : new MemoryStream(data, false);
        }
    }
}
