using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// The shared string table of a workbook (sharedStrings.xml): the strings in file order, so a
    /// cell's index is a position here, and the unique count the file gave.
    /// </summary>
    internal class SharedStringList : List<SharedStringItem>
    {
        private Workbook workbook;
        private uint? uniqueCount;

        public void a(Workbook workbook)
        {
            this.workbook = workbook;
        }

        /// <summary>The uniqueCount attribute.</summary>
        public uint? b()
        {
            return uniqueCount;
        }

        public void a(uint? value)
        {
            uniqueCount = value;
        }
    }

    /// <summary>
    /// One string of the shared string table (si): plain or rich text.
    /// </summary>
    internal class SharedStringItem : RichText
    {
    }

    /// <summary>
    /// The sheet entries of workbook.xml (sheets) in order.
    /// </summary>
    internal class SheetElementList : List<SheetElement>
    {
    }

    /// <summary>
    /// One sheet entry of workbook.xml: the relationship id of its part, its name, its id and
    /// its state.
    /// </summary>
    internal class SheetElement
    {
        private string relationshipId;
        private string name;
        private uint? sheetId;
        private SheetStateType? state;

        /// <summary>The state.</summary>
        public SheetStateType? a()
        {
            return state;
        }

        public void a(SheetStateType? value)
        {
            state = value;
        }

        /// <summary>The relationship id of the sheet's part.</summary>
        public string b()
        {
            return relationshipId;
        }

        public void a(string value)
        {
            relationshipId = value;
        }

        /// <summary>The sheet name.</summary>
        public string c()
        {
            return name;
        }

        public void b(string value)
        {
            name = value;
        }

        /// <summary>The sheet id.</summary>
        public uint? d()
        {
            return sheetId;
        }

        public void a(uint? value)
        {
            sheetId = value;
        }
    }
}
