/*
 * Builds a fixed-size options screen where the user picks one of two radio buttons, and reports
 * the choice as a Status value. The constructor lays out all child controls through
 * InitializeComponent. SelectedMode then reads the buttons' Checked state on every call, so it
 * always reflects the current selection.
 */
using System.Windows.Forms;

public class OptionsPanel : UserControl
{
    #region Private fields

    private System.ComponentModel.IContainer    components = null;
    private Panel                               screenParentPanel;
    private Label                               titleLabel;
    private Panel                               mainPanel;
    private GroupBox                            optionsGroupBox;
    private RadioButton                         userRadioButton;
    private Label                               userDescriptionLabel;
    private RadioButton                         globalRadioButton;
    private Label                               globalDescriptionLabel;
    private Button                              helpButton;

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
        this.screenParentPanel = new System.Windows.Forms.Panel();
        this.titleLabel = new System.Windows.Forms.Label();
        this.mainPanel = new System.Windows.Forms.Panel();
        this.optionsGroupBox = new System.Windows.Forms.GroupBox();
        this.userRadioButton = new System.Windows.Forms.RadioButton();
        this.userDescriptionLabel = new System.Windows.Forms.Label();
        this.globalRadioButton = new System.Windows.Forms.RadioButton();
        this.globalDescriptionLabel = new System.Windows.Forms.Label();
        this.helpButton = new System.Windows.Forms.Button();
        this.screenParentPanel.SuspendLayout();
        this.mainPanel.SuspendLayout();
        this.optionsGroupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // screenParentPanel
        // 
        this.screenParentPanel.BackgroundImage = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.PanelBackground;
        this.screenParentPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.screenParentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.screenParentPanel.Controls.Add(this.titleLabel);
        this.screenParentPanel.Controls.Add(this.mainPanel);
        this.screenParentPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.screenParentPanel.Location = new System.Drawing.Point(0, 0);
        this.screenParentPanel.Name = "screenParentPanel";
        this.screenParentPanel.Size = new System.Drawing.Size(679, 370);
        this.screenParentPanel.TabIndex = 5;
        // 
        // titleLabel
        // 
        this.titleLabel.AutoSize = true;
        this.titleLabel.BackColor = System.Drawing.Color.LightGray;
        this.titleLabel.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.titleLabel.Location = new System.Drawing.Point(13, 12);
        this.titleLabel.Name = "titleLabel";
        this.titleLabel.Size = new System.Drawing.Size(140, 17);
        this.titleLabel.TabIndex = 1;
        this.titleLabel.Text = "INSTALLATION PATH";
        // 
        // mainPanel
        // 
        this.mainPanel.BackColor = System.Drawing.Color.White;
        this.mainPanel.Controls.Add(this.optionsGroupBox);
        this.mainPanel.Controls.Add(this.globalDescriptionLabel);
        this.mainPanel.Controls.Add(this.helpButton);
        this.mainPanel.Location = new System.Drawing.Point(-1, 41);
        this.mainPanel.Name = "mainPanel";
        this.mainPanel.Size = new System.Drawing.Size(682, 328);
        this.mainPanel.TabIndex = 0;
        // 
        // optionsGroupBox
        // 
        this.optionsGroupBox.Controls.Add(this.userRadioButton);
        this.optionsGroupBox.Controls.Add(this.userDescriptionLabel);
        this.optionsGroupBox.Controls.Add(this.globalRadioButton);
        this.optionsGroupBox.Location = new System.Drawing.Point(17, 71);
        this.optionsGroupBox.Name = "optionsGroupBox";
        this.optionsGroupBox.Size = new System.Drawing.Size(653, 149);
        this.optionsGroupBox.TabIndex = 2;
        this.optionsGroupBox.TabStop = false;
        this.optionsGroupBox.Text = "Select Option";
        // 
        // userRadioButton
        // 
        this.userRadioButton.AutoSize = true;
        this.userRadioButton.Checked = true;
        this.userRadioButton.Location = new System.Drawing.Point(11, 73);
        this.userRadioButton.Name = "userRadioButton";
        this.userRadioButton.Size = new System.Drawing.Size(159, 17);
        this.userRadioButton.TabIndex = 2;
        this.userRadioButton.TabStop = true;
        this.userRadioButton.Text = "In current users right";
        this.userRadioButton.UseVisualStyleBackColor = true;
        // 
        // userDescriptionLabel
        // 
        this.userDescriptionLabel.AutoSize = true;
        this.userDescriptionLabel.Location = new System.Drawing.Point(8, 22);
        this.userDescriptionLabel.Name = "userDescriptionLabel";
        this.userDescriptionLabel.Size = new System.Drawing.Size(387, 13);
        this.userDescriptionLabel.TabIndex = 1;
        this.userDescriptionLabel.Text = "All the nAsoStore framework resources will be only available for current user.";
        // 
        // globalRadioButton
        // 
        this.globalRadioButton.AutoSize = true;
        this.globalRadioButton.Location = new System.Drawing.Point(11, 49);
        this.globalRadioButton.Name = "globalRadioButton";
        this.globalRadioButton.Size = new System.Drawing.Size(159, 17);
        this.globalRadioButton.TabIndex = 0;
        this.globalRadioButton.Text = "In application data path";
        this.globalRadioButton.UseVisualStyleBackColor = true;
        // 
        // globalDescriptionLabel
        // 
        this.globalDescriptionLabel.AutoSize = true;
        this.globalDescriptionLabel.Location = new System.Drawing.Point(78, 19);
        this.globalDescriptionLabel.Name = "globalDescriptionLabel";
        this.globalDescriptionLabel.Size = new System.Drawing.Size(313, 13);
        this.globalDescriptionLabel.TabIndex = 1;
        this.globalDescriptionLabel.Text = "All the nAsoStore framework resources will be available for all users.";
        // 
        // helpButton
        // 
        this.helpButton.FlatAppearance.BorderSize = 0;
        this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.helpButton.Image = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.ButtonShadow;
        this.helpButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.helpButton.Location = new System.Drawing.Point(17, 3);
        this.helpButton.Name = "helpButton";
        this.helpButton.Size = new System.Drawing.Size(55, 62);
        this.helpButton.TabIndex = 0;
        this.helpButton.UseVisualStyleBackColor = true;
        // 
        // InstallationPathScreen
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.screenParentPanel);
        this.Name = "InstallationPathScreen";
        this.Size = new System.Drawing.Size(679, 370);
        this.screenParentPanel.ResumeLayout(false);
        this.screenParentPanel.PerformLayout();
        this.mainPanel.ResumeLayout(false);
        this.mainPanel.PerformLayout();
        this.optionsGroupBox.ResumeLayout(false);
        this.optionsGroupBox.PerformLayout();
        this.ResumeLayout(false);
    }
    public                                      OptionsPanel()
    {
        InitializeComponent();
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Both radio buttons share the group box, so WinForms keeps at most one checked. The user
    /// button starts checked, so this returns Status.Two until the global button is picked. If
    /// neither is checked, it falls back to Status.One.
    /// </summary>
    internal Status                             SelectedMode
    {
        get
        {
            if (this.globalRadioButton.Checked)
                return Status.One;
            else if (this.userRadioButton.Checked)
                return Status.Two;
            else
                return Status.One;
        }
    }

    #endregion
}
