using System;
using System.Drawing.Imaging;
using System.IO;
using Valrozo.Documents.Xml;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Represents the audio file data contained within a WAV file.
    /// </summary>
    public class EmbeddedWavAudioFile
    {
        /// <summary>
        /// Holds the whole clip in memory once it is loaded from a file, and it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private MemoryStream _pictureStream;
        private String _contentType;
        private Boolean? _builtIn;
        private String _embed;
        private String _name;

        /// <summary>
        /// Creates a new instance of the <see cref="EmbeddedWavAudioFile"/> class.
        /// </summary>
        public EmbeddedWavAudioFile()
        {
        }

        /// <summary>
        /// GetStream hands out this same instance, so any reader that moves its position also moves
        /// it for later callers.
        /// </summary>
        internal MemoryStream PictureStream
        {
            get { return this._pictureStream; }
            set { this._pictureStream = value; }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="EmbeddedWavAudioFile"/> class.
        /// </summary>
        /// <param name="filePath">The image file path.</param>
        /// <param name="contentType">The name of the picture content type (media type).</param>
        public EmbeddedWavAudioFile(String filePath, String contentType)
        {
            this.PictureStream = new MemoryStream();

            // The file is read in full and then closed, which means later changes to the file on
            // disk do not reach this object.
            using (FileStream fs = File.OpenRead(filePath))
            {
                StreamCopier.Copy(fs, this.PictureStream);
                // Rewinds the stream after the copy, because otherwise a reader would start at the
                // end and get no data.
                this.PictureStream.Seek(0, SeekOrigin.Begin);
            }

            // The content type can only be supplied here, since its setter is private.
            this.ContentType = contentType;
        }

        /// <summary>
        /// Gets the stream which contains the resource from the targeted part.
        /// </summary>
        /// <returns>A stream of the targeted part binary data.</returns>
        public Stream GetStream()
        {
            // Returns null for an instance built without a file.
            return this.PictureStream;
        }

        /// <summary>
        /// Gets the content type (Internet media type).
        /// </summary>
        public String ContentType
        {
            get { return this._contentType; }
            private set { this._contentType = value; }
        }

        /// <summary>
        /// Gets and sets whether 'built-in' content.
        /// </summary>
        public Nullable<Boolean> BuiltIn
        {
            get { return this._builtIn; }
            set { this._builtIn = value; }
        }

        /// <summary>
        /// Gets and sets relationship id.
        /// </summary>
        public String Embed
        {
            get { return this._embed; }
            set { this._embed = value; }
        }

        /// <summary>
        /// Gets and sets file name. Relevant to display for user.
        /// </summary>
        public String Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
    }
}
