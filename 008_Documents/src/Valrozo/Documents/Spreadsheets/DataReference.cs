/*
 * One entry of a DataReferences list, kept as four independent strings. None of them is parsed or
 * checked, so Reference and Sheet may be null or empty, or may disagree with each other.
 */
namespace Valrozo.Documents.Spreadsheets
{
    public class DataReference
    {
        string _Id;
        string _Name;
        string _Reference;
        string _Sheet;

        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Reference
        {
            get { return _Reference; }
            set { _Reference = value; }
        }

        public string Sheet
        {
            get { return _Sheet; }
            set { _Sheet = value; }
        }
    }
}
