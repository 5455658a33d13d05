using System;
using System.Text;

namespace Valrozo.Networks.Mail.Internal
{
    /// <summary>
    /// Reads mail addresses out of header text such as "a@x.org, B &lt;b@y.org&gt;".
    /// </summary>
    internal static class MailAddressParser
    {
        /// <summary>
        /// Reads the address that starts at index, with its display name (encoded words are
        /// decoded when the name is read), and moves index past it. Returns null when no address
        /// can be read there.
        /// </summary>
        internal static MailAddress ParseMailAddress(this string text, ref int index)
        {
            int position = index;
            StringBuilder words = new StringBuilder();
            AddressTokenizer.ParseWords(text, ref position, words, false);
            string displayName = null;
            string address;
            try
            {
                if (position < text.Length && text[position] == '<')
                {
                    string ignored;
                    displayName = words.ToString();
                    address = AddressTokenizer.ReadAddress(text, ref position, out ignored);
                }
                else
                {
                    position = index;
                    address = AddressTokenizer.ReadAddress(text, ref position, out displayName);
                }
            }
            catch (FormatException)
            {
                return null;
            }
            index = position;
            return new MailAddress(address, displayName, 0u);
        }
    }
}
