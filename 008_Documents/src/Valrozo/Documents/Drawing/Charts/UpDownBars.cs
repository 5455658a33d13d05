/*
 * Holds the up and down bar styles plus an optional gap width; nothing validates any of them.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class UpDownBars
    {
        public int? GapWidth { get; set; }

        public UpDownBar UpBars { get; set; }

        public UpDownBar DownBars { get; set; }
    }
}
