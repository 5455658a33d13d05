using System;

namespace Valrozo.Documents.Compression.GZip
{
    /// <summary>
    /// This exception thrown when an archive is not a gzip file archive,
    /// or the archive is corrupted.
    /// </summary>
    public class InvalidGZipArchiveException : GZipCompressionException
    {
        /// <summary>
        /// Used within the library only, for failures where no compressed file is at hand. Unlike
        /// the public constructors, it passes only the message to the base class, so the exception
        /// does not carry an affected file that calling code could report.
        /// </summary>
        internal InvalidGZipArchiveException(String message)
            : base(message)
        {
        }

        /// <summary>
        /// Create a new instance of Valrozo.Documents.Compression.GZip.InvalidGZipArchiveException
        /// by specifing the compressed file.
        /// </summary>
        /// <param name="gzipFile">
        /// A Valrozo.Documents.Compression.GZip.CompressedFile instance representing the compressed file.
        /// </param>
        public InvalidGZipArchiveException(CompressedFile gzipFile)
            : this("The internal structure of the gzip file is invalid. The file may be corrupted, or it may not be a gzip file.", gzipFile)
        {
        }

        /// <summary>
        /// Create a new instance of Valrozo.Documents.Compression.GZip.InvalidGZipArchiveException
        /// by specifing the message and the compressed file.
        /// </summary>
        /// <param name="message">
        /// A String containing the message.
        /// </param>
        /// <param name="gzipFile">
        /// A Valrozo.Documents.Compression.GZip.CompressedFile instance representing the compressed file.
        /// </param>
        public InvalidGZipArchiveException(String message, CompressedFile gzipFile)
            : base(message, gzipFile)
        {
        }
    }
}
