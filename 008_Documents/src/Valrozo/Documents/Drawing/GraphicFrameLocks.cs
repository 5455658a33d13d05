/*
 * Holds six nullable lock flags for a graphic frame, covering aspect change, drill-down, grouping,
 * move, resize and selection. Each flag has three states: true, false, or null when no value was
 * given. The properties store the flags without checks. No flag interacts with another, so setting
 * one never changes the rest.
 */
using System;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class GraphicFrameLocks
    {
        /// <summary>
        /// Fields a through f back NoChangeAspect, NoDrilldown, NoGrouping, NoMove, NoResize and
        /// NoSelection, in that order.
        /// </summary>
        private Boolean? a;

        private Boolean? b;

        private Boolean? c;

        private Boolean? d;

        private Boolean? e;

        private Boolean? f;

        public Boolean? NoChangeAspect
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

        public Boolean? NoDrilldown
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

        public Boolean? NoGrouping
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

        public Boolean? NoMove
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

        public Boolean? NoResize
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

        public Boolean? NoSelection
        {
            get
            {
                return this.f;
            }
            set
            {
                this.f = value;
            }
        }

        /// <summary>
        /// A fresh instance has all six flags null rather than false.
        /// </summary>
        public GraphicFrameLocks()
        {
        }
    }
}
