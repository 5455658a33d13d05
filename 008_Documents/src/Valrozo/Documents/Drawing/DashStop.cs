using System;
using Valrozo.Documents.Xml;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Represents the dash-stop properties.
    /// </summary>
    public class DashStop
    {
        /// <summary>
        /// Both lengths are in thousandths of a percent, so 100000 stands for 100 percent.
        /// </summary>
        private Nullable<Int32> _dashLength;
        private Nullable<Int32> _spaceLength;

        /// <summary>
        /// Gets and sets distance between start and end of array pattern in 1000ths of a percent.
        /// </summary>
        public Nullable<Int32> DashLength
        {
            get { return _dashLength; }
            set { this._dashLength = value; }
        }

        /// <summary>
        /// Gets and sets distance between start of array and end of array in 1000ths of percent.
        /// </summary>
        public Nullable<Int32> SpaceLength
        {
            get { return _spaceLength; }
            set { this._spaceLength = value; }
        }
    }
}
