/*
 * Pairs a formula with an optional cached copy of its number data.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class NumberReference
    {
        public string Formula { get; set; }
        public NumberData NumberingCache { get; set; }
    }
}
