using System;
using System.IO;
using System.Drawing.Imaging;
using System.Text;

namespace Valrozo.Documents.Transform
{
    /// <summary>
    /// Converts RTF documents into HTML documents.
    /// </summary>
    /// <example>
    /// <code language="C#">
    /// using System;
    /// using Valrozo.Documents.Transform;
    /// class Program
    /// {
    ///     static void Main(string[] args)
    ///     {
    ///         RtfToHtmlTransform transform = new RtfToHtmlTransform("Example.Rtf");
    ///         transform.Transform("Example.htm");       
    ///     }
    /// }
    /// </code>
    /// <code language="VB.NET">
    /// Imports Valrozo.Documents.Transform
    /// Module Module1
    ///     Sub Main()
    ///         Dim transform As New RtfToHtmlTransform("Example.Rtf")
    ///         transform.Transform("Example.htm")
    ///     End Sub
    /// End Module
    /// </code>
    /// </example>
    public class RtfToHtmlTransform : DocumentTransform
    {
        private RtfPictureDataEventHandler __pictureDataProcessedEvent;

        /// <summary>
        /// Occurs when processing picture data in RTF document.
        /// </summary>
        /// <example>
        /// <code language="C#">
        /// using System;
        /// using Valrozo.Documents.Transform;
        /// using System.Drawing.Imaging;
        /// class Program
        /// {
        ///    static void Main(string[] args)
        ///    {
        ///        RtfToHtmlTransform transform = new RtfToHtmlTransform("Sample.rtf");
        ///        transform.PictureDataProcessed += new RtfPictureDataEventHandler(transform_PictureDataProcessed);
        ///        transform.OutputHtmlFragment = false;
        ///        transform.OutputEncoding = System.Text.Encoding.GetEncoding("gbk");
        ///        transform.Transform("SampleChinese.html");       
        ///    }
        ///
        ///    static void transform_PictureDataProcessed(object sender, RtfPictureDataEvent e)
        ///    {
        ///        if (!e.OutputPicture)
        ///        {
        ///            e.OutputPicture = true;
        ///            e.OutputPicureFormat = ImageFormat.Gif;
        ///            e.OutputPictureDirectoryLocation = "d:\\temp\\";
        ///        }
        ///
        ///    }  
        /// }
        /// </code>
        /// <code language="VB.NET">
        /// Imports Valrozo.Documents.Transform
        /// Imports System.Drawing.Imaging
        /// Module Module1
        ///     Sub Main()
        ///         Dim transform As New RtfToHtmlTransform("Sample.rtf")
        ///        transform.PictureDataProcessed += new RtfPictureDataEventHandler(AddressOf transform_PictureDataProcessed)
        ///        transform.OutputHtmlFragment = False
        ///        transform.OutputEncoding = System.Text.Encoding.GetEncoding("gbk")
        ///        transform.Transform("SampleChinese.html")
        ///     End Sub
        ///     Sub transform_PictureDataProcessed(ByVal sender As Object, ByVal e As RtfPictureDataEvent)
        ///         If Not e.OutputPicture Then
        ///             e.OutputPicture = True
        ///             e.OutputPicureFormat = ImageFormat.Gif
        ///             e.OutputPictureDirectoryLocation = "d:\temp\"
        ///         End If
        ///     End Sub
        /// End Module
        /// </code>
        /// </example>

