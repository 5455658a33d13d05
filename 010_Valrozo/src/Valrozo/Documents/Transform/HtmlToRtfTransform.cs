/*
 * Converts HTML read from a loaded stream or file into RTF written to a destination stream, with a
 * ConversionOptions instance as the base class's ConverterConfig. Constructors and Load overloads
 * can fix the input encoding up front. Otherwise Transform detects it from the first 1024 bytes: a
 * byte-order mark first, then a leading meta charset declaration, and UTF-8 failing both. The
 * input is rewound before and after detection, then handed with the destination to
 * ConverterConfig.Convert.
 */
using System;
using System.Text;
using System.IO;

namespace Valrozo.Documents.Transform
{
    /// <summary>
    /// Provides methods for converting Html input to RTF output.
    /// </summary>
    public class HtmlToRtfTransform : DocumentTransform 
    {
        /// <summary>
        /// The same object is assigned to ConverterConfig, so an encoding set here is the one
        /// Convert sees.
        /// </summary>
        private ConversionOptions _config;

        /// <include file='../Include/Doc/HtmlToRtfTransform.doc.xml' path='API/FullConstructorDoc[@sig="M:Valrozo.Documents.Transform.HtmlToRtfTransform.#ctor"]/*' />
        public HtmlToRtfTransform()
		{
             _config = new ConversionOptions();
             ConverterConfig = _config;
		}

        /// <include file='../Include/Doc/HtmlToRtfTransform.doc.xml' path='API/FullConstructorDoc[@sig="M:Valrozo.Documents.Transform.HtmlToRtfTransform.#ctor(System.Text.Encoding)"]/*' />
        public HtmlToRtfTransform(Encoding inputEncoding)
        {
            _config = new ConversionOptions();
            ConverterConfig = _config;
            // An encoding set here makes Transform skip detection on seekable input.
            _config.SetTextEncoding(inputEncoding);
        }
			
		/// <include file='../Include/Doc/HtmlToRtfTransform.doc.xml' path='API/FullConstructorDoc[@sig="M:Valrozo.Documents.Transform.HtmlToRtfTransform.#ctor(System.String)"]/*' />
        public HtmlToRtfTransform(String filename)
			: this()
        {
            this.Load(filename);
        }

		/// <include file='../Include/Doc/HtmlToRtfTransform.doc.xml' path='API/FullConstructorDoc[@sig="M:Valrozo.Documents.Transform.HtmlToRtfTransform.#ctor(System.IO.Stream)"]/*' />
        public HtmlToRtfTransform(Stream stream) : this()
        {
            this.Load(stream);
        }

        /// <include file='../Include/Doc/HtmlToRtfTransform.doc.xml' path='API/MemberDoc[@sig="M:Valrozo.Documents.Transform.HtmlToRtfTransform.Load(System.IO.Stream)"]/*' />
		public override void Load(Stream stream)
        {
            base.Load(stream);
        }

		/// <include file='../Include/Doc/HtmlToRtfTransform.doc.xml' path='API/MemberDoc[@sig="M:Valrozo.Documents.Transform.HtmlToRtfTransform.Load(System.String)"]/*' />
		public override void Load(String file)
        {
            base.Load(file);
        }

		/// <include file='../Include/Doc/HtmlToRtfTransform.doc.xml' path='API/MemberDoc[@sig="M:Valrozo.Documents.Transform.HtmlToRtfTransform.Load(System.String,System.Text.Encoding)"]/*' />
		public virtual void Load(string file, Encoding encoding)
        {
			// The encoding is applied after loading, so Transform uses it instead of detecting
			// one.
			base.Load(file);
            _config.SetTextEncoding(encoding);
		}

		/// <include file='../Include/Doc/HtmlToRtfTransform.doc.xml' path='API/MemberDoc[@sig="M:Valrozo.Documents.Transform.HtmlToRtfTransform.Load(System.IO.Stream,System.Text.Encoding)"]/*' />
        public virtual void Load(Stream stream, Encoding encoding)
        {
            base.Load(stream);
            _config.SetTextEncoding(encoding);
        }

