namespace RevisionBackup
{
  partial class Form1
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
      this.textBoxTarget = new System.Windows.Forms.TextBox();
      this.listBoxLog = new System.Windows.Forms.ListBox();
      this.labelLog = new System.Windows.Forms.Label();
      this.buttonPreferences = new System.Windows.Forms.Button();
      this.buttonFileList = new System.Windows.Forms.Button();
      this.buttonStop = new System.Windows.Forms.Button();
      this.buttonStart = new System.Windows.Forms.Button();
      this.buttonTarget = new System.Windows.Forms.Button();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.labelStatus = new System.Windows.Forms.Label();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.backupFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.groupBox1.SuspendLayout();
      this.contextMenuStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // textBoxTarget
      // 
      this.textBoxTarget.BackColor = System.Drawing.Color.White;
      this.textBoxTarget.Location = new System.Drawing.Point(13, 25);
      this.textBoxTarget.Name = "textBoxTarget";
      this.textBoxTarget.ReadOnly = true;
      this.textBoxTarget.Size = new System.Drawing.Size(268, 19);
      this.textBoxTarget.TabIndex = 6;
      this.textBoxTarget.Text = "（選択して下さい）";
      // 
      // listBoxLog
      // 
      this.listBoxLog.FormattingEnabled = true;
      this.listBoxLog.HorizontalScrollbar = true;
      this.listBoxLog.ItemHeight = 12;
      this.listBoxLog.Location = new System.Drawing.Point(12, 130);
      this.listBoxLog.Name = "listBoxLog";
      this.listBoxLog.ScrollAlwaysVisible = true;
      this.listBoxLog.Size = new System.Drawing.Size(360, 160);
      this.listBoxLog.TabIndex = 13;
      // 
      // labelLog
      // 
      this.labelLog.AutoSize = true;
      this.labelLog.Location = new System.Drawing.Point(13, 115);
      this.labelLog.Name = "labelLog";
      this.labelLog.Size = new System.Drawing.Size(29, 12);
      this.labelLog.TabIndex = 14;
      this.labelLog.Text = "Log: ";
      this.labelLog.Click += new System.EventHandler(this.labelLog_Click);
      // 
      // buttonPreferences
      // 
      this.buttonPreferences.Image = global::RevisionBackup.Properties.Resources.gear_16xLG;
      this.buttonPreferences.Location = new System.Drawing.Point(342, 78);
      this.buttonPreferences.Name = "buttonPreferences";
      this.buttonPreferences.Size = new System.Drawing.Size(30, 30);
      this.buttonPreferences.TabIndex = 16;
      this.toolTip1.SetToolTip(this.buttonPreferences, "環境設定");
      this.buttonPreferences.UseVisualStyleBackColor = true;
      this.buttonPreferences.Click += new System.EventHandler(this.buttonPreferences_Click);
      // 
      // buttonFileList
      // 
      this.buttonFileList.Image = global::RevisionBackup.Properties.Resources.FileGroup_10135_16x;
      this.buttonFileList.Location = new System.Drawing.Point(306, 78);
      this.buttonFileList.Name = "buttonFileList";
      this.buttonFileList.Size = new System.Drawing.Size(30, 30);
      this.buttonFileList.TabIndex = 15;
      this.toolTip1.SetToolTip(this.buttonFileList, "バックアップ一覧");
      this.buttonFileList.UseVisualStyleBackColor = true;
      this.buttonFileList.Click += new System.EventHandler(this.buttonFileList_Click);
      // 
      // buttonStop
      // 
      this.buttonStop.Enabled = false;
      this.buttonStop.Image = global::RevisionBackup.Properties.Resources.Symbols_Stop_16xLG;
      this.buttonStop.Location = new System.Drawing.Point(58, 78);
      this.buttonStop.Name = "buttonStop";
      this.buttonStop.Size = new System.Drawing.Size(40, 30);
      this.buttonStop.TabIndex = 5;
      this.toolTip1.SetToolTip(this.buttonStop, "停止");
      this.buttonStop.UseVisualStyleBackColor = true;
      this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
      // 
      // buttonStart
      // 
      this.buttonStart.Image = global::RevisionBackup.Properties.Resources.Symbols_Play_16xLG;
      this.buttonStart.Location = new System.Drawing.Point(12, 78);
      this.buttonStart.Name = "buttonStart";
      this.buttonStart.Size = new System.Drawing.Size(40, 30);
      this.buttonStart.TabIndex = 2;
      this.toolTip1.SetToolTip(this.buttonStart, "開始");
      this.buttonStart.UseVisualStyleBackColor = true;
      this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
      // 
      // buttonTarget
      // 
      this.buttonTarget.Location = new System.Drawing.Point(287, 22);
      this.buttonTarget.Name = "buttonTarget";
      this.buttonTarget.Size = new System.Drawing.Size(60, 24);
      this.buttonTarget.TabIndex = 1;
      this.buttonTarget.Text = "選択";
      this.buttonTarget.UseVisualStyleBackColor = true;
      this.buttonTarget.Click += new System.EventHandler(this.buttonTarget_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.textBoxTarget);
      this.groupBox1.Controls.Add(this.buttonTarget);
      this.groupBox1.Location = new System.Drawing.Point(12, 12);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Padding = new System.Windows.Forms.Padding(10);
      this.groupBox1.Size = new System.Drawing.Size(360, 60);
      this.groupBox1.TabIndex = 17;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "対象フォルダ";
      // 
      // labelStatus
      // 
      this.labelStatus.AutoSize = true;
      this.labelStatus.Location = new System.Drawing.Point(109, 87);
      this.labelStatus.Name = "labelStatus";
      this.labelStatus.Size = new System.Drawing.Size(71, 12);
      this.labelStatus.TabIndex = 18;
      this.labelStatus.Text = "状態: 停止中";
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.backupFilesToolStripMenuItem,
        this.preferencesToolStripMenuItem,
        this.toolStripSeparator1,
        this.exitToolStripMenuItem});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new System.Drawing.Size(173, 76);
      // 
      // backupFilesToolStripMenuItem
      // 
      this.backupFilesToolStripMenuItem.Name = "backupFilesToolStripMenuItem";
      this.backupFilesToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
      this.backupFilesToolStripMenuItem.Text = "バックアップ一覧";
      this.backupFilesToolStripMenuItem.Click += new System.EventHandler(this.backupFilesToolStripMenuItem_Click);
      // 
      // preferencesToolStripMenuItem
      // 
      this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
      this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
      this.preferencesToolStripMenuItem.Text = "環境設定";
      this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click_1);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
      this.exitToolStripMenuItem.Text = "終了";
      this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click_1);
      // 
      // Form1
      // 
      this.AcceptButton = this.buttonTarget;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(384, 302);
      this.ContextMenuStrip = this.contextMenuStrip1;
      this.Controls.Add(this.labelStatus);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.buttonPreferences);
      this.Controls.Add(this.buttonFileList);
      this.Controls.Add(this.labelLog);
      this.Controls.Add(this.listBoxLog);
      this.Controls.Add(this.buttonStop);
      this.Controls.Add(this.buttonStart);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "Form1";
      this.Text = "RevisionBackup";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
      this.Load += new System.EventHandler(this.Form1_Load);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.contextMenuStrip1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Button buttonTarget;
    private System.Windows.Forms.Button buttonStart;
    private System.Windows.Forms.Button buttonStop;
    private System.Windows.Forms.TextBox textBoxTarget;
    private System.Windows.Forms.ListBox listBoxLog;
    private System.Windows.Forms.Label labelLog;
    private System.Windows.Forms.Button buttonFileList;
    private System.Windows.Forms.Button buttonPreferences;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Label labelStatus;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem backupFilesToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
  }
}
