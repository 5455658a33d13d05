partial class MainForm
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.Panel panHeader;
	private System.Windows.Forms.Panel panFooter;
	private System.Windows.Forms.GroupBox groupBox1;
	private System.Windows.Forms.PictureBox ptbPowered;
	private System.Windows.Forms.PictureBox ptbLogo;
	private System.Windows.Forms.Panel panLeftBar;
	private System.Windows.Forms.Button btnQuit;
	private System.Windows.Forms.PictureBox ptbHelp;
	private System.Windows.Forms.Panel panContent;
	private ResultListView work;
	private OptionsPanel appPage;
	private ModeSelectionPanel msoPage;
	private PrintPage linkPage;
	private System.Windows.Forms.Button btnApply;
	private System.Windows.Forms.Button btnGenerate;
	private System.Windows.Forms.Button btnProceed;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
		this.panHeader = new System.Windows.Forms.Panel();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.ptbPowered = new System.Windows.Forms.PictureBox();
		this.ptbLogo = new System.Windows.Forms.PictureBox();
		this.panFooter = new System.Windows.Forms.Panel();
		this.btnGenerate = new System.Windows.Forms.Button();
		this.btnApply = new System.Windows.Forms.Button();
		this.btnProceed = new System.Windows.Forms.Button();
		this.btnQuit = new System.Windows.Forms.Button();
		this.ptbHelp = new System.Windows.Forms.PictureBox();
		this.panLeftBar = new System.Windows.Forms.Panel();
		this.panContent = new System.Windows.Forms.Panel();
		this.appPage = new OptionsPanel();
		this.msoPage = new ModeSelectionPanel();
		this.linkPage = new PrintPage();
		this.work = new ResultListView();
		this.panHeader.SuspendLayout();
		this.groupBox1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.ptbPowered)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.ptbLogo)).BeginInit();
		this.panFooter.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.ptbHelp)).BeginInit();
		this.panContent.SuspendLayout();
		this.SuspendLayout();
		// 
		// panHeader
		// 
		this.panHeader.Controls.Add(this.groupBox1);
		this.panHeader.Dock = System.Windows.Forms.DockStyle.Top;
		this.panHeader.Location = new System.Drawing.Point(0, 0);
		this.panHeader.Name = "panHeader";
		this.panHeader.Size = new System.Drawing.Size(830, 83);
		this.panHeader.TabIndex = 0;
		// 
		// groupBox1
		// 
		this.groupBox1.BackColor = System.Drawing.Color.White;
		this.groupBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
		this.groupBox1.Controls.Add(this.ptbPowered);
		this.groupBox1.Controls.Add(this.ptbLogo);
		this.groupBox1.Location = new System.Drawing.Point(-15, -32);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(881, 109);
		this.groupBox1.TabIndex = 0;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "";
		// 
		// ptbPowered
		// 
		this.ptbPowered.Image = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.nbarcode;
		this.ptbPowered.Location = new System.Drawing.Point(16, 31);
		this.ptbPowered.Name = "ptbPowered";
		this.ptbPowered.Size = new System.Drawing.Size(568, 71);
		this.ptbPowered.TabIndex = 4;
		this.ptbPowered.TabStop = false;
		// 
		// ptbLogo
		// 
		this.ptbLogo.Image = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.PanelBackground;
		this.ptbLogo.ImageLocation = "";
		this.ptbLogo.Location = new System.Drawing.Point(-97, 20);
		this.ptbLogo.Name = "ptbLogo";
		this.ptbLogo.Size = new System.Drawing.Size(1082, 72);
		this.ptbLogo.TabIndex = 1;
		this.ptbLogo.TabStop = false;
		// 
		// panFooter
		// 
		this.panFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
		this.panFooter.Controls.Add(this.btnGenerate);
		this.panFooter.Controls.Add(this.btnApply);
		this.panFooter.Controls.Add(this.btnProceed);
		this.panFooter.Controls.Add(this.ptbHelp);
		this.panFooter.Controls.Add(this.btnQuit);
		this.panFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panFooter.Location = new System.Drawing.Point(0, 459);
		this.panFooter.Name = "panFooter";
		this.panFooter.Size = new System.Drawing.Size(830, 37);
		this.panFooter.TabIndex = 1;
		// 
		// btnGenerate
		// 
		this.btnGenerate.Location = new System.Drawing.Point(749, 8);
		this.btnGenerate.Name = "btnGenerate";
		this.btnGenerate.Size = new System.Drawing.Size(75, 23);
		this.btnGenerate.TabIndex = 4;
		this.btnGenerate.Text = "            ";
		this.btnGenerate.UseVisualStyleBackColor = true;
		this.btnGenerate.Click += new System.EventHandler(this.GenerateClick);
		// 
		// btnApply
		// 
		this.btnApply.Enabled = false;
		this.btnApply.Location = new System.Drawing.Point(662, 8);
		this.btnApply.Name = "btnApply";
		this.btnApply.Size = new System.Drawing.Size(75, 23);
		this.btnApply.TabIndex = 3;
		this.btnApply.Text = "    ";
		this.btnApply.UseVisualStyleBackColor = true;
		this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
		// 
		// btnProceed
		// 
		this.btnProceed.Enabled = false;
		this.btnProceed.Location = new System.Drawing.Point(508, 8);
		this.btnProceed.Name = "btnProceed";
		this.btnProceed.Size = new System.Drawing.Size(75, 23);
		this.btnProceed.TabIndex = 2;
		this.btnProceed.Text = "    ";
		this.btnProceed.UseVisualStyleBackColor = true;
		this.btnProceed.Click += new System.EventHandler(this.btnProceed_Click);
		// 
		// btnQuit
		// 
		this.btnQuit.Location = new System.Drawing.Point(585, 8);
		this.btnQuit.Name = "btnQuit";
		this.btnQuit.Size = new System.Drawing.Size(75, 23);
		this.btnQuit.TabIndex = 0;
		this.btnQuit.Text = "      ";
		this.btnQuit.UseVisualStyleBackColor = true;
		this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
		// 
		// ptbHelp
		// 
		this.ptbHelp.Image = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.HeaderGraphic;
		this.ptbHelp.Location = new System.Drawing.Point(3, 3);
		this.ptbHelp.Name = "ptbHelp";
		this.ptbHelp.Size = new System.Drawing.Size(45, 34);
		this.ptbHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
		this.ptbHelp.TabIndex = 1;
		this.ptbHelp.TabStop = false;
		this.ptbHelp.Click += new System.EventHandler(this.ptbHelp_Click);
		this.ptbHelp.DragEnter += new System.Windows.Forms.DragEventHandler(this.ptbHelp_DragEnter);
		this.ptbHelp.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ptbHelp_MouseClick);
		this.ptbHelp.MouseEnter += new System.EventHandler(this.ptbHelp_MouseEnter);
		this.ptbHelp.MouseLeave += new System.EventHandler(this.ptbHelp_MouseLeave);
		this.ptbHelp.MouseHover += new System.EventHandler(this.ptbHelp_MouseEnter);
		this.ptbHelp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ptbHelp_MouseUp);
		// 
		// panLeftBar
		// 
		this.panLeftBar.BackColor = System.Drawing.Color.White;
		this.panLeftBar.BackgroundImage = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.GridPattern;
		this.panLeftBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.panLeftBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panLeftBar.Location = new System.Drawing.Point(3, 83);
		this.panLeftBar.Name = "panLeftBar";
		this.panLeftBar.Size = new System.Drawing.Size(136, 370);
		this.panLeftBar.TabIndex = 2;
		// 
		// panContent
		// 
		this.panContent.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.panContent.Controls.Add(appPage);
		this.panContent.Controls.Add(msoPage);
		this.panContent.Controls.Add(linkPage);
		this.panContent.Controls.Add(this.work);
		this.panContent.ForeColor = System.Drawing.SystemColors.ControlText;
		this.panContent.Location = new System.Drawing.Point(145, 83);
		this.panContent.Name = "panContent";
		this.panContent.Size = new System.Drawing.Size(679, 370);
		this.panContent.TabIndex = 5;
		// 
		// appPage
		// 
		this.appPage.Location = new System.Drawing.Point(0, 0);
		this.appPage.Name = "AppPage";
		this.appPage.Size = new System.Drawing.Size(679, 370);
		this.appPage.TabIndex = 3;
		// 
		// linkPage
		// 
		this.linkPage.Location = new System.Drawing.Point(0, 0);
		this.linkPage.Name = "linkPage";
		this.linkPage.Size = new System.Drawing.Size(679, 370);
		this.linkPage.TabIndex = 1;
		// 
		// msoPage
		// 
		this.msoPage.Location = new System.Drawing.Point(0, 0);
		this.msoPage.Name = "msoPage";
		this.msoPage.Size = new System.Drawing.Size(679, 370);
		this.msoPage.TabIndex = 2;
		// 
		// work
		// 
		this.work.BackColor = System.Drawing.Color.LightGray;
		this.work.Location = new System.Drawing.Point(0, 0);
		this.work.Name = "work";
		this.work.Size = new System.Drawing.Size(679, 370);
		this.work.TabIndex = 0;
		// 
		// MainForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.White;
		this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.ClientSize = new System.Drawing.Size(830, 496);
		this.Controls.Add(this.panContent);
		this.Controls.Add(this.panLeftBar);
		this.Controls.Add(this.panFooter);
		this.Controls.Add(this.panHeader);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.MaximizeBox = false;
		this.Name = "ProgramDesigner";
		this.Text = "ProgramDesigner";
		this.panHeader.ResumeLayout(false);
		this.groupBox1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.ptbPowered)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.ptbLogo)).EndInit();
		this.panFooter.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.ptbHelp)).EndInit();
		this.panContent.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
