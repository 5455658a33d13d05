/*
 * Holds three alternative sources for chart text: a string reference, rich text and a string
 * literal. All three start null, and nothing stops more than one from being set at once.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class ChartText
    {
        public ChartText()
        {
        }

        private StringReference _strRef;
        public StringReference StringReference
        {
            get { return _strRef; }
            set { _strRef = value; }
        }

        private TextBody _richText;
        public TextBody RichText
        {
            get { return _richText; }
            set { _richText = value; }
        }

        private StringData _strLit;
        public StringData StringLiteral
        {
            get { return _strLit; }
            set { _strLit = value; }
        }
    }
}
