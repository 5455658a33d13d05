/*
 * Pairs a formula string with an optional StringData cache; both may be null.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class StringReference
    {
        public string Formula { get; set; }

        public StringData StringCache { get; set; }
    }
}
