using System;
using System.IO;
using System.Text;

namespace Valrozo.Documents.Transform
{
    /// <summary>
    /// Converts HTML documents into Rich Text Format (RTF) documents.
    /// </summary>
    /// <example>
    /// <code language="C#">
    /// using System;
    /// using Valrozo.Documents.Transform;
    /// class Program
    /// {
    ///     static void Main(string[] args)
    ///     {
    ///         HtmlToRtfTransform transform = new HtmlToRtfTransform("Example.htm");
    ///         transform.Transform("Example.Rtf");       
    ///     }
    /// }
    /// </code>
    /// <code language="VB.NET">
    /// Imports Valrozo.Documents.Transform
    /// Module Module1
    ///     Sub Main()
    ///         Dim transform As New HtmlToRtfTransform("Example.htm")
    ///         transform.Transform("Example.Rtf")
    ///     End Sub
    /// End Module
    /// </code>
    /// </example>
    public class HtmlToRtfTransform : DocumentTransform
    {
        /// <summary>
        /// The same converter instance is also stored in the base class field, so encoding changes
        /// made here affect what the base class writes.
        /// </summary>
        private ConversionOptions __transform;
        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlToRtfTransform" /> class.
        /// </summary>
        public HtmlToRtfTransform()
            : base()
        {
            __transform = new ConversionOptions();
            base.__rtf = __transform;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlToRtfTransform" /> class using the specified input encoding.
        /// </summary>
        /// <param name="inputEncoding">The input encoding.</param>
        public HtmlToRtfTransform(Encoding inputEncoding)
            : base()
        {
            __transform = new ConversionOptions();
            base.__rtf = __transform;
            __transform.__SetInputEncoding(inputEncoding);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlToRtfTransform" /> class.
        /// </summary>
        /// <param name="filename">The file name.</param>
        public HtmlToRtfTransform(string filename)
            : this()
        {
            Load(filename);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlToRtfTransform" /> class.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public HtmlToRtfTransform(Stream stream)
            : this()
        {
            Load(stream);
        }
        /// <summary>
        /// Loads an HTML document from the source stream.
        /// </summary>
        /// <param name="stream">The source stream.</param>
        public override void Load(Stream stream)
        {
            base.Load(stream);

        }
        /// <summary>
        /// Loads a document from the specified file.
        /// </summary>
        /// <param name="file">The source file.</param>
        public override void Load(string file)
        {

            base.Load(file);

        }
        /// <summary>
        /// Loads a document from the specified file.
        /// </summary>
        /// <param name="file">The source file.</param>
        /// <param name="encoding">The input encoding.<see cref="Encoding" /></param>
        public virtual void Load(string file, Encoding encoding)
        {
            // The encoding is applied after loading. The explicit encoding is then already set
            // when Transform runs, so sniffing is skipped.
            base.Load(file);
            __transform.__SetInputEncoding(encoding);

        }

        /// <summary>
        /// Loads a document from the specified stream.
        /// </summary>
        /// <param name="stream">The source stream.</param>
        /// <param name="encoding">The input encoding.<see cref="Encoding" /></param>
        public virtual void Load(Stream stream, Encoding encoding)
        {
            base.Load(stream);
            __transform.__SetInputEncoding(encoding);
        }
        /// <summary>
        /// Converts the HTML document to an RTF document and writes the output to the stream provided.
        /// </summary>
        /// <param name="destinationStream">The destination stream.</param>
        public override void Transform(Stream destinationStream)
        {
            if (__Stream != null)
            {
                if (__Stream.CanSeek)
                {
                    // Detection reads from the stream, so it is rewound both before and after.
                    // Without the second seek the converter would miss the first bytes of the
                    // document.
                    __Stream.Seek(0, SeekOrigin.Begin);
                    // An encoding set through the constructor, Load or InputEncoding takes
                    // precedence. Sniffing happens only when none was given.
                    if (__transform.__GetInputEncoding() == null)
                        __transform.__SetInputEncoding(__GetEncoding());
                    __Stream.Seek(0, SeekOrigin.Begin);
                }
                // A stream that cannot seek is never sniffed. It therefore needs an encoding
                // supplied beforehand, or this throws.
                if (InputEncoding == null)
                    throw new ArgumentNullException("InputEncoding cannot be null.");
                base.__rtf.__WriteStream(__Stream, destinationStream);
            }
            else
                throw new System.InvalidOperationException();
        }
        /// <summary>
        /// Gets or sets the input encoding.<see cref="InputEncoding" />
        /// </summary>
        public System.Text.Encoding InputEncoding
        {
            get { return __transform.__GetInputEncoding(); }
            set { __transform.__SetInputEncoding(value); }
        }



        /// <summary>
        /// Picks the input encoding by sniffing only the first 1024 bytes: a charset in a leading
        /// meta tag wins, then a byte order mark, and UTF-8 is the fallback. It leaves the stream
        /// position moved, so the caller must rewind afterwards.
        /// </summary>
        private Encoding __GetEncoding()
        {
            BinaryReader reader = new BinaryReader(__Stream, Encoding.ASCII);
            byte[] buffer = new byte[1024];
            // A stream shorter than the buffer leaves the remaining bytes zero. Both checks below
            // only look at the start of the buffer, so the padding does not change the result.
            reader.Read(buffer, 0, buffer.Length);
            string str = Encoding.ASCII.GetString(buffer);
            Encoding encoding = __GetEncoding(str);
            if (encoding == null)
                encoding = __GetEncoding(buffer, 0, buffer.Length);
            if (encoding == null)
                return Encoding.UTF8;
            return encoding;
        }
        /// <summary>
        /// Only matches when the document begins with exactly this header, CRLF line breaks
        /// included. Any other layout returns null so the byte order mark check runs next.
        /// </summary>
        private Encoding __GetEncoding(string text)
        {
            if (text.StartsWith("<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset="))
            {
                //get substring
                string str = text.Substring("<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=".Length);
                int index = str.IndexOf(">");
                // Cuts one character before '>' to drop the closing quote of the content
                // attribute. For example, charset=utf-8"> yields "utf-8".
                string str2 = str.Substring(0, index - 1);
                if (string.IsNullOrEmpty(str2))
                    return null;
                Encoding encoding;
                // An unknown charset name makes GetEncoding throw. That is mapped to null so
                // detection falls through to the byte order mark check instead of failing.
                try
                {
                    encoding = Encoding.GetEncoding(str2);

                }
                catch
                {
                    encoding = null;
                }
                return encoding;
            }
            return null;
        }
        /// <summary>
        /// Detects a byte order mark at the start of the buffer. It returns null when none matches
        /// or when fewer than two bytes are available.
        /// </summary>
        private Encoding __GetEncoding(byte[] buffer, int position, int count)
        {
            Encoding encoding = null;
            int num, num2;
            if ((count - position) < 2)
                return null;
            num = buffer[position];
            num2 = buffer[position + 1];
            if ((num == 0xFE) && (num2 == 0xFF))
            {
                encoding = Encoding.BigEndianUnicode;
            }
            else if ((num == 0xFF) && (num2 == 0xFE))
            {
                // FF FE is also the start of the UTF-32 little-endian mark (FF FE 00 00). The
                // four-byte form must therefore be tested before falling back to UTF-16
                // little-endian.
                if (((count - position) >= 4) && ((buffer[position + 2] == 0) && (buffer[position + 3] == 0)))
                {
                    encoding = Encoding.UTF32;
                }
                else
                {
                    encoding = Encoding.Unicode;
                }
            }
            else if (((count - position) >= 3) && (num == 0xEF) && (num2 == 0xBB) && (buffer[position + 2] == 0xBF))
            {
                encoding = Encoding.UTF8;
            }
            else if (((count - position) >= 4) && (num == 0) && (num2 == 0) && (buffer[position + 2] == 0xFE) && (buffer[position + 3] == 0xFF))
            {
                // 00 00 FE FF is the UTF-32 big-endian mark. It is constructed with bigEndian =
                // true and a byte order mark, because Encoding.UTF32 is little-endian.
                encoding = new UTF32Encoding(true, true);
            }
            return encoding;
        }
    }
}
