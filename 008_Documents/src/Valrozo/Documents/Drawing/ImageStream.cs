using System.IO;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// The in-memory data of a picture or a sound.
    /// </summary>
    internal class ImageStream : MemoryStream
    {
        public ImageStream()
        {
        }

        public ImageStream(byte[] buffer)
            : base(buffer)
        {
        }

        /// <summary>Releases the data.</summary>
        public void Free()
        {
            this.Dispose();
        }
    }
}
