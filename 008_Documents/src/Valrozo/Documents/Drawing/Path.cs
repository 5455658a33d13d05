/*
 * Holds the settings of one path: width and height as nullable Int64, a fill mode, and stroke and
 * extrusion flags. PathList collects these objects in order.
 */
using System;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class Path
    {
        /// <summary>
        /// Each Boolean? flag has three states, and null means no value was given, which is
        /// different from false.
        /// </summary>
        private Boolean? a;

        private PathFillModeType? b;

        private Int64? c;

        private Boolean? d;

        private Int64? e;

        public Boolean? ExtrusionOk
        {
            get
            {
                return this.a;
            }
            set
            {
                this.a = value;
            }
        }

        public PathFillModeType? Fill
        {
            get
            {
                return this.b;
            }
            set
            {
                this.b = value;
            }
        }

        /// <summary>
        /// Height and Width are stored as given. No check ties them together or rejects zero or
        /// negative sizes.
        /// </summary>
        public Int64? Height
        {
            get
            {
                return this.c;
            }
            set
            {
                this.c = value;
            }
        }

        public Boolean? Stroke
        {
            get
            {
                return this.d;
            }
            set
            {
                this.d = value;
            }
        }

        public Int64? Width
        {
            get
            {
                return this.e;
            }
            set
            {
                this.e = value;
            }
        }

        public Path()
        {
        }
    }
}
