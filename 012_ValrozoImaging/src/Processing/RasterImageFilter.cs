using System;

namespace Valrozo.Imaging.Processing
{
    public abstract class RasterImageFilter : IRasterImageFilter, IDisposable
    {
        /// <summary>
        /// Applies the filter to image.
        /// </summary>
        /// <param name="destination">Image to be transform.</param>
        /// <param name="source">Original image.</param>
        /// <returns>Transformed destination image.</returns>
        public virtual RasterImage Apply( RasterImage destination , RasterImage source )
        {
            // By default the source is ignored and the destination comes back unchanged, so
            // derived filters must override this to have any effect.
            return destination;
        }
        /// <summary>
        /// Retrieves a filter name for UI.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return string.Empty;
            }
        }

        // IDisposable
        protected void Dispose( bool disposing )
        {
        }
        public void Dispose( )
        {
            Dispose( true );
            // Cleanup has already run, so the finalizer can be skipped.
            GC.SuppressFinalize( this );
        }
        ~RasterImageFilter( )
        {
            // False marks finalizer cleanup.
            Dispose( false );
        }
        protected RasterImageFilter( )
        {
        }
    }
}
