/*
 * Names a chart series in one of two ways: a literal Text, or a Formula kept in a StringReference
 * that is created on first use. Setting one does not clear the other, so both can be present at
 * once.
 */
using System;

namespace Valrozo.Documents.Drawing.Charts
{
    public class SeriesText
    {
        public SeriesText()
        {
        }

        public SeriesText(string text)
        {
            Text = text;
        }

        internal StringReference StringReference { get; set; }

        public string Formula
        {
            // Returns null rather than throwing while no reference exists.
            get { return StringReference == null ? null : StringReference.Formula; }
            set
            {
                // An empty string is rejected too, still reported as ArgumentNullException.
                if (String.IsNullOrEmpty(value))
                    throw new ArgumentNullException("value");
                if (StringReference == null)
                    StringReference = new StringReference();
                StringReference.Formula = value;
            }
        }

        public string Text { get; set; }

        /// <summary>
        /// Lets a plain string be assigned where a SeriesText is expected, giving the same result
        /// as the one-argument constructor.
        /// </summary>
        public static implicit operator SeriesText(string value)
        {
            return new SeriesText { Text = value };
        }
    }
}
