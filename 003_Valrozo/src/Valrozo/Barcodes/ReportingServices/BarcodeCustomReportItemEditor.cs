/*
 * Edits a barcode report item through a modal BarcodeDesignerDialog bound to its designer. Any
 * result other than Cancel redraws the item, reports the change and returns true, while Cancel
 * returns false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ReportDesigner;
using Microsoft.ReportDesigner.Design;
using Microsoft.ReportingServices.RdlObjectModel;

namespace Valrozo.Barcodes.ReportingServices
{
    public class BarcodeCustomReportItemEditor : ComponentEditor
    {
        private BarcodeCustomReportItemDesigner _designer;
        public BarcodeCustomReportItemEditor()
        {
        }
        public override bool EditComponent(ITypeDescriptorContext context, object component)
        {
            // The cast throws if the component is not a BarcodeCustomReportItemDesigner.
            _designer = (BarcodeCustomReportItemDesigner)component;
            var dialog = new BarcodeDesignerDialog();
            dialog.Bind(_designer);
            DialogResult r = dialog.ShowDialog();
            if(r!=DialogResult.Cancel)
            {
                // A failure while redrawing or notifying is only logged when enabled, and the edit
                // still returns true.
                try
                {
                    _designer.Invalidate();
                    _designer.ChangeService.OnComponentChanged(_designer, null, null, null);
                }
                catch(Exception ex)
                {
                    if(DiagnosticLog<LibraryNameProvider>.IsEnabled())
                    {
                        DiagnosticLog<LibraryNameProvider>.Write("{D7D6C480-1BA8-4298-9684-EB5E629432BC}", "EditComponent", ex);
                    }
                }
                return true;
            }
            return false;
        }
    }
}
