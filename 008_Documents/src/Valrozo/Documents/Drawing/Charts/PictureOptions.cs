namespace Valrozo.Documents.Drawing.Charts
{
    /// <summary>
    /// All options are nullable, so an unset option can be told apart from an explicit false or
    /// zero.
    /// </summary>
    public class PictureOptions
    {
        /// <summary>
        /// Indicates that the picture format is applied to the front of the data series.
        /// </summary>
        public bool? ApplyToFront { get; set; }

        /// <summary>
        /// Indicates that the picture format is applied to the sides of a column, bar, or shape in certain charts.
        /// </summary>
        public bool? ApplyToSides { get; set; }

        /// <summary>
        /// Indicates that the picture format is applied to the end of a column, bar, or shape in certain charts.
        /// </summary>
        public bool? ApplyToEnd { get; set; }

        /// <summary>
        /// Picture format settings for the data point.
        /// </summary>
        public PictureFormatType? PictureFormat { get; set; }

        /// <summary>
        /// Units per stack per picture.
        /// </summary>
        public double? PictureStackUnit { get; set; }
    }
}
