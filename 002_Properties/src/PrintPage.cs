/*
 * Lets the user pick paths for five files through text boxes, each with a browse button that opens
 * one shared file dialog. A browse handler passes its box to BrowseForFile and hands the result to
 * that box's property, whose setter writes the box only if the file exists. CoreDllPath and
 * ActivatorExePath turn those boxes into a folder: the first box naming an existing file wins, and
 * the result is cached in a backing field.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Valrozo.Barcodes.ConfigTool.Properties;

using Microsoft.Win32;

public partial class PrintPage : UserControl
{
    private string _CoreDllPath = "";
    private string _ActivatorExePath = "";

    public PrintPage()
    {
        InitializeComponent();
    }

    internal string CoreDllPath
    {
        get
        {
            // CastleCoreDll is checked before CoreDll. Cutting off the file name keeps the
            // trailing separator, so "C:\lib\Castle.Core.dll" gives "C:\lib\". The assignment also
            // caches it, so later calls return it even if neither file exists any more.
            if (File.Exists(this.CastleCoreDll))
                return _CoreDllPath = this.CastleCoreDll.Substring(0, this.CastleCoreDll.Length - Path.GetFileName(this.CastleCoreDll).Length);
            else if (File.Exists(this.CoreDll))
                return _CoreDllPath = this.CoreDll.Substring(0, this.CoreDll.Length - Path.GetFileName(this.CoreDll).Length);
            else
                return _CoreDllPath;
        }
        set { _CoreDllPath = value; }
    }
    internal string ActivatorExePath
    {
        get
        {
            // ActivatorDll is checked before ActivatorExe, and the result is cached the same way
            // as in CoreDllPath.
            if (File.Exists(this.ActivatorDll))
                return _ActivatorExePath = this.ActivatorDll.Substring(0, this.ActivatorDll.Length - Path.GetFileName(this.ActivatorDll).Length);
            else if (File.Exists(this.ActivatorExe))
                return _ActivatorExePath = this.ActivatorExe.Substring(0, this.ActivatorExe.Length - Path.GetFileName(this.ActivatorExe).Length);
            else
                return _ActivatorExePath;
        }
        set { _ActivatorExePath = value; }
    }


    internal string CastleCoreDll
    {
        get { return (this.txtLocateCastleCoreDll.Text); }
        // A path that does not exist, including null or empty, leaves the box unchanged. The same
        // rule applies to the four setters below.
        set
        {
            if (File.Exists(value))
                this.txtLocateCastleCoreDll.Text = value;
        }
    }


    internal string CoreDll
    {
        get { return (this.txtCoreDll.Text); }
        set
        {
            if (File.Exists(value))
                this.txtCoreDll.Text = value;
        }
    }


    internal string ActivatorDll
    {
        get { return (this.txtActivatorDll.Text); }
        set
        {
            if (File.Exists(value))
                this.txtActivatorDll.Text = value;
        }
    }


    internal string ActivatorExe
    {
        get { return (this.txtActivatorExe.Text); }
        set
        {
            if (File.Exists(value))
                this.txtActivatorExe.Text = value;
        }
    }


    internal string ReferenceTool
    {
        get { return (this.txtReferenceToolDll.Text); }
        set
        {
            if(File.Exists(value))
                this.txtReferenceToolDll.Text = value;
        }
    }


    private string BrowseForFile(TextBox box, String filter)
    {
        this.openFileDialog1.InitialDirectory = box.Text;
        // The filter puts the label before the pattern, so "Castle.Core" gives "Castle.Core
        // (*.dll)|*.dll".
        this.openFileDialog1.Filter = filter + " (*.dll)|*.dll";
        // Clearing the name stops the last pick from being preselected when the dialog is shared
        // between boxes.
        this.openFileDialog1.FileName = "";

        DialogResult result = this.openFileDialog1.ShowDialog();
        if (result == DialogResult.OK)
        {
            string filename = this.openFileDialog1.FileName;
            if(filename != null && filename.Length > 0 && File.Exists(filename))
                return filename;
        }

        // On cancel or an empty or missing pick, the current text comes back, so the caller's
        // setter writes the same value again.
        return box.Text;
    }


    private void SettingsMaster_LocateCastleCoreDialog(object sender, EventArgs e)
    {
        // Each handler names the box to browse and then goes through the property setter, so only
        // an existing file reaches the box.
        string choice = this.BrowseForFile(txtLocateCastleCoreDll, "Castle.Core");
        this.CastleCoreDll = choice;
    }
    private void SettingsMaster_CoreDllDialog(object sender, EventArgs e)
    {
        string choice = this.BrowseForFile(txtCoreDll, "Valrozo.Barcodes.Components.Core");
        this.CoreDll = choice;
    }
    private void SettingsMaster_ActivatorDllDialog(object sender, EventArgs e)
    {
        string choice = this.BrowseForFile(txtActivatorDll, "Activator");
        this.ActivatorDll = choice;
    }
    private void SettingsMaster_ActivatorExeDialog(object sender, EventArgs e)
    {
        string choice = this.BrowseForFile(txtActivatorExe, "Valrozo.Barcodes.Components.Activation");
        this.ActivatorExe = choice;
    }
    private void SettingsMaster_ReferenceToolDialog(object sender, EventArgs e)
    {
        string choice = this.BrowseForFile(txtReferenceToolDll, "Barcode Reference Tool");
        this.ReferenceTool = choice;
    }
}
