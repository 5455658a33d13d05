/*
 * Holds consolidation settings: an optional function choice, four nullable label and link flags,
 * and a list of source references. Unlike DataBar, the empty constructor creates nothing, so
 * DataReferences is null on a new instance. Code that adds sources must assign a DataReferences
 * first.
 */
namespace Valrozo.Documents.Spreadsheets
{
    public class DataConsolidate
    {
        public DataConsolidate()
        {
        }

        DataConsolidateFunctionType? _Function;
        bool? _LeftLabels;
        bool? _StartLabels;
        bool? _Link;
        bool? _TopLabels;
        DataReferences _DataReferences;

        public DataConsolidateFunctionType? Function
        {
            get { return _Function; }
            set { _Function = value; }
        }

        public bool? LeftLabels
        {
            get { return _LeftLabels; }
            set { _LeftLabels = value; }
        }

        public bool? Link
        {
            get { return _Link; }
            set { _Link = value; }
        }

        public bool? StartLabels
        {
            get { return _StartLabels; }
            set { _StartLabels = value; }
        }

        public bool? TopLabels
        {
            get { return _TopLabels; }
            set { _TopLabels = value; }
        }

        /// <summary>
        /// The list is held by reference, so entries added to the assigned DataReferences
        /// afterwards are seen through this property.
        /// </summary>
        public DataReferences DataReferences
        {
            get { return _DataReferences; }
            set { _DataReferences = value; }
        }
    }
}
