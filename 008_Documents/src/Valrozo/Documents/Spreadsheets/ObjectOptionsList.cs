using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Represents the object options collection.
    /// </summary>
    internal class ObjectOptionsList : List<ObjectOptions>
    {
    }
}
