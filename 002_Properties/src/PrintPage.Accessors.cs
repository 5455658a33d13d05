// The accessors that MainForm.UpdatePage calls on this page, mapped onto its properties and rows.
public partial class PrintPage
{
    internal void SetAddonPath(string path) { CoreDllPath = path; }
    internal string GetAddonPath() { return CoreDllPath; }
    internal void SetOfficePath(string path) { ActivatorExePath = path; }
    internal string GetOfficePath() { return ActivatorExePath; }
    internal void SetAddonFile(string file) { ReferenceTool = file; }
    internal string GetAddonFile() { return ReferenceTool; }
    internal void SetAddonPathLabel(string text) { this.lblCoreDllPath.Text = text; }
    internal void SetAddonPathText(string text) { this.txtLocateCastleCoreDll.Text = text; }
    internal void SetOfficePathLabel(string text) { this.lblActivatorExePath.Text = text; }
    internal void SetOfficePathText(string text) { this.txtActivatorDll.Text = text; }
}
