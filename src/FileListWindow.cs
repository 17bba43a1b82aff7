using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RevisionBackup
{
  /// <summary>
  /// Lists the backups recorded in ConfigManager.detailList. Form1 creates it once and shows it
  /// again each time, so closing only hides it.
  /// </summary>
  public partial class FileListWindow : Form
  {
    private Form1 ownerForm;

    public FileListWindow(Form1 owner)
    {
      InitializeComponent();
      ownerForm = owner;
    }

    /// <summary>
    /// Rebuilds the list from the given entries, or from the whole backup list when list is null.
    /// Must run on the UI thread.
    /// </summary>
    public void refreshListView(List<FileDetail> list)
    {
      if( list == null )
      {
        list = ownerForm.config.detailList;
      }
      listViewFiles.BeginUpdate();
      listViewFiles.Items.Clear();
      foreach( FileDetail detail in list )
      {
        listViewFiles.Items.Add(new ListViewItem(new string[] { detail.orgFilepath, detail.createdDateTime.ToString(), detail.filename }));
      }
      listViewFiles.EndUpdate();
    }

    private void FileListWindow_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The close box only hides the window, so the next Show still works.
      if( e.CloseReason == CloseReason.UserClosing )
      {
        e.Cancel = true;
        this.Hide();
      }
    }
  }
}
