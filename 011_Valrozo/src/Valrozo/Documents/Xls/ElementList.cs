/*
 * Declares an enumerable, disposable list whose entries are ICellProperties, sized by Count and
 * read by index through GetItem; AddChild also returns one.
 */
using System.Collections;
using System.Reflection;

namespace Valrozo.Documents.Xls
{
    [DefaultMember("Item")]
    internal interface ElementList : IEnumerable, IContextProvider, IDisposableResource
    {
        ICellProperties AddChild();

        int Count
        {
            get;
        }

        [System.Runtime.CompilerServices.SpecialName]
        ICellProperties GetItem(int index);
    }
}