        public event RtfPictureDataEventHandler PictureDataProcessed
        {
            // This is a lock-free subscribe. If another thread swapped the delegate between the
            // read and the CompareExchange, the loop retries with the newer value, so concurrent
            // subscriptions are not lost.
            add
            {
                RtfPictureDataEventHandler handler2;
                RtfPictureDataEventHandler pictureDataProcessedEvent = this.__pictureDataProcessedEvent;
                do
                {
                    handler2 = pictureDataProcessedEvent;
                    RtfPictureDataEventHandler handler3 = (RtfPictureDataEventHandler)Delegate.Combine(handler2, value);
                    pictureDataProcessedEvent = System.Threading.Interlocked.CompareExchange<RtfPictureDataEventHandler>(ref this.__pictureDataProcessedEvent, handler3, handler2);
                }
                while (pictureDataProcessedEvent != handler2);
            }
            // This uses the same compare-and-swap retry as add. Removing a handler that was never
            // added leaves the list unchanged.
            remove
            {
                RtfPictureDataEventHandler handler2;
                RtfPictureDataEventHandler pictureDataProcessedEvent = this.__pictureDataProcessedEvent;
                do
                {
                    handler2 = pictureDataProcessedEvent;
                    RtfPictureDataEventHandler handler3 = (RtfPictureDataEventHandler)Delegate.Remove(handler2, value);
                    pictureDataProcessedEvent = System.Threading.Interlocked.CompareExchange<RtfPictureDataEventHandler>(ref this.__pictureDataProcessedEvent, handler3, handler2);
                }
                while (pictureDataProcessedEvent != handler2);
            }
        }
        /// <summary>
        /// A GUID gives each saved picture a unique file name, so repeated pictures in one document
        /// never overwrite each other.
        /// </summary>
        private static string __GetNewName()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Maps a format to a file extension. Any format not listed, for example MemoryBmp, falls
        /// back to "png".
        /// </summary>
        private static  string __GetExtension(ImageFormat format)
        {
            if (format == ImageFormat.Exif)
                return "exif";
            else if (format == ImageFormat.Emf)
                return "emf";
            else if (format == ImageFormat.Bmp)
                return "bmp";
            else if (format == ImageFormat.Gif)
                return "gif";
            else if (format == ImageFormat.Tiff)
                return "tif";
            else if (format == ImageFormat.Wmf)
                return "wmf";
            else if (format == ImageFormat.Jpeg)
                return "jpg";
            else if (format == ImageFormat.Icon)
                return "ico";
            else if (format == ImageFormat.Png)
                return "png";
            return "png";
        }

