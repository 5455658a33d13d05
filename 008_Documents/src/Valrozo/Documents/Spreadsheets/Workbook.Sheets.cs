/*
 * Keeps the flat list of every sheet in a workbook, whatever its type. Adding through it ties the
 * sheet to the owning workbook. Name lookups use String.Compare, which is culture-aware and
 * case-sensitive. SetWorkbook re-points the list and each of its sheets at once.
 */
using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    public class Sheets : List<Sheet>
    {
        private Workbook workbook2;

        public Sheets(Workbook workbook)
        {
            Workbook = workbook;
        }

        public Workbook Workbook
        {
            get { return workbook2; }
            private set { workbook2 = value; }
        }

        /// <summary>
        /// The new keyword only hides List.Add. Calls made through a List&lt;Sheet&gt; or IList
        /// reference, or through AddRange or Insert, skip setting Workbook.
        /// </summary>
        public new void Add(Sheet sheet)
        {
            if (sheet == null) { throw new ArgumentNullException("sheet"); }
            sheet.Workbook = Workbook;
            base.Add(sheet);
        }

        public Sheet this[string name]
        {
            get
            {
                if (String.IsNullOrEmpty(name)) { throw new ArgumentNullException("name"); }
                foreach (Sheet sheet in this)
                {
                    if (String.Compare(sheet.Name, name) == 0)
                    {
                        return sheet;
                    }
                }
                // An absent name returns null here, while the typed Sheets<T> indexer throws
                // instead.
                return null;
            }
        }

        public Boolean ContainsSheetName(String sheetName)
        {
            if (String.IsNullOrEmpty(sheetName)) { throw new ArgumentNullException("sheetName"); }
            foreach (Sheet sheet in this)
            {
                if (String.Compare(sheet.Name, sheetName) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        internal void SetWorkbook(Workbook workbook)
        {
            workbook2 = workbook;
            foreach (Sheet sheet in this)
            {
                sheet.Workbook = workbook;
            }
        }
    }
}
