/*
 * Describes a bevel by an optional height, width and preset type, each nullable so that an unset
 * value stays null.
 */
namespace Valrozo.Documents.Drawing
{
    public class Bevel
    {
        /// <summary>
        /// Height and Width are plain long values with no range check, so negative numbers are
        /// stored as well.
        /// </summary>
        private long? height;
        private BevelPresetType? preset;
        private long? width;

        public long? Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }

        public BevelPresetType? Preset
        {
            get
            {
                return this.preset;
            }
            set
            {
                this.preset = value;
            }
        }

        public long? Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }
    }
}
