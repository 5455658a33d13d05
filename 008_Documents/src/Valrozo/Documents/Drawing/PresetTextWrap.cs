/*
 * Stores which text shape preset applies to text wrapping; Preset is null until assigned.
 */
namespace Valrozo.Documents.Drawing {
    public class PresetTextWrap {
        private System.Nullable<TextShapeType> preset;
        public System.Nullable<TextShapeType> Preset {
            get {
                return this.preset;
            }
            set {
                this.preset = value;
            }
        }
        public PresetTextWrap() {
        }
    }
}
