/*
 * Pairs a formula string with an internal cache held as an IndexedPoint.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class MultiLevelStringReference
    {
        public string Formula { get; set; }
        internal IndexedPoint MultiLevelStringCache { get; set; }
    }
}
