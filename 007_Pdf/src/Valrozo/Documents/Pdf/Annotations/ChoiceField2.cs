/*
 * Models a radio-button style form field whose options are ChoiceOption children. The constructor
 * marks the field dictionary as a button field carrying the Radio flag. Children lazily creates
 * the option collection and publishes it as the field's Kids. Selecting an index writes the chosen
 * option's export value into V and DV. selectedIndex starts at -1, meaning no selection, and
 * GetSelectedItem and ChoiceOption drawing test for that before reading an option.
 */
using System;
using Valrozo.Documents.Pdf.Primitives;

namespace Valrozo.Documents.Pdf.Annotations
{
  internal partial class ChoiceField2 : ControlBase
  {
    public ChoiceField2(Page page, string name) : 
      base(page, name)
    {
      // -1 marks "nothing selected"; GetSelectedItem returns null while it holds.
      this.selectedIndex = -1;
      ((ControlBase) this).SetFieldFlags(this.GetFieldFlags() | DocumentFlags.Radio);
      this.GetFieldDictionary().Set("FT", (ContentEntry) new PdfName("Btn"));
    }

    internal override void RefreshItems()
    {
      int num = 0;
      // The count is read once; each option is invalidated so it redraws against the current
      // selection.
      int num1 = this.Children().GetCount();
      while (num < num1)
      {
        this.Children().GetItem(num).Invalidate();
        num++;
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ChoiceOptionCollection Children()
    {
      if (this.children == null)
      {
        this.children = new ChoiceOptionCollection(this);
        // The collection object itself is stored under Kids, so options added to it later are part
        // of the field dictionary without another Set.
        this.GetFieldDictionary().Set("Kids", (IColorSpace) this.children);
      }
      return this.children;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public int GetSelectedIndex()
    {
      return this.selectedIndex;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetSelectedIndex(int value)
    {
      // Checked against Children(), which creates the collection if needed; with three options
      // only 0, 1 or 2 pass.
      if (value < 0 || value >= this.Children().GetCount())
      {
        throw new ArgumentOutOfRangeException("SelectedIndex");
      }
      // Re-selecting the current index writes nothing to the dictionary.
      if (this.selectedIndex != value)
      {
        this.selectedIndex = value;
        ChoiceOption option = this.children.GetItem(this.selectedIndex);
        // Both the current value and the default value receive the option's export value as a PDF
        // name.
        this.GetFieldDictionary().SetName("V", option.GetExportValue());
        this.GetFieldDictionary().SetName("DV", option.GetExportValue());
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ChoiceOption GetSelectedItem()
    {
      ChoiceOption option = null;
      if (this.selectedIndex != -1)
      {
        option = this.children.GetItem(this.selectedIndex);
      }
      return option;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetSelectedValue()
    {
      // Reads the option at selectedIndex directly, so a selection must first be made through
      // SetSelectedIndex.
      ChoiceOption option = this.children.GetItem(this.selectedIndex);
      return option.GetExportValue();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetSelectedValue(string value)
    {
      if (value == null)
      {
        throw new ArgumentNullException("SelectedValue");
      }
      // Changes the export value of the currently selected option rather than picking another
      // option; SetExportValue rejects an empty string.
      ChoiceOption option = this.children.GetItem(this.selectedIndex);
      if (option.GetExportValue() != value)
      {
        option.SetExportValue(value);
      }
    }
  }
}
