using System.IO;

namespace Valrozo.Documents.Transform
{
    /// <summary>
    /// Base of the transforms: load a document, then transform it into a stream or a file.
    /// </summary>
    public abstract class DocumentTransform : IDocumentTransform
    {
        /// <summary>
        /// The converter that does the work; each transform sets its own.
        /// </summary>
        internal ConverterBase __rtf;

        /// <summary>
        /// The loaded document.
        /// </summary>
        protected Stream __Stream;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentTransform" /> class.
        /// </summary>
        protected DocumentTransform()
        {
        }

        /// <summary>
        /// Loads the document from the source stream.
        /// </summary>
        /// <param name="stream">The source stream.</param>
        public virtual void Load(Stream stream)
        {
            __Stream = stream;
        }

        /// <summary>
        /// Loads the document from the specified file.
        /// </summary>
        /// <param name="file">The file name.</param>
        public virtual void Load(string file)
        {
            Load(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read));
        }

        /// <summary>
        /// Transforms the loaded document and writes the output to the destination stream.
        /// </summary>
        /// <param name="destinationStream">The destination stream.</param>
        public abstract void Transform(Stream destinationStream);

        /// <summary>
        /// Transforms the loaded document and writes the output to the specified file.
        /// </summary>
        /// <param name="file">The output file name.</param>
        public void Transform(string file)
        {
            using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                Transform(stream);
            }
        }
    }
}
