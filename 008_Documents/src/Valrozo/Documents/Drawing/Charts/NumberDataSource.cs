/*
 * Supplies numbers either as literal points or as a formula reference.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class NumberDataSource
    {
        public NumberData NumberLiteral { get; set; }
        public NumberReference NumberReference { get; set; }
        /// <summary>
        /// A string converts to the reference form and leaves the literal null; a null string still
        /// yields a non-null source.
        /// </summary>
        public static implicit operator NumberDataSource ( string formula )
        {
            return new NumberDataSource { NumberReference = new NumberReference { Formula = formula } };
        }
    }
}
