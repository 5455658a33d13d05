/*
 * Declares a positioned item with a name, text, fill, shape format and command. Its bounds, left,
 * top, width and height, are ints that each have a reader and a writer, and its z-order is
 * read-only. MoveTo takes two ints in one call, and Reset takes no arguments.
 */
namespace Valrozo.Documents.Xls
{
    internal interface IDeepCopyable : IContextProvider
    {
        void Reset();

        /// <summary>
        /// Besides MoveTo, SetLeft and SetTop below each write a single int.
        /// </summary>
        void MoveTo(int x, int y);

        [System.Runtime.CompilerServices.SpecialName]
        string GetName();

        [System.Runtime.CompilerServices.SpecialName]
        void SetName(string value);

        /// <summary>
        /// GetFill returns a FillCore, the base type that IFillHost extends with ColorValue
        /// readers.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        FillCore GetFill();

        [System.Runtime.CompilerServices.SpecialName]
        int GetLeft();

        [System.Runtime.CompilerServices.SpecialName]
        void SetLeft(int value);

        /// <summary>
        /// GetZOrder has no setter here, so the z-order cannot be changed through this interface.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        int GetZOrder();

        /// <summary>
        /// GetEnabled and SetEnabled match IInvertible's pair in name and signature.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        bool GetEnabled();

        [System.Runtime.CompilerServices.SpecialName]
        void SetEnabled(bool value);

        /// <summary>
        /// GetOwnerProxy and GetTargetProxy are bool readers with no setters, while SetVisible and
        /// SetLocked are setters with no readers.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        bool GetOwnerProxy();

        [System.Runtime.CompilerServices.SpecialName]
        void SetVisible(bool value);

        [System.Runtime.CompilerServices.SpecialName]
        bool GetTargetProxy();

        [System.Runtime.CompilerServices.SpecialName]
        void SetLocked(bool value);

        [System.Runtime.CompilerServices.SpecialName]
        int GetWidth();

        [System.Runtime.CompilerServices.SpecialName]
        void SetWidth(int value);

        /// <summary>
        /// GetShapeFormat and GetCommand are read-only; name, text and the four bounds can be
        /// written.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        ShapeFormat GetShapeFormat();

        [System.Runtime.CompilerServices.SpecialName]
        string GetText();

        [System.Runtime.CompilerServices.SpecialName]
        void SetText(string value);

        [System.Runtime.CompilerServices.SpecialName]
        CommandId2 GetCommand();

        [System.Runtime.CompilerServices.SpecialName]
        int GetHeight();

        [System.Runtime.CompilerServices.SpecialName]
        void SetHeight(int value);

        [System.Runtime.CompilerServices.SpecialName]
        int GetTop();

        [System.Runtime.CompilerServices.SpecialName]
        void SetTop(int value);
    }
}
