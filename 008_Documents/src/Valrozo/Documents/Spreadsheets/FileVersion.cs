/*
 * Holds five independent strings for an application name, a build, a code name and two edit
 * markers. All are kept as text rather than numbers, so nothing parses or compares them.
 * LastEdited and LowestEdited may hold any string, including null or empty.
 */
namespace Valrozo.Documents.Spreadsheets
{
    public class FileVersion
    {
        string _ApplicationName;
        string _BuildVersion;
        string _CodeName;
        string _LastEdited;
        string _LowestEdited;

        public string ApplicationName
        {
            get { return _ApplicationName; }
            set { _ApplicationName = value; }
        }

        public string BuildVersion
        {
            get { return _BuildVersion; }
            set { _BuildVersion = value; }
        }

        public string CodeName
        {
            get { return _CodeName; }
            set { _CodeName = value; }
        }

        public string LastEdited
        {
            get { return _LastEdited; }
            set { _LastEdited = value; }
        }

        public string LowestEdited
        {
            get { return _LowestEdited; }
            set { _LowestEdited = value; }
        }
    }
}
