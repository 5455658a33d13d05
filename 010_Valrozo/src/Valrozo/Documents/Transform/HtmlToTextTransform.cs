/*
 * Converts HTML into plain text by pairing the base transform's loaded input with an
 * HtmlTextExtractor installed as its writer. Loading sets the text encoding, ASCII unless one is
 * given, and Transform rewinds the input when it can and streams the extracted text to the
 * destination.
 */
namespace Valrozo.Documents.Transform
{
    using System;
    using System.IO;
    using System.Text;

    public class HtmlToTextTransform : DocumentTransform
    {
        private HtmlTextExtractor extractor;

        public HtmlToTextTransform()
            : base()
        {
            this.extractor = new HtmlTextExtractor();
            // The base writer field __rtf must point at the extractor before any Transform, since
            // Transform writes through it.
            this.__rtf = this.extractor;
        }

        public HtmlToTextTransform(String filename)
            : this()
        {
            Load(filename);
        }

        public HtmlToTextTransform(Stream stream)
            : this()
        {
            Load(stream);
        }

        public override void Load(Stream stream)
        {
            base.Load(stream);
            // Each plain Load resets the encoding to ASCII, even after an earlier Load with
            // another encoding.
            this.extractor.Encoding = Encoding.ASCII;
        }

        public override void Load(String file)
        {
            base.Load(file);
            this.extractor.Encoding = Encoding.ASCII;
        }

        public virtual void Load(String file, Encoding encoding)
        {
            base.Load(file);
            this.extractor.Encoding = encoding;
        }

        public virtual void Load(Stream stream, Encoding encoding)
        {
            base.Load(stream);
            this.extractor.Encoding = encoding;
        }

        public override void Transform(Stream destinationStream)
        {
            // Transform requires a prior Load; a non-seekable input is read from its current
            // position.
            if (this.__Stream == null)
                throw new InvalidOperationException();
            if (this.__Stream.CanSeek)
                this.__Stream.Seek(0, SeekOrigin.Begin);
            this.__rtf.__WriteStream(this.__Stream, destinationStream);
        }
    }
}
