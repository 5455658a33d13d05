/*
 * A List of SheetView with no added members; the constructor does nothing extra.
 */
using System.Collections.Generic;
using System.Web;
using Valrozo.Documents;

namespace Valrozo.Documents.Spreadsheets {
    public class SheetViews : List<SheetView> {

        public SheetViews() {
        }
    }
}
