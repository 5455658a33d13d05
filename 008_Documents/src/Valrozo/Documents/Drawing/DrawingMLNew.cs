/*
 * Plain model classes for drawing fills, bullets, points and sizes. Their values are held as
 * nullable types, so an unset property can be told apart from zero. Only PatternFill takes part in
 * output here: its ToXmlElement builds a fresh PatternFillElement2 and hands itself, the element
 * and the write context to DrawingMapper.WritePatternFill.
 */
namespace Valrozo.Documents.Drawing {
    public class PatternFill : FillStyle {
        private ColorModel backgroundColor;
        private ColorModel foregroundColor;
        /// <summary>
        /// Null means no preset pattern has been chosen; the setter stores whatever it is given,
        /// null included, with no checking.
        /// </summary>
        private System.Nullable<PresetPatternType> preset;
        public ColorModel BackgroundColor {
            get {
                return this.backgroundColor;
            }
            set {
                this.backgroundColor = value;
            }
        }
        public ColorModel ForegroundColor {
            get {
                return this.foregroundColor;
            }
            set {
                this.foregroundColor = value;
            }
        }
        public System.Nullable<PresetPatternType> Preset {
            get {
                return this.preset;
            }
            set {
                this.preset = value;
            }
        }
        /// <summary>
        /// Each call makes a new element, so repeated calls return separate nodes. The content of
        /// the node is set by DrawingMapper.WritePatternFill, not here, and the context is passed
        /// through unchanged.
        /// </summary>
        internal override XmlNode ToXmlElement(WriteContext context) {
            PatternFillElement2 element = new PatternFillElement2();
            DrawingMapper.WritePatternFill(this, element, context);
            return element;
        }
        public PatternFill() {
        }
    }

    public class PictureBullet {
        private Blip blip;
        public Blip Blip {
            get {
                return this.blip;
            }
            set {
                this.blip = value;
            }
        }
        public PictureBullet() {
        }
    }
    public class Point2D {
        private System.Nullable<long> x;
        private System.Nullable<long> y;
        /// <summary>
        /// Unlike Size2D, a new point starts at the origin, X = 0 and Y = 0, rather than with both
        /// coordinates unset; assign null to clear one.
        /// </summary>
        public Point2D() {
            X = new System.Nullable<long>(0L);
            Y = new System.Nullable<long>(0L);
        }
        public System.Nullable<long> X {
            get {
                return this.x;
            }
            set {
                this.x = value;
            }
        }
        public System.Nullable<long> Y {
            get {
                return this.y;
            }
            set {
                this.y = value;
            }
        }
    }
    public class Size2D {
        private System.Nullable<long> cx;
        private System.Nullable<long> cy;
        /// <summary>
        /// Cx and Cy stay null until set, so a new size carries no extent at all rather than a zero
        /// one.
        /// </summary>
        public Size2D() {
        }
        public System.Nullable<long> Cx {
            get {
                return this.cx;
            }
            set {
                this.cx = value;
            }
        }
        public System.Nullable<long> Cy {
            get {
                return this.cy;
            }
            set {
                this.cy = value;
            }
        }
    }
}
