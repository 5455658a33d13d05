namespace Valrozo.Documents.Pdf.Primitives
{
}

namespace Valrozo.Documents.Pdf.Annotations
{
  /// <summary>
  /// The state of a text field.
  /// </summary>
  internal partial class TextField
  {
    private string fieldText;
    private string defaultValue;
    private bool spellCheck;
    private bool comb;
    private int maxLength;
    private bool doNotScroll;
    private bool multiline;
    private bool readOnly;
  }

  /// <summary>
  /// The state of a radio button group: its options and the index of the one selected.
  /// </summary>
  internal partial class ChoiceField2
  {
    private ChoiceOptionCollection children;
    private int selectedIndex;
  }

  /// <summary>
  /// The state of a radio button: its export value and the group it belongs to.
  /// </summary>
  internal partial class ChoiceOption
  {
    private string exportValue;
    private ChoiceField2 owner;
  }

  /// <summary>
  /// The options of a radio button group, written as its /Kids array.
  /// </summary>
  internal class ChoiceOptionCollection : CollectionBase, IColorSpace
  {
    private ChoiceField2 owner;

    public ChoiceOptionCollection(ChoiceField2 owner)
    {
      this.owner = owner;
    }

    public int GetCount()
    {
      return this.Count;
    }

    public ChoiceOption GetItem(int index)
    {
      return (ChoiceOption) this.ItemList()[index];
    }

    public int IndexOf(ChoiceOption option)
    {
      return this.ItemList().IndexOf(option);
    }

    ContentEntry IColorSpace.GetContentEntry()
    {
      PdfArray kids = new PdfArray();
      foreach (ChoiceOption option in this.ItemList())
      {
        kids.Add(new PdfReference(option));
      }
      return kids;
    }
  }
}
