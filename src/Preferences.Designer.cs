namespace RevisionBackup
{
  partial class Preferences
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
      this.groupBoxBackupDir = new System.Windows.Forms.GroupBox();
      this.radioButtonDefaultBackupDir = new System.Windows.Forms.RadioButton();
      this.radioButtonCustomBackupDir = new System.Windows.Forms.RadioButton();
      this.textBoxBackupDir = new System.Windows.Forms.TextBox();
      this.buttonBrowse = new System.Windows.Forms.Button();
      this.labelMaxRevisions = new System.Windows.Forms.Label();
      this.numericUpDownMaxRevisions = new System.Windows.Forms.NumericUpDown();
      this.checkBoxSkipHiddenFile = new System.Windows.Forms.CheckBox();
      this.checkBoxIgnoreNoExt = new System.Windows.Forms.CheckBox();
      this.checkBoxWatchSubDir = new System.Windows.Forms.CheckBox();
      this.checkBoxStartOnLoad = new System.Windows.Forms.CheckBox();
      this.checkBoxHideOnLoad = new System.Windows.Forms.CheckBox();
      this.checkBoxAllowedFile = new System.Windows.Forms.CheckBox();
      this.textBoxAllowedFile = new System.Windows.Forms.TextBox();
      this.checkBoxDeniedFile = new System.Windows.Forms.CheckBox();
      this.textBoxDeniedFile = new System.Windows.Forms.TextBox();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.groupBoxBackupDir.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxRevisions)).BeginInit();
      this.SuspendLayout();
      // 
      // groupBoxBackupDir
      // 
      this.groupBoxBackupDir.Controls.Add(this.radioButtonDefaultBackupDir);
      this.groupBoxBackupDir.Controls.Add(this.radioButtonCustomBackupDir);
      this.groupBoxBackupDir.Controls.Add(this.textBoxBackupDir);
      this.groupBoxBackupDir.Controls.Add(this.buttonBrowse);
      this.groupBoxBackupDir.Location = new System.Drawing.Point(12, 12);
      this.groupBoxBackupDir.Name = "groupBoxBackupDir";
      this.groupBoxBackupDir.Size = new System.Drawing.Size(360, 95);
      this.groupBoxBackupDir.TabIndex = 0;
      this.groupBoxBackupDir.TabStop = false;
      this.groupBoxBackupDir.Text = "バックアップ保管フォルダー";
      // 
      // radioButtonDefaultBackupDir
      // 
      this.radioButtonDefaultBackupDir.AutoSize = true;
      this.radioButtonDefaultBackupDir.Location = new System.Drawing.Point(13, 20);
      this.radioButtonDefaultBackupDir.Name = "radioButtonDefaultBackupDir";
      this.radioButtonDefaultBackupDir.TabIndex = 0;
      this.radioButtonDefaultBackupDir.Text = "既定のフォルダー";
      this.radioButtonDefaultBackupDir.UseVisualStyleBackColor = true;
      // 
      // radioButtonCustomBackupDir
      // 
      this.radioButtonCustomBackupDir.AutoSize = true;
      this.radioButtonCustomBackupDir.Location = new System.Drawing.Point(13, 42);
      this.radioButtonCustomBackupDir.Name = "radioButtonCustomBackupDir";
      this.radioButtonCustomBackupDir.TabIndex = 1;
      this.radioButtonCustomBackupDir.Text = "指定したフォルダー";
      this.radioButtonCustomBackupDir.UseVisualStyleBackColor = true;
      // 
      // textBoxBackupDir
      // 
      this.textBoxBackupDir.Location = new System.Drawing.Point(13, 64);
      this.textBoxBackupDir.Name = "textBoxBackupDir";
      this.textBoxBackupDir.Size = new System.Drawing.Size(268, 19);
      this.textBoxBackupDir.TabIndex = 2;
      // 
      // buttonBrowse
      // 
      this.buttonBrowse.Location = new System.Drawing.Point(287, 61);
      this.buttonBrowse.Name = "buttonBrowse";
      this.buttonBrowse.Size = new System.Drawing.Size(60, 24);
      this.buttonBrowse.TabIndex = 3;
      this.buttonBrowse.Text = "参照";
      this.buttonBrowse.UseVisualStyleBackColor = true;
      this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
      // 
      // labelMaxRevisions
      // 
      this.labelMaxRevisions.AutoSize = true;
      this.labelMaxRevisions.Location = new System.Drawing.Point(12, 120);
      this.labelMaxRevisions.Name = "labelMaxRevisions";
      this.labelMaxRevisions.TabIndex = 1;
      this.labelMaxRevisions.Text = "保存するリビジョン数";
      // 
      // numericUpDownMaxRevisions
      // 
      this.numericUpDownMaxRevisions.Location = new System.Drawing.Point(150, 118);
      this.numericUpDownMaxRevisions.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
      this.numericUpDownMaxRevisions.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numericUpDownMaxRevisions.Name = "numericUpDownMaxRevisions";
      this.numericUpDownMaxRevisions.Size = new System.Drawing.Size(60, 19);
      this.numericUpDownMaxRevisions.TabIndex = 2;
      this.numericUpDownMaxRevisions.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // checkBoxSkipHiddenFile
      // 
      this.checkBoxSkipHiddenFile.AutoSize = true;
      this.checkBoxSkipHiddenFile.Location = new System.Drawing.Point(14, 145);
      this.checkBoxSkipHiddenFile.Name = "checkBoxSkipHiddenFile";
      this.checkBoxSkipHiddenFile.TabIndex = 3;
      this.checkBoxSkipHiddenFile.Text = "隠しファイルを無視する";
      this.checkBoxSkipHiddenFile.UseVisualStyleBackColor = true;
      // 
      // checkBoxIgnoreNoExt
      // 
      this.checkBoxIgnoreNoExt.AutoSize = true;
      this.checkBoxIgnoreNoExt.Location = new System.Drawing.Point(14, 167);
      this.checkBoxIgnoreNoExt.Name = "checkBoxIgnoreNoExt";
      this.checkBoxIgnoreNoExt.TabIndex = 4;
      this.checkBoxIgnoreNoExt.Text = "拡張子のないファイルを無視する";
      this.checkBoxIgnoreNoExt.UseVisualStyleBackColor = true;
      // 
      // checkBoxWatchSubDir
      // 
      this.checkBoxWatchSubDir.AutoSize = true;
      this.checkBoxWatchSubDir.Location = new System.Drawing.Point(14, 189);
      this.checkBoxWatchSubDir.Name = "checkBoxWatchSubDir";
      this.checkBoxWatchSubDir.TabIndex = 5;
      this.checkBoxWatchSubDir.Text = "サブフォルダーも監視する";
      this.checkBoxWatchSubDir.UseVisualStyleBackColor = true;
      // 
      // checkBoxStartOnLoad
      // 
      this.checkBoxStartOnLoad.AutoSize = true;
      this.checkBoxStartOnLoad.Location = new System.Drawing.Point(14, 211);
      this.checkBoxStartOnLoad.Name = "checkBoxStartOnLoad";
      this.checkBoxStartOnLoad.TabIndex = 6;
      this.checkBoxStartOnLoad.Text = "起動時にモニタリングを開始する";
      this.checkBoxStartOnLoad.UseVisualStyleBackColor = true;
      // 
      // checkBoxHideOnLoad
      // 
      this.checkBoxHideOnLoad.AutoSize = true;
      this.checkBoxHideOnLoad.Location = new System.Drawing.Point(14, 233);
      this.checkBoxHideOnLoad.Name = "checkBoxHideOnLoad";
      this.checkBoxHideOnLoad.TabIndex = 7;
      this.checkBoxHideOnLoad.Text = "起動時にウィンドウを表示しない";
      this.checkBoxHideOnLoad.UseVisualStyleBackColor = true;
      // 
      // checkBoxAllowedFile
      // 
      this.checkBoxAllowedFile.AutoSize = true;
      this.checkBoxAllowedFile.Location = new System.Drawing.Point(14, 260);
      this.checkBoxAllowedFile.Name = "checkBoxAllowedFile";
      this.checkBoxAllowedFile.TabIndex = 8;
      this.checkBoxAllowedFile.Text = "次のファイルのみ対象にする";
      this.checkBoxAllowedFile.UseVisualStyleBackColor = true;
      // 
      // textBoxAllowedFile
      // 
      this.textBoxAllowedFile.Location = new System.Drawing.Point(14, 282);
      this.textBoxAllowedFile.Multiline = true;
      this.textBoxAllowedFile.Name = "textBoxAllowedFile";
      this.textBoxAllowedFile.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.textBoxAllowedFile.Size = new System.Drawing.Size(175, 80);
      this.textBoxAllowedFile.TabIndex = 9;
      // 
      // checkBoxDeniedFile
      // 
      this.checkBoxDeniedFile.AutoSize = true;
      this.checkBoxDeniedFile.Location = new System.Drawing.Point(197, 260);
      this.checkBoxDeniedFile.Name = "checkBoxDeniedFile";
      this.checkBoxDeniedFile.TabIndex = 10;
      this.checkBoxDeniedFile.Text = "次のファイルは対象外にする";
      this.checkBoxDeniedFile.UseVisualStyleBackColor = true;
      // 
      // textBoxDeniedFile
      // 
      this.textBoxDeniedFile.Location = new System.Drawing.Point(197, 282);
      this.textBoxDeniedFile.Multiline = true;
      this.textBoxDeniedFile.Name = "textBoxDeniedFile";
      this.textBoxDeniedFile.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.textBoxDeniedFile.Size = new System.Drawing.Size(175, 80);
      this.textBoxDeniedFile.TabIndex = 11;
      // 
      // buttonOK
      // 
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(216, 375);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(75, 24);
      this.buttonOK.TabIndex = 12;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(297, 375);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 24);
      this.buttonCancel.TabIndex = 13;
      this.buttonCancel.Text = "キャンセル";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // Preferences
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(384, 411);
      this.Controls.Add(this.groupBoxBackupDir);
      this.Controls.Add(this.labelMaxRevisions);
      this.Controls.Add(this.numericUpDownMaxRevisions);
      this.Controls.Add(this.checkBoxSkipHiddenFile);
      this.Controls.Add(this.checkBoxIgnoreNoExt);
      this.Controls.Add(this.checkBoxWatchSubDir);
      this.Controls.Add(this.checkBoxStartOnLoad);
      this.Controls.Add(this.checkBoxHideOnLoad);
      this.Controls.Add(this.checkBoxAllowedFile);
      this.Controls.Add(this.textBoxAllowedFile);
      this.Controls.Add(this.checkBoxDeniedFile);
      this.Controls.Add(this.textBoxDeniedFile);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Preferences";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "環境設定";
      this.groupBoxBackupDir.ResumeLayout(false);
      this.groupBoxBackupDir.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxRevisions)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.GroupBox groupBoxBackupDir;
    public System.Windows.Forms.RadioButton radioButtonDefaultBackupDir;
    public System.Windows.Forms.RadioButton radioButtonCustomBackupDir;
    public System.Windows.Forms.TextBox textBoxBackupDir;
    private System.Windows.Forms.Button buttonBrowse;
    private System.Windows.Forms.Label labelMaxRevisions;
    public System.Windows.Forms.NumericUpDown numericUpDownMaxRevisions;
    public System.Windows.Forms.CheckBox checkBoxSkipHiddenFile;
    public System.Windows.Forms.CheckBox checkBoxIgnoreNoExt;
    public System.Windows.Forms.CheckBox checkBoxWatchSubDir;
    public System.Windows.Forms.CheckBox checkBoxStartOnLoad;
    public System.Windows.Forms.CheckBox checkBoxHideOnLoad;
    public System.Windows.Forms.CheckBox checkBoxAllowedFile;
    public System.Windows.Forms.TextBox textBoxAllowedFile;
    public System.Windows.Forms.CheckBox checkBoxDeniedFile;
    public System.Windows.Forms.TextBox textBoxDeniedFile;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
  }
}
