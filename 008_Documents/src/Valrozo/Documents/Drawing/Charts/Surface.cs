/*
 * Formatting for a chart surface. The constructor sets Thickness to 0, which callers can change or
 * set to null.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class Surface
    {
        public Surface()
        {
            Thickness = 0;
        }

        /// <summary>
        /// Being a byte, the value is limited to 0 through 255.
        /// </summary>
        public byte? Thickness { get; set; }

        public ShapeProperties ShapeProperties { get; set; }

        public PictureOptions PictureOptions { get; set; }
    }
}