        /// <include file='../Include/Doc/HtmlToRtfTransform.doc.xml' path='API/MemberDoc[@sig="M:Valrozo.Documents.Transform.HtmlToRtfTransform.Transform(System.IO.Stream)"]/*' />
        public override void Transform(Stream destinationStream)
        {
            if (_inputStream == null)
                throw new InvalidOperationException();

            // Detection has to read the start of the stream, so it runs only on seekable input;
            // non-seekable input needs an encoding already set or the check below throws.
            if (_inputStream.CanSeek)
            {
                _inputStream.Seek(0, SeekOrigin.Begin);

                // Detection runs only when no encoding is configured, so an explicit encoding
                // always wins.
                if (_config.GetTextEncoding() == null)
                    _config.SetTextEncoding(GetEncodingFromStream());

                // Rewinds again because detection consumed up to 1024 bytes that the converter
                // still has to read.
                _inputStream.Seek(0, SeekOrigin.Begin);
			}

            if (InputEncoding == null)
                throw new ArgumentNullException("InputEncoding cannot be null.");

            ConverterConfig.Convert(_inputStream, destinationStream);
        }

        /// <include file='../Include/Doc/HtmlToRtfTransform.doc.xml' path='API/MemberDoc[@sig="P:Valrozo.Documents.Transform.HtmlToRtfTransform.InputEncoding"]/*' />
        public System.Text.Encoding InputEncoding
        {
            get
            {
                return _config.GetTextEncoding();
            }

            set
            {
                _config.SetTextEncoding(value);
            }
        }

        private System.Text.Encoding GetEncodingFromStream()
        {
            // Reads at most 1024 bytes from the current position. Every path returns an encoding,
            // with UTF-8 as the last resort, so this never returns null.
            BinaryReader br = new BinaryReader(_inputStream, Encoding.ASCII);
            byte[] buffer = new byte[1024];

            int bytesToRead = br.Read(buffer, 0, buffer.Length);
            System.Text.Encoding encoding = ConvertBytesToMarkupEncoding(buffer, 0, bytesToRead);

            if (encoding != null)
                return encoding;

            string s = Encoding.ASCII.GetString(buffer, 0, buffer.Length);
            encoding = GetEncodingFromCharSet(s);

            if (encoding != null)
                return encoding;

            return Encoding.UTF8;
        }

        private System.Text.Encoding GetEncodingFromCharSet(String rtfString)
        {
            // Matches only when the text starts with exactly this prefix, including the CRLF
            // breaks and attribute order; anything else returns null.
            string html = "<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=";
            if (rtfString.StartsWith(html))
            {
                string htmlTemp = rtfString.Substring(html.Length);
                int pos = htmlTemp.IndexOf(">");
                // Drops the character just before '>', the closing quote. Example: after the
                // prefix, utf-8"> gives pos 6 and Substring(0, 5) = utf-8.
                string charset = htmlTemp.Substring(0, pos - 1);
                if (!String.IsNullOrEmpty(charset))
                {
                    // An unknown charset name makes GetEncoding throw; that is caught and returned
                    // as null, so the caller falls back to UTF-8.
                    try
                    {
                        return Encoding.GetEncoding(charset);
                    }
                    catch
                    {
                        return null;
                    }
                }
            }
            return null;
        }

        private Encoding ConvertBytesToMarkupEncoding(byte[] s, int index, int length)
        {
            Encoding returnValue;
            // Each check needs more bytes: two for the UTF-16 marks, three for the UTF-8 mark,
            // four for the last pattern. Input shorter than a pending check returns null.
            if ((length - index) < 2)
            {
                return null;
            }
            // FE FF is the UTF-16 big-endian byte-order mark.
            if ((s[index] == 0xfe) && (s[index + 1] == 0xff))
            {
                return Encoding.BigEndianUnicode;
            }
            // FF FE is tested before the three-byte length check, so a two-byte read starting FF
            // FE still yields Encoding.Unicode.
            if ((s[index] == 0xff) && (s[index + 1] == 0xfe))
            {
                // UTF-16LE Unicode.
                returnValue = Encoding.Unicode;
            }
            else
            {
                if ((length - index) < 3)
                {
                    return null;
                }
                // EF BB BF is the UTF-8 byte-order mark.
                if (((s[index] == 239) && (s[index + 1] == 187)) && (s[index + 2] == 191))
                {
                    returnValue = Encoding.UTF8;
                }
                else
                {
                    if ((length - index) < 4)
                    {
                        return null;
                    }
                    // 00 00 FE FF also maps to Encoding.Unicode; any other start returns null.
                    if ((s[index] == 0) && (s[index + 1] == 0) && (s[index + 2] == 254) && (s[index + 3] == 255))
                    {
                        returnValue = Encoding.Unicode;
                    }
                    else
                    {
                        returnValue = null;
                    }
                }
            }
          
            return returnValue;            
        }
    }

    
}
