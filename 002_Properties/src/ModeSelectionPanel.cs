/// <summary>
/// A two-option user control that reports which of its radio buttons is checked as a Phase value
/// through GetSelectedMode. The constructor must run InitializeComponent first, because that
/// creates both buttons and checks opt1 by default.
/// </summary>
public class ModeSelectionPanel : System.Windows.Forms.UserControl
{
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Panel pnlContainer;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.Panel pnlBlock;
    private System.Windows.Forms.GroupBox grpOptions;
    private System.Windows.Forms.RadioButton opt1;
    private System.Windows.Forms.Label lblDescription1;
    private System.Windows.Forms.RadioButton opt2;
    private System.Windows.Forms.Label lblDescription;
    private System.Windows.Forms.Button btnIcon;

    public ModeSelectionPanel()
    {
        InitializeComponent();
    }

    internal Phase GetSelectedMode()
    {
        // opt2 is tested first and yields Phase.One, then opt1 yields Phase.Two, and if neither is
        // checked the result is also Phase.One.
        return opt2.Checked ? Phase.One : opt1.Checked ? Phase.Two : Phase.One;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.pnlContainer = new System.Windows.Forms.Panel();
        this.lblTitle = new System.Windows.Forms.Label();
        this.pnlBlock = new System.Windows.Forms.Panel();
        this.grpOptions = new System.Windows.Forms.GroupBox();
        this.opt1 = new System.Windows.Forms.RadioButton();
        this.lblDescription1 = new System.Windows.Forms.Label();
        this.opt2 = new System.Windows.Forms.RadioButton();
        this.lblDescription = new System.Windows.Forms.Label();
        this.btnIcon = new System.Windows.Forms.Button();
        this.pnlContainer.SuspendLayout();
        this.pnlBlock.SuspendLayout();
        this.grpOptions.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlContainer
        // 
        this.pnlContainer.BackgroundImage = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.PanelBackground;
        this.pnlContainer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.pnlContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlContainer.Controls.Add(this.lblTitle);
        this.pnlContainer.Controls.Add(this.pnlBlock);
        this.pnlContainer.ForeColor = System.Drawing.SystemColors.ControlText;
        this.pnlContainer.Location = new System.Drawing.Point(0, 0);
        this.pnlContainer.Name = "pnlContainer";
        this.pnlContainer.Size = new System.Drawing.Size(679, 370);
        this.pnlContainer.TabIndex = 4;
        // 
        // lblTitle
        // 
        this.lblTitle.AutoSize = true;
        this.lblTitle.BackColor = System.Drawing.Color.LightGray;
        this.lblTitle.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.lblTitle.Location = new System.Drawing.Point(13, 12);
        this.lblTitle.Name = "lblTitle";
        this.lblTitle.Size = new System.Drawing.Size(256, 17);
        this.lblTitle.TabIndex = 1;
        this.lblTitle.Text = "Valrozo Barcode Configurator";
        // 
        // pnlBlock
        // 
        this.pnlBlock.BackColor = System.Drawing.Color.White;
        this.pnlBlock.Controls.Add(this.grpOptions);
        this.pnlBlock.Controls.Add(this.lblDescription);
        this.pnlBlock.Controls.Add(this.btnIcon);
        this.pnlBlock.Location = new System.Drawing.Point(-1, 41);
        this.pnlBlock.Name = "pnlBlock";
        this.pnlBlock.Size = new System.Drawing.Size(682, 328);
        this.pnlBlock.TabIndex = 0;
        // 
        // grpOptions
        // 
        this.grpOptions.Controls.Add(this.opt1);
        this.grpOptions.Controls.Add(this.lblDescription1);
        this.grpOptions.Controls.Add(this.opt2);
        this.grpOptions.Location = new System.Drawing.Point(17, 71);
        this.grpOptions.Name = "grpOptions";
        this.grpOptions.Size = new System.Drawing.Size(653, 149);
        this.grpOptions.TabIndex = 2;
        this.grpOptions.TabStop = false;
        this.grpOptions.Text = "OPTIONS";
        // 
        // opt1
        // 
        this.opt1.AutoSize = true;
        this.opt1.Checked = true;
        this.opt1.Location = new System.Drawing.Point(11, 73);
        this.opt1.Name = "opt1";
        this.opt1.Size = new System.Drawing.Size(200, 17);
        this.opt1.TabIndex = 2;
        this.opt1.TabStop = true;
        this.opt1.Text = "Load configuration interactively";
        this.opt1.UseVisualStyleBackColor = true;
        // 
        // lblDescription1
        // 
        this.lblDescription1.AutoSize = true;
        this.lblDescription1.Location = new System.Drawing.Point(8, 22);
        this.lblDescription1.Name = "lblDescription1";
        this.lblDescription1.Size = new System.Drawing.Size(264, 13);
        this.lblDescription1.TabIndex = 1;
        this.lblDescription1.Text = "The Barcode server can be configured in 3 different ways.";
        // 
        // opt2
        // 
        this.opt2.AutoSize = true;
        this.opt2.Location = new System.Drawing.Point(11, 49);
        this.opt2.Name = "opt2";
        this.opt2.Size = new System.Drawing.Size(200, 17);
        this.opt2.TabIndex = 0;
        this.opt2.Text = "Load default configuration";
        this.opt2.UseVisualStyleBackColor = true;
        // 
        // lblDescription
        // 
        this.lblDescription.AutoSize = true;
        this.lblDescription.Location = new System.Drawing.Point(78, 19);
        this.lblDescription.Name = "lblDescription";
        this.lblDescription.Size = new System.Drawing.Size(208, 13);
        this.lblDescription.TabIndex = 1;
        this.lblDescription.Text = "Welcome to Barcode Configuration Utility";
        // 
        // btnIcon
        // 
        this.btnIcon.FlatAppearance.BorderSize = 0;
        this.btnIcon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnIcon.Image = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.ModeIcon;
        this.btnIcon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btnIcon.Location = new System.Drawing.Point(17, 3);
        this.btnIcon.Name = "btnIcon";
        this.btnIcon.Size = new System.Drawing.Size(55, 62);
        this.btnIcon.TabIndex = 0;
        this.btnIcon.UseVisualStyleBackColor = true;
        // 
        // ModeSelectionPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.pnlContainer);
        this.Name = "WelcomePanel";
        this.Size = new System.Drawing.Size(679, 370);
        this.pnlContainer.ResumeLayout(false);
        this.pnlContainer.PerformLayout();
        this.pnlBlock.ResumeLayout(false);
        this.pnlBlock.PerformLayout();
        this.grpOptions.ResumeLayout(false);
        this.grpOptions.PerformLayout();
        this.ResumeLayout(false);

    }
}
