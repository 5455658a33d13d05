/*
 * Describes a range that can be enumerated as cells and read or written as text, or as a nullable
 * number, boolean or date.
 */
namespace Valrozo.Documents.Spreadsheets {
    using System;

    public interface IRange : System.Collections.Generic.IEnumerable<Cell> {
        string Text {
            get; set;
        }

        double? Number {
            get; set;
        }

        Boolean? Boolean {
            get; set;
        }

        DateTime? DateTime {
            get; set;
        }
    }
}
