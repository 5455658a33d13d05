partial class PrintPage
{
    private System.ComponentModel.IContainer components = null;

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
        this.panel1 = new System.Windows.Forms.Panel();
        this.lblHeader = new System.Windows.Forms.Label();
        this.panel3 = new System.Windows.Forms.Panel();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.btnBrowseTool = new System.Windows.Forms.Button();
        this.txtReferenceToolDll = new System.Windows.Forms.TextBox();
        this.lblReferenceToolDll = new System.Windows.Forms.Label();
        this.lblReferenceToolDescription = new System.Windows.Forms.Label();
        this.btnBrowseActivatorExe = new System.Windows.Forms.Button();
        this.txtActivatorExe = new System.Windows.Forms.TextBox();
        this.btnBrowseActivatorDll = new System.Windows.Forms.Button();
        this.txtActivatorDll = new System.Windows.Forms.TextBox();
        this.lblActivatorDllPath = new System.Windows.Forms.Label();
        this.lblActivatorExePath = new System.Windows.Forms.Label();
        this.lblSettingsDescription = new System.Windows.Forms.Label();
        this.btnCoreDll = new System.Windows.Forms.Button();
        this.txtCoreDll = new System.Windows.Forms.TextBox();
        this.btnLocateCastleCore = new System.Windows.Forms.Button();
        this.txtLocateCastleCoreDll = new System.Windows.Forms.TextBox();
        this.lblCastleCoreDllPath = new System.Windows.Forms.Label();
        this.lblCoreDllPath = new System.Windows.Forms.Label();
        this.lblSettingsSubtitle = new System.Windows.Forms.Label();
        this.lblPageTitle = new System.Windows.Forms.Label();
        this.btnClose = new System.Windows.Forms.Button();
        this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
        this.panel1.SuspendLayout();
        this.panel3.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.BackgroundImage = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.PanelBackground;
        this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panel1.Controls.Add(this.lblHeader);
        this.panel1.Controls.Add(this.panel3);
        this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
        this.panel1.Location = new System.Drawing.Point(0, 0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(679, 370);
        this.panel1.TabIndex = 6;
        // 
        // lblHeader
        // 
        this.lblHeader.AutoSize = true;
        this.lblHeader.BackColor = System.Drawing.Color.LightGray;
        this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.lblHeader.Location = new System.Drawing.Point(13, 12);
        this.lblHeader.Name = "lblHeader";
        this.lblHeader.Size = new System.Drawing.Size(280, 17);
        this.lblHeader.TabIndex = 1;
        this.lblHeader.Text = "Barcode Control Suite Configurator";
        // 
        // panel3
        // 
        this.panel3.BackColor = System.Drawing.Color.White;
        this.panel3.Controls.Add(this.groupBox1);
        this.panel3.Controls.Add(this.lblPageTitle);
        this.panel3.Controls.Add(this.btnClose);
        this.panel3.Location = new System.Drawing.Point(-1, 41);
        this.panel3.Name = "panel3";
        this.panel3.Size = new System.Drawing.Size(682, 328);
        this.panel3.TabIndex = 0;
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.btnBrowseTool);
        this.groupBox1.Controls.Add(this.txtReferenceToolDll);
        this.groupBox1.Controls.Add(this.lblReferenceToolDll);
        this.groupBox1.Controls.Add(this.lblReferenceToolDescription);
        this.groupBox1.Controls.Add(this.btnBrowseActivatorExe);
        this.groupBox1.Controls.Add(this.txtActivatorExe);
        this.groupBox1.Controls.Add(this.btnBrowseActivatorDll);
        this.groupBox1.Controls.Add(this.txtActivatorDll);
        this.groupBox1.Controls.Add(this.lblActivatorDllPath);
        this.groupBox1.Controls.Add(this.lblActivatorExePath);
        this.groupBox1.Controls.Add(this.lblSettingsDescription);
        this.groupBox1.Controls.Add(this.btnCoreDll);
        this.groupBox1.Controls.Add(this.txtCoreDll);
        this.groupBox1.Controls.Add(this.btnLocateCastleCore);
        this.groupBox1.Controls.Add(this.txtLocateCastleCoreDll);
        this.groupBox1.Controls.Add(this.lblCastleCoreDllPath);
        this.groupBox1.Controls.Add(this.lblCoreDllPath);
        this.groupBox1.Controls.Add(this.lblSettingsSubtitle);
        this.groupBox1.Location = new System.Drawing.Point(17, 71);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(653, 239);
        this.groupBox1.TabIndex = 2;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Settings";
        // 
        // btnBrowseTool
        // 
        this.btnBrowseTool.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.btnBrowseTool.Location = new System.Drawing.Point(596, 203);
        this.btnBrowseTool.Name = "btnBrowseTool";
        this.btnBrowseTool.Size = new System.Drawing.Size(35, 20);
        this.btnBrowseTool.TabIndex = 19;
        this.btnBrowseTool.Text = "...";
        this.btnBrowseTool.UseVisualStyleBackColor = false;
        this.btnBrowseTool.Click += new System.EventHandler(this.SettingsMaster_ReferenceToolDialog);
        // 
        // txtReferenceToolDll
        // 
        this.txtReferenceToolDll.Location = new System.Drawing.Point(220, 203);
        this.txtReferenceToolDll.Name = "txtReferenceToolDll";
        this.txtReferenceToolDll.Size = new System.Drawing.Size(369, 20);
        this.txtReferenceToolDll.TabIndex = 18;
        // 
        // lblReferenceToolDll
        // 
        this.lblReferenceToolDll.AutoSize = true;
        this.lblReferenceToolDll.Location = new System.Drawing.Point(6, 205);
        this.lblReferenceToolDll.Name = "lblReferenceToolDll";
        this.lblReferenceToolDll.Size = new System.Drawing.Size(206, 13);
        this.lblReferenceToolDll.TabIndex = 17;
        this.lblReferenceToolDll.Text = "Barcode Reference Tool Application Path :";
        // 
        // lblReferenceToolDescription
        // 
        this.lblReferenceToolDescription.AutoSize = true;
        this.lblReferenceToolDescription.Location = new System.Drawing.Point(8, 180);
        this.lblReferenceToolDescription.Name = "lblReferenceToolDescription";
        this.lblReferenceToolDescription.Size = new System.Drawing.Size(128, 13);
        this.lblReferenceToolDescription.TabIndex = 16;
        this.lblReferenceToolDescription.Text = "Barcode Reference Tool :";
        // 
        // btnBrowseActivatorExe
        // 
        this.btnBrowseActivatorExe.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.btnBrowseActivatorExe.Location = new System.Drawing.Point(596, 146);
        this.btnBrowseActivatorExe.Name = "btnBrowseActivatorExe";
        this.btnBrowseActivatorExe.Size = new System.Drawing.Size(35, 20);
        this.btnBrowseActivatorExe.TabIndex = 15;
        this.btnBrowseActivatorExe.Text = "...";
        this.btnBrowseActivatorExe.UseVisualStyleBackColor = false;
        this.btnBrowseActivatorExe.Click += new System.EventHandler(this.SettingsMaster_ActivatorExeDialog);
        // 
        // txtActivatorExe
        // 
        this.txtActivatorExe.Location = new System.Drawing.Point(149, 146);
        this.txtActivatorExe.Name = "txtActivatorExe";
        this.txtActivatorExe.Size = new System.Drawing.Size(440, 20);
        this.txtActivatorExe.TabIndex = 14;
        // 
        // btnBrowseActivatorDll
        // 
        this.btnBrowseActivatorDll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.btnBrowseActivatorDll.Location = new System.Drawing.Point(596, 124);
        this.btnBrowseActivatorDll.Name = "btnBrowseActivatorDll";
        this.btnBrowseActivatorDll.Size = new System.Drawing.Size(35, 20);
        this.btnBrowseActivatorDll.TabIndex = 13;
        this.btnBrowseActivatorDll.Text = "...";
        this.btnBrowseActivatorDll.UseVisualStyleBackColor = false;
        this.btnBrowseActivatorDll.Click += new System.EventHandler(this.SettingsMaster_ActivatorDllDialog);
        // 
        // txtActivatorDll
        // 
        this.txtActivatorDll.Location = new System.Drawing.Point(150, 124);
        this.txtActivatorDll.Name = "txtActivatorDll";
        this.txtActivatorDll.Size = new System.Drawing.Size(439, 20);
        this.txtActivatorDll.TabIndex = 12;
        // 
        // lblActivatorDllPath
        // 
        this.lblActivatorDllPath.AutoSize = true;
        this.lblActivatorDllPath.Location = new System.Drawing.Point(8, 124);
        this.lblActivatorDllPath.Name = "lblActivatorDllPath";
        this.lblActivatorDllPath.Size = new System.Drawing.Size(109, 13);
        this.lblActivatorDllPath.TabIndex = 11;
        this.lblActivatorDllPath.Text = "Activator DLL Path :";
        // 
        // lblActivatorExePath
        // 
        this.lblActivatorExePath.AutoSize = true;
        this.lblActivatorExePath.Location = new System.Drawing.Point(8, 146);
        this.lblActivatorExePath.Name = "lblActivatorExePath";
        this.lblActivatorExePath.Size = new System.Drawing.Size(109, 13);
        this.lblActivatorExePath.TabIndex = 10;
        this.lblActivatorExePath.Text = "Activator EXE Path :";
        // 
        // lblSettingsDescription
        // 
        this.lblSettingsDescription.AutoSize = true;
        this.lblSettingsDescription.Location = new System.Drawing.Point(8, 101);
        this.lblSettingsDescription.Name = "lblSettingsDescription";
        this.lblSettingsDescription.Size = new System.Drawing.Size(198, 13);
        this.lblSettingsDescription.TabIndex = 9;
        this.lblSettingsDescription.Text = "Additional applications and components :";
        // 
        // btnCoreDll
        // 
        this.btnCoreDll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.btnCoreDll.Location = new System.Drawing.Point(596, 67);
        this.btnCoreDll.Name = "btnCoreDll";
        this.btnCoreDll.Size = new System.Drawing.Size(35, 20);
        this.btnCoreDll.TabIndex = 8;
        this.btnCoreDll.Text = "...";
        this.btnCoreDll.UseVisualStyleBackColor = false;
        this.btnCoreDll.Click += new System.EventHandler(this.SettingsMaster_CoreDllDialog);
        // 
        // txtCoreDll
        // 
        this.txtCoreDll.Location = new System.Drawing.Point(149, 67);
        this.txtCoreDll.Name = "txtCoreDll";
        this.txtCoreDll.Size = new System.Drawing.Size(440, 20);
        this.txtCoreDll.TabIndex = 7;
        // 
        // btnLocateCastleCore
        // 
        this.btnLocateCastleCore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.btnLocateCastleCore.Location = new System.Drawing.Point(596, 45);
        this.btnLocateCastleCore.Name = "btnLocateCastleCore";
        this.btnLocateCastleCore.Size = new System.Drawing.Size(35, 20);
        this.btnLocateCastleCore.TabIndex = 6;
        this.btnLocateCastleCore.Text = "...";
        this.btnLocateCastleCore.UseVisualStyleBackColor = false;
        this.btnLocateCastleCore.Click += new System.EventHandler(this.SettingsMaster_LocateCastleCoreDialog);
        // 
        // txtLocateCastleCoreDll
        // 
        this.txtLocateCastleCoreDll.Location = new System.Drawing.Point(150, 45);
        this.txtLocateCastleCoreDll.Name = "txtLocateCastleCoreDll";
        this.txtLocateCastleCoreDll.Size = new System.Drawing.Size(439, 20);
        this.txtLocateCastleCoreDll.TabIndex = 5;
        // 
        // lblCastleCoreDllPath
        // 
        this.lblCastleCoreDllPath.AutoSize = true;
        this.lblCastleCoreDllPath.Location = new System.Drawing.Point(8, 67);
        this.lblCastleCoreDllPath.Name = "lblCastleCoreDllPath";
        this.lblCastleCoreDllPath.Size = new System.Drawing.Size(134, 13);
        this.lblCastleCoreDllPath.TabIndex = 4;
        this.lblCastleCoreDllPath.Text = "Castle.Core DLL Location :";
        // 
        // lblCoreDllPath
        // 
        this.lblCoreDllPath.AutoSize = true;
        this.lblCoreDllPath.Location = new System.Drawing.Point(8, 45);
        this.lblCoreDllPath.Name = "lblCoreDllPath";
        this.lblCoreDllPath.Size = new System.Drawing.Size(135, 13);
        this.lblCoreDllPath.TabIndex = 3;
        this.lblCoreDllPath.Text = "Barcode Core DLL Path :";
        // 
        // lblSettingsSubtitle
        // 
        this.lblSettingsSubtitle.AutoSize = true;
        this.lblSettingsSubtitle.Location = new System.Drawing.Point(8, 22);
        this.lblSettingsSubtitle.Name = "lblSettingsSubtitle";
        this.lblSettingsSubtitle.Size = new System.Drawing.Size(169, 13);
        this.lblSettingsSubtitle.TabIndex = 1;
        this.lblSettingsSubtitle.Text = "Sub-applications and components";
        // 
        // lblPageTitle
        // 
        this.lblPageTitle.AutoSize = true;
        this.lblPageTitle.Location = new System.Drawing.Point(78, 19);
        this.lblPageTitle.Name = "lblPageTitle";
        this.lblPageTitle.Size = new System.Drawing.Size(266, 13);
        this.lblPageTitle.TabIndex = 1;
        this.lblPageTitle.Text = "";
        // 
        // btnClose
        // 
        this.btnClose.FlatAppearance.BorderSize = 0;
        this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnClose.Image = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.ToolbarShadow;
        this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btnClose.Location = new System.Drawing.Point(17, 3);
        this.btnClose.Name = "btnClose";
        this.btnClose.Size = new System.Drawing.Size(55, 62);
        this.btnClose.TabIndex = 0;
        this.btnClose.UseVisualStyleBackColor = true;
        // 
        // SettingsMaster
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panel1);
        this.Name = "SettingsMaster";
        this.Size = new System.Drawing.Size(679, 370);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.panel3.ResumeLayout(false);
        this.panel3.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.ResumeLayout(false);

    }

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lblHeader;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label lblSettingsSubtitle;
    private System.Windows.Forms.Label lblPageTitle;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Label lblCoreDllPath;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.Button btnCoreDll;
    private System.Windows.Forms.TextBox txtCoreDll;
    private System.Windows.Forms.Button btnLocateCastleCore;
    private System.Windows.Forms.TextBox txtLocateCastleCoreDll;
    private System.Windows.Forms.Label lblCastleCoreDllPath;
    private System.Windows.Forms.Label lblSettingsDescription;
    private System.Windows.Forms.Button btnBrowseActivatorExe;
    private System.Windows.Forms.TextBox txtActivatorExe;
    private System.Windows.Forms.Button btnBrowseActivatorDll;
    private System.Windows.Forms.TextBox txtActivatorDll;
    private System.Windows.Forms.Label lblActivatorDllPath;
    private System.Windows.Forms.Label lblActivatorExePath;
    private System.Windows.Forms.Button btnBrowseTool;
    private System.Windows.Forms.TextBox txtReferenceToolDll;
    private System.Windows.Forms.Label lblReferenceToolDll;
    private System.Windows.Forms.Label lblReferenceToolDescription;
}
