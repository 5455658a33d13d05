/*
 * Shows a list of setup steps, with an icon on each row for its outcome. The constructor builds
 * the controls, then attaches an image list keyed by the S_ strings. Every add method creates a
 * row that refers to one of those keys by name. AddItem maps a Mode value to a key, while the AddX
 * helpers pass the key directly and then call WriteInformationGlobal.
 */
using System.Drawing;
using System.Windows.Forms;

public class ResultListView : UserControl
{
    #region Private fields

    /// <summary>
    /// These strings are the keys that register the icons in the image list and that rows use as
    /// ImageKey, so both uses must share the same value for an icon to appear.
    /// </summary>
    private static readonly string              S_SUCCESS = "SUCCESS";
    private static readonly string              S_ERROR = "ERROR";
    private static readonly string              S_WARNING = "WARNING";
    private static readonly string              S_INFO = "INFO";
    private static readonly string              S_PROCESSING = "PROCESSING";

    #endregion

    #region Other fields

    private System.ComponentModel.IContainer    components = null;
    private Panel                               parentPanel;
    private Label                               titleLabel;
    private Panel                               mainPanel;
    private GroupBox                            setupPanelGroupBox;
    private ListView    setupStepsListView;
    private ColumnHeader setupStepsColumnHeader;
    private Label processSetupNowLabel;
    private Button startButton;

    #endregion

    #region Private Static methods

    /// <summary>
    /// Scans the assembly's manifest resource names in the order they are listed and opens the
    /// first one that contains name as a substring. For example, "logo.png" matches
    /// "App.Images.logo.png". A short name can match several resources, and only the first is
    /// returned. It returns null when nothing matches.
    /// </summary>
    private static System.IO.Stream             GetResourceStream(System.Reflection.Assembly requesterAssembly, string name)
    {
        foreach (string currentName in requesterAssembly.GetManifestResourceNames())
            if (currentName.IndexOf(name) != -1)
                return requesterAssembly.GetManifestResourceStream(currentName);
        return null;
    }

    #endregion

    #region Constructors

    public                                      ResultListView()
    {
        InitializeComponent();

        // set the image list.
        this.setupStepsListView.SmallImageList = new ImageList();

        // add images.
        this.setupStepsListView.SmallImageList.Images.Add(S_SUCCESS, global::Valrozo.Barcodes.ConfigTool.Properties.Resources.IMG_SUCCESS);
        this.setupStepsListView.SmallImageList.Images.Add(S_ERROR, global::Valrozo.Barcodes.ConfigTool.Properties.Resources.IMG_ERROR);
        this.setupStepsListView.SmallImageList.Images.Add(S_WARNING, global::Valrozo.Barcodes.ConfigTool.Properties.Resources.IMG_WARNING);
        this.setupStepsListView.SmallImageList.Images.Add(S_INFO, global::Valrozo.Barcodes.ConfigTool.Properties.Resources.IMG_INFO);
        this.setupStepsListView.SmallImageList.Images.Add(S_PROCESSING, global::Valrozo.Barcodes.ConfigTool.Properties.Resources.IMG_PROCESSING);
    }

    #endregion

    #region Protected & Private methods

    protected override void                     Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();

