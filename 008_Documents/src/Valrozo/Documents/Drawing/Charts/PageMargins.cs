/*
 * Six optional page margin values for a chart; no unit is fixed here, and PrintSettings supplies
 * their defaults.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class PageMargins
    {
        public double? Bottom { get; set; }
        public double? Footer { get; set; }
        public double? Header { get; set; }
        public double? Left { get; set; }
        public double? Right { get; set; }
        public double? Top { get; set; }
    }
}
