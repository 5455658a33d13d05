/*
 * Holds a preset shadow: which preset, its colour, and its offset given as a direction and a
 * distance. All four values start null, and the class does no checking or conversion; it only
 * stores what is assigned.
 */
namespace Valrozo.Documents.Drawing {
    public class PresetShadow {
        private System.Nullable<int> direction;
        private System.Nullable<long> distance;
        private System.Nullable<PresetShadowType> preset;
        private ColorModel colorModel;
        public System.Nullable<int> Direction {
            get {
                return this.direction;
            }
            set {
                this.direction = value;
            }
        }
        /// <summary>
        /// Distance is a long while Direction is an int; the class keeps the two types apart and
        /// converts neither.
        /// </summary>
        public System.Nullable<long> Distance {
            get {
                return this.distance;
            }
            set {
                this.distance = value;
            }
        }
        public System.Nullable<PresetShadowType> Preset {
            get {
                return this.preset;
            }
            set {
                this.preset = value;
            }
        }
        public ColorModel ColorModel {
            get {
                return this.colorModel;
            }
            set {
                this.colorModel = value;
            }
        }
        public PresetShadow() {
        }
    }
}
