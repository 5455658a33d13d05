/*
 * Base for typed sheet collections. Each one keeps its own list of T and mirrors every add and
 * remove into the workbook's flat Sheets list, so a sheet appears in both. Duplicate names are
 * checked against the flat list, not only within one type. Subclasses supply the parameterless Add
 * that creates and names a sheet. The constructor reads workbook.Sheets, so that list must exist
 * before any typed collection is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valrozo.Documents.Spreadsheets
{
    public abstract class Sheets<T> : ICollection<T> where T : Sheet
    {
        private List<T> list;
        private Sheets parentSheets;
        private Workbook workbook;

        public abstract T Add();

        internal List<T> List
        {
            get { return list; }
            set { list = value; }
        }

        public Sheets ParentSheets
        {
            get { return parentSheets; }
            set { parentSheets = value; }
        }

        public Workbook Workbook
        {
            get { return workbook; }
            private set { workbook = value; }
        }

        public Sheets(Workbook workbook)
        {
            ParentSheets = workbook.Sheets;
            Workbook = workbook;
            List = new List<T>();
        }

        public virtual void Add(T sheet)
        {
            // The cast to Object keeps the null check clear of any == overload on T. No
            // duplicate-name check happens on this path.
            if ((Object)sheet == null) { throw new ArgumentNullException("sheet"); }
            sheet.Workbook = Workbook;
            List.Add(sheet);
            ParentSheets.Add(sheet);
        }

        public virtual T Add(String sheetName)
        {
            if (String.IsNullOrEmpty(sheetName))
            {
                throw new ArgumentNullException("sheetName");
            }
            // Checked before anything is created, so a duplicate name throws without leaving a new
            // sheet behind.
            if (ParentSheets.ContainsSheetName(sheetName))
            {
                throw new ArgumentException("Duplicated sheetName.");
            }
            // Add() already assigns a generated name, which is then overwritten. On an empty
            // Worksheets, Add("Data") first creates "Sheet1" and then renames it to "Data".
            T sheet = Add();
            sheet.Name = sheetName;
            return sheet;
        }

        public T this[String name]
        {
            get
            {
                if (String.IsNullOrEmpty(name)) { throw new ArgumentNullException("name"); }
                foreach (T sheet in List)
                {
                    if (String.Compare(sheet.Name, name) == 0)
                    {
                        return sheet;
                    }
                }
                // A missing name throws IndexOutOfRangeException, while the flat Sheets indexer
                // returns null.
                throw new IndexOutOfRangeException();
            }
        }

        public T this[Int32 index]
        {
            get
            {
                // A negative index gets ArgumentOutOfRangeException here; an index that is too
                // large fails inside List itself.
                if (index < 0) { throw new ArgumentOutOfRangeException("index"); }
                return List[index];
            }
        }

        public virtual void Clear()
        {
            // Only this collection's sheets are taken out of the flat list; other typed sheets stay.
            foreach (T sheet in this)
            {
                ParentSheets.Remove(sheet);
            }
            List.Clear();
        }

        public virtual Boolean Contains(T sheet)
        {
            if ((Object)sheet == null) { throw new ArgumentNullException("sheet"); }
            return List.Contains(sheet);
        }

        public void CopyTo(T[] array, Int32 arrayIndex)
        {
            List.CopyTo(array, arrayIndex);
        }

        public virtual Int32 Count
        {
            get { return List.Count; }
        }

        public virtual Boolean IsReadOnly
        {
            get { return false; }
        }

        public Boolean Remove(T sheet)
        {
            if ((Object)sheet == null) { throw new ArgumentNullException("sheet"); }
            // The sheet is removed from the flat list first, but the return value reflects only
            // this typed list.
            ParentSheets.Remove(sheet);
            return List.Remove(sheet);
        }

        public virtual void Remove(String sheetName)
        {
            if (String.IsNullOrEmpty(sheetName))
            {
                throw new ArgumentNullException("sheetName");
            }
            // Both loops run to the end, so each records the last matching position. The typed
            // list and the flat list are searched and trimmed independently, and a name with no
            // match removes nothing and raises no error.
            Int32 listIndex = -1;
            for (int i = 0; i < List.Count; i++)
            {
                T sheet = List[i];
                if (String.Compare(sheet.Name, sheetName) == 0)
                {
                    listIndex = i;
                }
            }
            if (listIndex >= 0)
            {
                List.RemoveAt(listIndex);
            }

            Int32 sheetIndex = -1;
            for (int i = 0; i < ParentSheets.Count; i++)
            {
                if (String.Compare(ParentSheets[i].Name, sheetName) == 0)
                {
                    sheetIndex = i;
                }
            }
            if (sheetIndex >= 0)
            {
                ParentSheets.RemoveAt(sheetIndex);
            }
        }

        public virtual void RemoveAt(Int32 index)
        {
            if (index < 0) { throw new ArgumentOutOfRangeException("index"); }
            // The sheet leaves the typed list by position and the flat list by reference.
            T sheet = List[index];
            List.RemoveAt(index);
            ParentSheets.Remove(sheet);
        }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (T sheet in List)
            {
                // Null entries in List are skipped, so enumeration can yield fewer items than
                // Count.
                if (sheet != null)
                {
                    yield return sheet;
                }
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public virtual Boolean ContainsSheetName(String sheetName)
        {
            return ParentSheets.ContainsSheetName(sheetName);
        }

        protected String GenerateNewSheetName()
        {
            // Starts from Count and counts up until no sheet of any type uses the name. For
            // example, with two typed sheets and "Sheet2" taken elsewhere, it tries Sheet2 and
            // then returns Sheet3.
            Int32 index = Count;
            String sheetName = String.Format("Sheet{0}", index);
            while (true)
            {
                if (!ContainsSheetName(sheetName)) { break; }
                sheetName = String.Format("Sheet{0}", ++index);
            }
            return sheetName;
        }

        internal void SetWorkbook(Workbook workbook)
        {
            // Updates the field and each sheet's Workbook, but ParentSheets stays the list it was
            // given at construction.
            this.workbook = workbook;
            foreach (T sheet in this)
            {
                sheet.Workbook = workbook;
            }
        }
    }
}
