using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace Valrozo.Documents.Transform
{
    /// <summary>
    /// Represents picture data extracted from RTF documents during the transformation to another format.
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
    /// <seealso cref="SavePicture(string, System.Drawing.Imaging.ImageFormat)"/>
    /// <seealso cref="PictureHeight"/>
    /// <seealso cref="PictureWidth"/>
    /// <seealso cref="PictureScaleX"/>
    /// <seealso cref="PictureScaleY"/>
    /// <seealso cref="OutputPicture"/>
    /// <seealso cref="OutputPictureDirectoryLocation"/>
    /// <seealso cref="OutputPicureFormat"/>
    /// <seealso cref="Url"/>
    /// <seealso cref="Data"/>
    public class RtfPictureDataEvent : EventArgs
    {
        /// <summary>
        /// Defaults to PNG, so a handler that only sets OutputPicture still gets a valid format.
        /// </summary>
        private ImageFormat __format = ImageFormat.Png;
        private int __height;
        private int __width;
        private int __scalex;
        private int __scaley;
        private string __url;
        private bool __outputpicture;
        private string __pictureFolderLocation;
        private byte[] __data;

        /// <summary>
        /// Initializes a new instance of the <see cref="RtfPictureDataEvent" /> class.
        /// </summary>
        /// <param name="data">The image data.</param>
        /// <param name="height">The image height.</param>
        /// <param name="width">The image width.</param>
        public RtfPictureDataEvent(byte[] data, int height, int width)
        {
            this.Data = data;
            this.__height = height;
            this.__width = width;
        }

        /// <summary>
        /// Gets the image data.
        /// </summary>
        /// <value>The image data.</value>
        public byte[] Data
        {
            get { return __data; }
            private set { __data = value; }
        }

        /// <summary>
        /// Gets or sets the image height.
        /// </summary>
        /// <value>The image height.</value>
        public int PictureHeight
        {
            get
            {
                return this.__height;
            }
            set
            {
                // Negative sizes are rejected. Zero is accepted.
                if (value < 0)
                    throw new ArgumentOutOfRangeException();
                this.__height = value;
            }
        }
        /// <summary>
        /// Gets or sets the image width.
        /// </summary>
        /// <value>The image width.</value>
        public int PictureWidth
        {
            get
            {
                return this.__width;
            }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException();
                this.__width = value;
            }
        }
        /// <summary>
        /// Gets or sets the picture width scaling factor.
        /// </summary>
        /// <value>The picture width scaling factor.</value>
        public int PictureScaleX
        {
            get
            {
                return this.__scalex;
            }
            set
            {
                // The scale factors follow the same rule as the sizes: zero is allowed and
                // negative values throw.
                if (value < 0)
                    throw new ArgumentOutOfRangeException();
                this.__scalex = value;
            }
        }
        /// <summary>
        /// Gets or sets the picture height scaling factor.
        /// </summary>
        /// <value>The picture height scaling factor.</value>
        public int PictureScaleY
        {
            get
            {
                return this.__scaley;
            }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException();
                this.__scaley = value;
            }
        }
        /// <summary>
        /// Gets or sets the picture link if <see cref="OutputPicture" /> is true.
        /// </summary>
        /// <value>The picture link.</value>
        public string Url
        {
            get { return this.__url; }
            set
            {
                this.__url = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to ouput picture.
        /// </summary>
        /// <value><c>true</c> if  outputing picture; otherwise, <c>false</c>.</value>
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

        /// <summary>
        /// Gets or sets the picture ouput directory location.
        /// </summary>
        /// <value>The picture ouput directory location.</value>
        public string OutputPictureDirectoryLocation
        {
            get
            {
                return this.__pictureFolderLocation;
            }
            set
            {
                this.__pictureFolderLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets the output picture format.<see cref="ImageFormat" />
        /// </summary>
        /// <value>The picture format.</value>
        public ImageFormat OutputPicureFormat
        {
            get
            {
                return this.__format;
            }
            set
            {
                // A null format is refused because SavePicture and the file extension lookup both
                // depend on it.
                if (value == null)
                    throw new ArgumentNullException();
                this.__format = value;
            }
        }

        internal void SetData(byte[] __data)
        {
            this.Data = __data;
        }
        /// <summary>
        /// Saves the picture to the specified file in the specified format.
        /// </summary>
        /// <param name="fileName">The file name for the picture.</param>
        /// <param name="format">The image format</param>
        public void SavePicture(string fileName, ImageFormat format)
        {
            // An empty name is reported as ArgumentNullException, the same as null.
            if(string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException("fileName");
            if (format == null)
                throw new ArgumentNullException("format");
            // The picture bytes are read as a metafile (WMF, EMF), else as a bitmap (PNG, JPEG,
            // BMP, GIF), and re-encoded into the requested format. A metafile is drawn onto a
            // bitmap of its size first, since libgdiplus cannot encode a metafile itself. Data that
            // is neither throws before the output file is created; File.Create overwrites any
            // existing file of that name.
            using (Image picture = LoadPicture(this.Data))
            {
                if (picture is Metafile)
                {
                    using (Bitmap bitmap = new Bitmap(Math.Max(1, picture.Width), Math.Max(1, picture.Height)))
                    {
                        using (Graphics graphics = Graphics.FromImage(bitmap))
                        {
                            graphics.Clear(System.Drawing.Color.White);
                            graphics.DrawImage(picture, 0, 0, bitmap.Width, bitmap.Height);
                        }
                        using (FileStream stream = File.Create(fileName))
                        {
                            bitmap.Save(stream, format);
                        }
                    }
                }
                else
                {
                    using (FileStream stream = File.Create(fileName))
                    {
                        picture.Save(stream, format);
                    }
                }
            }
        }

        private static Image LoadPicture(byte[] data)
        {
            try
            {
                return new Metafile(new MemoryStream(data));
            }
            catch (Exception e) when (e is ArgumentException || e is OutOfMemoryException || e is System.Runtime.InteropServices.ExternalException)
            {
                return Image.FromStream(new MemoryStream(data));
            }
        }

    }

}
