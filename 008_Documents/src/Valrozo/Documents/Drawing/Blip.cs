/*
 * Holds one picture reference as a compression setting, an embed string, a Picture object and a
 * link string, all plain settable properties.
 */
namespace Valrozo.Documents.Drawing
{
    public class Blip
    {
        private BlipCompressionType? compressionState;
        /// <summary>
        /// Embed, EmbedPicture and Link are independent fields: setting one never updates or clears
        /// another, so any agreement between them is up to the code that sets them.
        /// </summary>
        private string embed;
        private Picture embedPicture;
        private string link;

        public BlipCompressionType? CompressionState
        {
            get
            {
                return this.compressionState;
            }
            set
            {
                this.compressionState = value;
            }
        }

        public string Embed
        {
            get
            {
                return this.embed;
            }
            set
            {
                this.embed = value;
            }
        }

        public Picture EmbedPicture
        {
            get
            {
                return this.embedPicture;
            }
            set
            {
                this.embedPicture = value;
            }
        }

        public string Link
        {
            get
            {
                return this.link;
            }
            set
            {
                this.link = value;
            }
        }
    }
}
