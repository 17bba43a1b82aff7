/*
 * Fills the settings dialog from the owner's ConfigManager when it is built, and lets Browse put a
 * folder chosen through the owner into the custom-folder box.
 */
using System;
using System.Windows.Forms;

namespace RevisionBackup
{
  /// <summary>
  /// The settings dialog. It only shows the current settings; Form1.showPreferencesDialog reads
  /// the controls back and applies them on OK.
  /// </summary>
  public partial class Preferences : Form
  {
    private Form1 ownerForm;

    public Preferences(Form1 owner)
    {
      InitializeComponent();
      ownerForm = owner;

      ConfigManager config = owner.config;
      // Default is picked only when backupPath equals DefaultBackupPath exactly, and then the text
      // box stays empty; any other path selects the custom choice and is shown.
      if( config.backupPath == ConfigManager.DefaultBackupPath )
      {
        radioButtonDefaultBackupDir.Checked = true;
      }
      else
      {
        radioButtonCustomBackupDir.Checked = true;
        textBoxBackupDir.Text = config.backupPath;
      }
      // The designer limits this control to 1 through 999, and assigning a value outside that
      // range throws.
      numericUpDownMaxRevisions.Value = config.maxRevisions;

      checkBoxSkipHiddenFile.Checked = config.ignoreHiddenFile;
      checkBoxWatchSubDir.Checked = config.watchSubDirectory;
      checkBoxStartOnLoad.Checked = config.startOnLoad;
      checkBoxHideOnLoad.Checked = config.hideOnLoad;
      checkBoxIgnoreNoExt.Checked = config.ignoreNoExt;

      // 1行に1パターン
      checkBoxAllowedFile.Checked = config.allowedFileListEnabled;
      // CRLF is what breaks lines in a multiline TextBox, so ["*.txt", "*.md"] shows as two lines.
      textBoxAllowedFile.Text = string.Join("\r\n", config.allowedFileList);
      checkBoxDeniedFile.Checked = config.deniedFileListEnabled;
      textBoxDeniedFile.Text = string.Join("\r\n", config.deniedFileList);
    }

    private void buttonBrowse_Click(object sender, EventArgs e)
    {
      string browsedPath = ownerForm.browseFolder();
      // An empty result counts as no folder picked and leaves both controls as they were.
      if( browsedPath != "" )
      {
        textBoxBackupDir.Text = browsedPath;
        radioButtonCustomBackupDir.Checked = true;
      }
    }
  }
}
