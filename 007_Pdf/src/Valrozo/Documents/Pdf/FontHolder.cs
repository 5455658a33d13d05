using System;
using System.Drawing;

#pragma warning disable 1591

namespace Valrozo.Documents.Pdf
{
    /// <summary>
    /// Represents internal information on a font.
    /// </summary>
    internal class FontHolder : IDisposable
    {
        #region Private Fields

        private Font   font;
        private dw metrics;
        #endregion

        #region Public Methods

        /// <summary>
        /// Creates an instance of the <see cref="FontHolder"/> class.
        /// </summary>
        /// <param name="font">The specified native font.</param>
        /// <param name="metrics">The specified font metrics.</param>
        public FontHolder(Font font, dw metrics)
        {
            // Only the font is checked; metrics is stored unchecked.
            if (font == null) throw new ArgumentNullException("font");

            this.font = font;
            this.metrics = metrics;
        }

        public void Dispose()
        {
            // Clearing the field makes repeated Dispose calls do nothing; afterwards GetFont
            // returns null.
            if (this.font != null)
            {
                this.font.Dispose();
                this.font = null;
            }
        }

        public float GetOffset()
        {
            // Negated tenth of c, so c = 25 gives -2.5 and a negative c gives a positive offset.
            return -(this.metrics.c / 10.0f);
        }

        public Font GetFont()
        {
            return this.font;
        }

        public dw GetMetrics()
        {
            return this.metrics;
        }

        #endregion
    }
}
