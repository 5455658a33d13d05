using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Valrozo.Barcodes;

class BarcodeTypeEditor : UITypeEditor
{
	private IWindowsFormsEditorService editorService = null;
	/// <summary>
	/// Starts from the default type and is set to the edited value each time this editor
	/// opens.
	/// </summary>
	private BarcodeType type = BarcodeDefaults.GetInstance().GetBarcodeType();

	// The method that is used to display supported barcode types.
	private string[] GetTypes()
	{
		return Enum.GetNames(typeof(BarcodeTypeEnum));
	}

	// The method that is called when the editor is opened.
	public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
	{
		if (value is BarcodeType) { type = (BarcodeType)value; }

		// Without a context or an edited instance, keep the current type.
		if (context == null) { return type; }

		if (context.Instance == null) { return type; }

		if (provider == null) { return type; }

		// Try to capture the editor service.
		editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
		if (editorService == null) { return type; }

		ListBox listBox = new ListBox();
		listBox.BorderStyle = BorderStyle.None;
		listBox.SelectedIndex = -1;
		listBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);

		string[] types = GetTypes();

		for (int i = 0; i < types.Length; i++)
		{
			string name = types[i];
			listBox.Items.Add(name);
		}

		// Show the drop-down control.
		editorService.DropDownControl(listBox);
		
		// DropDownControl returns only once the drop-down closes, so type holds the choice made in
		// OnSelectedIndexChanged, or the previous type if nothing was picked.
		return type;
	}

	// The navigation type.
	public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
	{
		return UITypeEditorEditStyle.DropDown;
	}

	// Close the drop-down control after selecting a new option.
	private void OnSelectedIndexChanged(object sender, EventArgs e)
	{
		ListBox box = (ListBox)sender;
		// Act only on a single selected item, since the event can fire without a selection.
		if (box.SelectedIndices.Count == 1)
		{
			type = BarcodeType.FromString(box.SelectedItem.ToString());
		}
		if (editorService != null)
		{
			// Closing ends the DropDownControl call in EditValue.
			editorService.CloseDropDown();
		}
	}
}
