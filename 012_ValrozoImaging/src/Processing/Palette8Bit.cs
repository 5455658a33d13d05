/*
 * Holds a 256-entry color lookup table as three parallel byte arrays, one per channel, all zeroed
 * at construction. The arrays are exposed directly, so callers fill or read entries by index.
 */
namespace Valrozo.Imaging.Processing
{
    public class Palette8Bit
    {
        #region Constants

        private const int DefaultCountOfIndexes = 256;

        #endregion

        #region Fields

        private readonly byte[] _blue;

        private readonly byte[] _green;

        private readonly byte[] _red;

        #endregion

        #region Properties

        public byte[] Blue => _blue;

        public byte[] Green => _green;

        /// <summary>
        /// This is fixed at 256, whatever the arrays hold.
        /// </summary>
        public int Length => DefaultCountOfIndexes;

        public byte[] Red => _red;

        #endregion

        #region Constructors

        public Palette8Bit()
        {
            _blue = new byte[DefaultCountOfIndexes];
            _green = new byte[DefaultCountOfIndexes];
            _red = new byte[DefaultCountOfIndexes];
        }

        #endregion
    }
}
