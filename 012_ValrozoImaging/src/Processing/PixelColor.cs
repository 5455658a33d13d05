namespace Valrozo.Imaging.Processing
{
    /// <summary>
    /// One packed ARGB pixel as <see cref="RasterImage.GetPixel(int)"/> returns it: red in bits 16-23,
    /// green in bits 8-15 and blue in bits 0-7.
    /// </summary>
    public class PixelColor
    {
        private int _argb;

        public PixelColor(int argb)
        {
            _argb = argb;
        }

        /// <summary>
        /// The packed ARGB value currently held.
        /// </summary>
        protected int Argb
        {
            get { return _argb; }
        }

        /// <summary>
        /// Replaces the held value, so one instance can be reused for every pixel of an image.
        /// </summary>
        public void Load(int argb)
        {
            _argb = argb;
        }

        public byte GetRed()
        {
            return (byte)(_argb >> 16);
        }

        public byte GetGreen()
        {
            return (byte)(_argb >> 8);
        }

        public byte GetBlue()
        {
            return (byte)_argb;
        }
    }
}