        base.Dispose(disposing);
    }
    private void                                InitializeComponent()
    {
        System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("");
        this.parentPanel = new System.Windows.Forms.Panel();
        this.titleLabel = new System.Windows.Forms.Label();
        this.mainPanel = new System.Windows.Forms.Panel();
        this.setupPanelGroupBox = new System.Windows.Forms.GroupBox();
        this.setupStepsListView = new System.Windows.Forms.ListView();
        this.setupStepsColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.processSetupNowLabel = new System.Windows.Forms.Label();
        this.startButton = new System.Windows.Forms.Button();
        this.parentPanel.SuspendLayout();
        this.mainPanel.SuspendLayout();
        this.setupPanelGroupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // parentPanel
        // 
        this.parentPanel.BackgroundImage = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.PanelBackground;
        this.parentPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.parentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.parentPanel.Controls.Add(this.titleLabel);
        this.parentPanel.Controls.Add(this.mainPanel);
        this.parentPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.parentPanel.Location = new System.Drawing.Point(0, 0);
        this.parentPanel.Name = "parentPanel";
        this.parentPanel.Size = new System.Drawing.Size(679, 370);
        this.parentPanel.TabIndex = 7;
        // 
        // titleLabel
        // 
        this.titleLabel.AutoSize = true;
        this.titleLabel.BackColor = System.Drawing.Color.LightGray;
        this.titleLabel.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.titleLabel.Location = new System.Drawing.Point(13, 12);
        this.titleLabel.Name = "titleLabel";
        this.titleLabel.Size = new System.Drawing.Size(122, 17);
        this.titleLabel.TabIndex = 1;
        this.titleLabel.Text = "SETUP PROGRESS";
        // 
        // mainPanel
        // 
        this.mainPanel.BackColor = System.Drawing.Color.White;
        this.mainPanel.Controls.Add(this.setupPanelGroupBox);
        this.mainPanel.Controls.Add(this.processSetupNowLabel);
        this.mainPanel.Controls.Add(this.startButton);
        this.mainPanel.Location = new System.Drawing.Point(-1, 41);
        this.mainPanel.Name = "mainPanel";
        this.mainPanel.Size = new System.Drawing.Size(682, 328);
        this.mainPanel.TabIndex = 0;
        // 
        // setupPanelGroupBox
        // 
        this.setupPanelGroupBox.Controls.Add(this.setupStepsListView);
        this.setupPanelGroupBox.Location = new System.Drawing.Point(17, 71);
        this.setupPanelGroupBox.Name = "setupPanelGroupBox";
        this.setupPanelGroupBox.Size = new System.Drawing.Size(653, 239);
        this.setupPanelGroupBox.TabIndex = 2;
        this.setupPanelGroupBox.TabStop = false;
        this.setupPanelGroupBox.Text = "Steps";
        // 
        // setupStepsListView
        // 
        this.setupStepsListView.BackColor = System.Drawing.Color.White;
        this.setupStepsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.setupStepsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.setupStepsColumnHeader});
        this.setupStepsListView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.setupStepsListView.GridLines = true;
        this.setupStepsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.setupStepsListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
        listViewItem1});
        this.setupStepsListView.Location = new System.Drawing.Point(3, 16);
        this.setupStepsListView.Name = "setupStepsListView";
        this.setupStepsListView.Size = new System.Drawing.Size(647, 220);
        this.setupStepsListView.TabIndex = 0;
        this.setupStepsListView.UseCompatibleStateImageBehavior = false;
        this.setupStepsListView.View = System.Windows.Forms.View.Details;
        // 
        // setupStepsColumnHeader
        // 
        this.setupStepsColumnHeader.Width = 800;
        // 
        // processSetupNowLabel
        // 
        this.processSetupNowLabel.AutoSize = true;
        this.processSetupNowLabel.Location = new System.Drawing.Point(78, 19);
        this.processSetupNowLabel.Name = "processSetupNowLabel";
        this.processSetupNowLabel.Size = new System.Drawing.Size(270, 13);
        this.processSetupNowLabel.TabIndex = 1;
        this.processSetupNowLabel.Text = "Click Start buton now to install nAsoStore 2011 (client edition).";
        // 
        // startButton
        // 
        this.startButton.FlatAppearance.BorderSize = 0;
        this.startButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.startButton.Image = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.NoteIcon;
        this.startButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.startButton.Location = new System.Drawing.Point(17, 3);
        this.startButton.Name = "startButton";
        this.startButton.Size = new System.Drawing.Size(55, 62);
        this.startButton.TabIndex = 0;
        this.startButton.UseVisualStyleBackColor = true;
        // 
        // ProgressScreen
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.LightGray;
        this.Controls.Add(this.parentPanel);
        this.Name = "ProgressScreen";
        this.Size = new System.Drawing.Size(679, 370);
        this.parentPanel.ResumeLayout(false);
        this.parentPanel.PerformLayout();
        this.mainPanel.ResumeLayout(false);
        this.mainPanel.PerformLayout();
        this.setupPanelGroupBox.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    #region Public methods

    /// <summary>
    /// Adds the same success row as AddSuccess, but through AddItem, so WriteInformationGlobal is
    /// not called.
    /// </summary>
    internal void                               AddSuccessItem(string description)
    {
        this.AddItem(description, Mode.One);
    }
    /// <summary>
    /// Maps Mode.Zero to the error icon, One to success, Two to warning and Four to processing. Any
    /// other value gets the info icon. Unlike the AddX helpers, it does not call
    /// WriteInformationGlobal.
    /// </summary>
    internal void                               AddItem(string description, Mode mode)
    {
        ListViewItem item = new ListViewItem();
        item.Text = description;
        switch (mode)
        {
            case Mode.Zero:
                item.ImageKey = S_ERROR;
                break;
            case Mode.One:
                item.ImageKey = S_SUCCESS;
                break;
            case Mode.Two:
                item.ImageKey = S_WARNING;
                break;
            case Mode.Four:
                item.ImageKey = S_PROCESSING;
                break;
            default:
                item.ImageKey = S_INFO;
                break;
        }
        this.setupStepsListView.Items.Add(item);
    }
    internal void                               AddError(string description)
    {
        // This Items.Add overload creates a row from the text and an image key looked up in
        // SmallImageList.
        this.setupStepsListView.Items.Add(description, S_ERROR);
        this.WriteInformationGlobal();
    }
    internal void                               Clear()
    {
        // Removes every row, including the designer's blank one, but keeps the image list, so
        // later adds still find their icons.
        this.setupStepsListView.Items.Clear();
    }
    public void                                 AddInfo(string description)
    {
        this.setupStepsListView.Items.Add(description, S_INFO);
        this.WriteInformationGlobal();
    }
    private void                                WriteInformationGlobal()
    {
    }
    public void                                 AddProcessing(string description)
    {
        this.setupStepsListView.Items.Add(description, S_PROCESSING);
        this.WriteInformationGlobal();
    }
    public void AddSuccess(string description)
    {
        this.setupStepsListView.Items.Add(description, S_SUCCESS);
        this.WriteInformationGlobal();
    }
    public void AddWarning(string description)
    {
        this.setupStepsListView.Items.Add(description, S_WARNING);
        this.WriteInformationGlobal();
    }

    #endregion
}
