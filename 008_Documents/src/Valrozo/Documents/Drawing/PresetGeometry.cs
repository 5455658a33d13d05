/*
 * Names a preset shape through the nullable Preset and keeps its adjust values as a
 * ShapeGuideList. AdjustValueList starts null, so code reading it must check before iterating or
 * adding.
 */
namespace Valrozo.Documents.Drawing {
    public class PresetGeometry {
        private ShapeGuideList adjustValueList;
        private System.Nullable<ShapeType> preset;
        public ShapeGuideList AdjustValueList {
            get {
                return this.adjustValueList;
            }
            set {
                this.adjustValueList = value;
            }
        }
        public System.Nullable<ShapeType> Preset {
            get {
                return this.preset;
            }
            set {
                this.preset = value;
            }
        }
        public PresetGeometry() {
        }
    }
}
