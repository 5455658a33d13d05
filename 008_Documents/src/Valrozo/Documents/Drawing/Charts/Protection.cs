/*
 * Five optional chart protection flags; each is a nullable bool, so it can be true, false or
 * absent.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class Protection
    {
        public bool? ChartObject { get; set; }

        public bool? Data { get; set; }

        public bool? Formatting { get; set; }

        public bool? Selection { get; set; }

        public bool? UserInterface { get; set; }
    }
}
