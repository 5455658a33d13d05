/*
 * Describes a colour chosen from a fixed preset list. Val holds the choice and is null when none
 * is set, and ToXmlElement creates a new PresetColorSource for DrawingMapper.WritePresetColor to
 * fill.
 */
namespace Valrozo.Documents.Drawing {
    public class PresetColor : ColorModel {
        private System.Nullable<PresetColorType> val;
        public System.Nullable<PresetColorType> Val {
            get {
                return this.val;
            }
            set {
                this.val = value;
            }
        }
        internal override XmlNode ToXmlElement() {
            PresetColorSource element = new PresetColorSource();
            DrawingMapper.WritePresetColor(this, element);
            return element;
        }
        public PresetColor() {
        }
    }
}
