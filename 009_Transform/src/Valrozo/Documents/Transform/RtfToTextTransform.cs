using System;
using System.IO;

namespace Valrozo.Documents.Transform
{
    /// <summary>
    /// Extracts text content from an RTF document.
    /// </summary>
    /// <example>
    /// <code language="C#">
    /// using System;
    /// using Valrozo.Documents.Transform;
    /// class Program
    /// {
    ///     static void Main(string[] args)
    ///     {
    ///         RtfToTextTransform transform = new RtfToTextTransform("Example.Rtf");
    ///         transform.Transform("Example.txt");       
    ///     }
    /// }
    /// </code>
    /// <code language="VB.NET">
    /// Imports Valrozo.Documents.Transform
    /// Module Module1
    ///     Sub Main()
    ///         Dim transform As New RtfToTextTransform("Example.Rtf")
    ///         transform.Transform("Example.txt")
    ///     End Sub
    /// End Module
    /// </code>
    /// </example>
    public class RtfToTextTransform : DocumentTransform
    {
        /// <summary>
        /// This holds the subscribers. Unlike the HTML transform, pictures here are never saved
        /// automatically.
        /// </summary>
        private RtfPictureDataEventHandler __pictureDataProcessedEvent;

        /// <summary>
        /// Occurs when processing picture data in RTF document.
        /// </summary>
        public event RtfPictureDataEventHandler PictureDataProcessed
        {
            // A lock-free subscribe: the compare-and-swap loop retries until no other thread
            // changed the delegate in between.
            add
            {
                RtfPictureDataEventHandler handler2;
                RtfPictureDataEventHandler pictureDataProcessedEvent = this.__pictureDataProcessedEvent;
                do
                {
                    handler2 = pictureDataProcessedEvent;
                    RtfPictureDataEventHandler handler3 = (RtfPictureDataEventHandler)System.Delegate.Combine(handler2, value);
                    pictureDataProcessedEvent = System.Threading.Interlocked.CompareExchange<RtfPictureDataEventHandler>(ref this.__pictureDataProcessedEvent, handler3, handler2);
                }
                while (pictureDataProcessedEvent != handler2);
            }
            // The compare-and-swap retry mirrors add, so concurrent removals are not lost.
            remove
            {
                RtfPictureDataEventHandler handler2;
                RtfPictureDataEventHandler pictureDataProcessedEvent = this.__pictureDataProcessedEvent;
                do
                {
                    handler2 = pictureDataProcessedEvent;
                    RtfPictureDataEventHandler handler3 = (RtfPictureDataEventHandler)System.Delegate.Remove(handler2, value);
                    pictureDataProcessedEvent = System.Threading.Interlocked.CompareExchange<RtfPictureDataEventHandler>(ref this.__pictureDataProcessedEvent, handler3, handler2);
                }
                while (pictureDataProcessedEvent != handler2);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RtfToTextTransform" /> class.
        /// </summary>
        public RtfToTextTransform()
            : base()
        {
            RtfToTextConverter transform = new RtfToTextConverter();
            // The converter raises picture events through this instance, so user handlers receive
            // this transform as sender rather than the converter.
            transform.__AddPictureDataProcessedListener(new RtfPictureDataEventHandler(this.OnPictureDataProcessed));
            this.__rtf = transform;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RtfToTextTransform" /> class.
        /// </summary>
        /// <param name="filename">The file name.</param>
        public RtfToTextTransform(string filename)
            : this()
        {
            Load(filename);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RtfToTextTransform" /> class.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public RtfToTextTransform(Stream stream)
            : this()
        {
            Load(stream);
        }

        /// <summary>
        /// Extracts text from an RTF document and writes to the destination stream.
        /// </summary>
        /// <param name="destinationStream">The destination stream.</param>
        public override void Transform(Stream destinationStream)
        {
            if (__Stream != null)
            {
                // Rewinding lets Transform be called more than once on the same loaded stream. A
                // stream that cannot seek is read from its current position.
                if (__Stream.CanSeek)
                    __Stream.Seek(0, SeekOrigin.Begin);
                base.__rtf.__WriteStream(__Stream, destinationStream);
            }
            else
                throw new InvalidOperationException();
        }

        private void OnPictureDataProcessed(object sender, RtfPictureDataEvent e)
        {
            // With no subscribers the picture is skipped. Nothing is written for it.
            if (this.__pictureDataProcessedEvent != null)
            {
                this.__pictureDataProcessedEvent(this, e);
            }
        }
    }
}
