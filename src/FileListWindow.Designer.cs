namespace RevisionBackup
{
  partial class FileListWindow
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
      this.listViewFiles = new System.Windows.Forms.ListView();
      this.columnHeaderOriginal = new System.Windows.Forms.ColumnHeader();
      this.columnHeaderCreated = new System.Windows.Forms.ColumnHeader();
      this.columnHeaderBackup = new System.Windows.Forms.ColumnHeader();
      this.SuspendLayout();
      // 
      // listViewFiles
      // 
      this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeaderOriginal,
        this.columnHeaderCreated,
        this.columnHeaderBackup});
      this.listViewFiles.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listViewFiles.FullRowSelect = true;
      this.listViewFiles.Location = new System.Drawing.Point(0, 0);
      this.listViewFiles.Name = "listViewFiles";
      this.listViewFiles.Size = new System.Drawing.Size(584, 262);
      this.listViewFiles.TabIndex = 0;
      this.listViewFiles.UseCompatibleStateImageBehavior = false;
      this.listViewFiles.View = System.Windows.Forms.View.Details;
      // 
      // columnHeaderOriginal
      // 
      this.columnHeaderOriginal.Text = "元のファイル";
      this.columnHeaderOriginal.Width = 240;
      // 
      // columnHeaderCreated
      // 
      this.columnHeaderCreated.Text = "バックアップ日時";
      this.columnHeaderCreated.Width = 130;
      // 
      // columnHeaderBackup
      // 
      this.columnHeaderBackup.Text = "バックアップファイル";
      this.columnHeaderBackup.Width = 200;
      // 
      // FileListWindow
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(584, 262);
      this.Controls.Add(this.listViewFiles);
      this.Name = "FileListWindow";
      this.Text = "バックアップ一覧";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FileListWindow_FormClosing);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.ListView listViewFiles;
    private System.Windows.Forms.ColumnHeader columnHeaderOriginal;
    private System.Windows.Forms.ColumnHeader columnHeaderCreated;
    private System.Windows.Forms.ColumnHeader columnHeaderBackup;
  }
}