        private ImageFormat __format = ImageFormat.Png;
        /// <summary>
        /// Initializes a new instance of the <see cref="RtfToHtmlTransform" /> class.
        /// </summary>
        public RtfToHtmlTransform()
            : base()
        {
            RtfToHtmlConverter tranform = new RtfToHtmlConverter();
            // The writer reports every picture through this method, which applies the transform's
            // picture settings before user handlers see the event.
            tranform.AddPictureData(new RtfPictureDataEventHandler(this.OnPictureDataProcessed));
            this.__rtf = tranform;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RtfToHtmlTransform" /> class.
        /// </summary>
        /// <param name="filename">The file name.</param>
        public RtfToHtmlTransform(string filename)
            : this()
        {
            Load(filename);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RtfToHtmlTransform" /> class.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public RtfToHtmlTransform(Stream stream)
            : this()
        {
            Load(stream);

        }
        /// <summary>
        /// Converts the RTF document to an HTML document and writes the output to the destination stream.
        /// </summary>
        /// <param name="destinationStream">The destination stream.</param>
        public override void Transform(Stream destinationStream)
        {
            if (__Stream != null)
            {
                if (__Stream.CanSeek)
                    __Stream.Seek(0, SeekOrigin.Begin);
                base.__rtf.__WriteStream(__Stream, destinationStream);
            }
            else
                throw new System.InvalidOperationException();
        }
        /// <summary>
        /// Converts the RTF document to an HTML document and writes the output to the destination stream. Returns the output <see cref="Encoding" />.
        /// </summary>
        /// <param name="destinationStream">The destination stream.</param>
        /// <param name="outputEncoding">The output encoding.<see cref="Encoding" /></param>
        public void Transform(Stream destinationStream,out Encoding outputEncoding)
        {
            if (__Stream != null)
            {
                if (__Stream.CanSeek)
                    __Stream.Seek(0, SeekOrigin.Begin);
                base.__rtf.__WriteStream(__Stream, destinationStream);
                // This is read after writing, so it reports the encoding the writer actually used.
                outputEncoding = ((RtfToHtmlConverter)this.__rtf).GetTextEncoding();
            }
            else
                throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Loads content from specified RTF document.
        /// </summary>
        /// <param name="content">The <see cref="String"/>  content.</param>
        public void LoadContent(string content)
        {
            if(string.IsNullOrEmpty(content))
                throw new ArgumentNullException("content");
            // Content is wrapped in a stream so the normal Load path and Transform rewind logic
            // apply.
            Load(new EncodedStringStream(content, Encoding.ASCII));
        }

        /// <summary>
        /// Gets or sets a value whether to generate an HTML fragment.
        /// </summary>
        /// <value><c>true</c> if output HTML fragment; otherwise, <c>false</c>.</value>
        public bool OutputHtmlFragment
        {
            get
            {
                // This property is backed by the writer's embed-pictures option.
                return ((RtfToHtmlConverter)this.__rtf).GetEmbedPictures();
            }
            set { ((RtfToHtmlConverter)this.__rtf).SetEmbedPictures(value); }
        }

        /// <summary>
        /// Gets or sets the output <see cref="Encoding" />.
        /// </summary>
        /// <value>The output encoding.</value>
        public Encoding OutputEncoding
        {
            get
            {
                return ((RtfToHtmlConverter)this.__rtf).GetTextEncoding();
            }
            set { ((RtfToHtmlConverter)this.__rtf).SetTextEncoding(value); }
        }

        private bool __outputpicture;
        /// <summary>
        /// Gets or sets a value specified whether pictures in RTF documents would be ouputted as image files.
        /// </summary>
        /// <value><c>true</c> if to ouput picture; otherwise, <c>false</c>.</value>
        public bool OutputPicture
        {
            get
            {
                return this.__outputpicture;
            }
            set
            {
                this.__outputpicture = value;

            }
        }

        private string __pictureFolderLocation;
        /// <summary>
        /// Gets or sets the picture output file folder location.
        /// </summary>
        /// <value>The picture output file folder location.</value>
        public string OutputPictureDirectoryLocation
        {
            get
            {
                return this.__pictureFolderLocation;
            }
            set
            {
                // Null or empty input is ignored and the previous value is kept. A trailing
                // backslash is added, so "d:\temp" becomes "d:\temp\" and can be prefixed directly
                // to a file name.
                if (!string.IsNullOrEmpty(value))
                {
                    if (value.EndsWith("\\"))
                        this.__pictureFolderLocation = value;
                    else
                        this.__pictureFolderLocation = value + "\\";
                }
            }
        }
        /// <summary>
        /// Gets or sets the output picture format.<see cref="System.Drawing.Imaging.ImageFormat" />
        /// </summary>
        /// <value>The output picture format.</value>
        public ImageFormat OutputPicureFormat
        {
            get
            {
                return __format;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                this.__format = value;
            }
        }
        private void OnPictureDataProcessed(object sender, RtfPictureDataEvent e)
        {
            // The transform-level settings are copied onto the event first, so subscribers start
            // from these values and may override them per picture.
            e.OutputPicture = OutputPicture;
            e.OutputPicureFormat =  OutputPicureFormat;
            e.OutputPictureDirectoryLocation = OutputPictureDirectoryLocation;
            // When any subscriber exists, saving the file and setting Url are left entirely to it.
            // The automatic save below runs only without subscribers.
            if (this.__pictureDataProcessedEvent != null)
            {
                this.__pictureDataProcessedEvent(this, e);
            }
            else if (e.OutputPicture)
            {
                string url;
                if (string.IsNullOrEmpty(e.OutputPictureDirectoryLocation))
                    url = RtfToHtmlTransform.__GetNewName() + "." + RtfToHtmlTransform.__GetExtension(OutputPicureFormat);
                else
                    url = e.OutputPictureDirectoryLocation + RtfToHtmlTransform.__GetNewName() + "." + RtfToHtmlTransform.__GetExtension(OutputPicureFormat);
                e.SavePicture(url, e.OutputPicureFormat);
                // Url is set only after a successful save. If saving throws, the event carries no
                // link.
                e.Url = url;
            }
                
           
        }
        

    }
}
