namespace Valrozo.Documents.Drawing.Charts
{
    public class Scaling
    {
        public Scaling()
        {
            // MinMax is the default orientation; the other properties stay null.
            this.Orientation = OrientationType.MinMax;
        }

        #region 속성
        /// <summary>
        /// Gets or sets the logarithmic base to use when the scaling type is logarithmic.
        /// If the logarithmic scale is not in use, this value is null.
        /// The value of this property must be greater than 2.
        /// </summary>
        public double? LogBase { get; set; }

        /// <summary>
        /// Gets or sets the value,
        /// which determines whether the category or value axis is reversed.
        /// </summary>
        public OrientationType? Orientation { get; set; }

        /// <summary>
        /// Gets or sets the maximum number the axis is expanded to so that the chart labels fit.
        /// </summary>
        public double? MaxAxisValue { get; set; }

        /// <summary>
        /// Gets or sets the minimum number for the axis that is expanded to so that the chart labels fit.
        /// </summary>
        public double? MinAxisValue { get; set; } 
        #endregion
    }
}
