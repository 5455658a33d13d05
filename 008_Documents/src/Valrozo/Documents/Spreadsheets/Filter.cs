/*
 * Holds one filter value as a single string, stored unchanged.
 */
namespace Valrozo.Documents.Spreadsheets
{
    public class Filter
    {
        string _Val;

        public string Val
        {
            get { return _Val; }
            set { _Val = value; }
        }
    }
}
