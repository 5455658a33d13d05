using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valrozo.Barcodes.ReportingServices
{
    /// <summary>
    /// Edits the code, type and style of a designer item. OK writes them into the item's custom
    /// properties; Cancel leaves the properties as they were (the preview reloads from them).
    /// </summary>
    internal class BarcodeDesignerDialog : Form
    {
        private BarcodeCustomReportItemDesigner _designer;
        private readonly TextBox _code = new TextBox();
        private readonly ComboBox _type = new ComboBox();
        private readonly PropertyGrid _style = new PropertyGrid();

        public BarcodeDesignerDialog()
        {
            Text = "Barcode";
            ClientSize = new Size(420, 480);
            StartPosition = FormStartPosition.CenterParent;
            _type.DropDownStyle = ComboBoxStyle.DropDownList;
            _type.Items.AddRange(Valrozo.Barcodes.BarcodeType.GetKnownBarcodeTypeNames());
            _code.SetBounds(8, 8, 404, 20);
            _type.SetBounds(8, 36, 404, 20);
            _style.SetBounds(8, 64, 404, 370);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.SetBounds(256, 444, 75, 25);
            cancel.SetBounds(337, 444, 75, 25);
            ok.Click += OnOk;
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { _code, _type, _style, ok, cancel });
        }

        /// <summary>
        /// Binds the dialog to the designer item whose settings it shows and edits.
        /// </summary>
        internal void Bind(BarcodeCustomReportItemDesigner designer)
        {
            _designer = designer;
            _code.Text = designer.Code;
            _type.SelectedIndex = _type.FindStringExact(designer.BarcodeType);
            _style.SelectedObject = designer.BarcodeStyle;
        }

        private void OnOk(object sender, EventArgs e)
        {
            // The style goes first: it writes the preview's code too, which the typed code (it may
            // be an expression) then replaces.
            _designer.PersistBarcode();
            if (_type.SelectedItem != null)
                _designer.BarcodeType = (string)_type.SelectedItem;
            _designer.Code = _code.Text;
        }
    }
}
