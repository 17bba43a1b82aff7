/*
 * NUnit tests that drive the app through its own forms and files. Each class but RuleTests derives
 * from AppTest, so it starts from default settings and empty folders; a test sets config fields,
 * creates Form1 or MyNotifyIcon, and pumps the message loop until the saved list, the files or the
 * controls reach the expected state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using RevisionBackup;

public class StartTests : AppTest
{
  [Test]
  public void startShowsMainWindowWithSettingsAndBackupList()
  {
    File.WriteAllText(settingsFile, "<setting><preferences><watch loc=\"" + target + "\"/><backup loc=\"" + backup + "\"/></preferences></setting>");
    config.backupPath = backup;
    recordBackup("a.txt", "a_1.txt");
    // Dropping the in-memory config means the assertions pass only if startup reads settings.xml
    // and the saved backup list back from disk.
    newConfig();

    new MyNotifyIcon();

    Form1 form = Application.OpenForms.OfType<Form1>().Single();
    Assert.That(form.Visible);
    Assert.That(form.Text, Is.EqualTo("RevisionBackup 1.0.0"));
    Assert.That(control<TextBox>(form, "textBoxTarget").Text, Is.EqualTo(target));
    Assert.That(form.config.detailList.Select(d => d.filename), Is.EqualTo(new[] { "a_1.txt" }));
  }
}

public class BackupTests : AppTest
{
  Form1 form;

  [SetUp]
  public void startWatching()
  {
    Directory.CreateDirectory(Path.Combine(target, "sub dir"));
    config.targetPath = target;
    config.backupPath = backup;
    // With two revisions kept, a third save must delete the oldest backup; the folder name with a
    // space checks that the relative path carries into the backup folder.
    config.maxRevisions = 2;
    form = new Form1();
    control<Button>(form, "buttonStart").PerformClick();
    // The stop button being enabled is taken as the sign that watching has begun, so no file is
    // written before it.
    pumpUntil(() => control<Button>(form, "buttonStop").Enabled);
  }

  [Test]
  public void changedFileIsBackedUpAndOnlyTheNewestRevisionsKept()
  {
    string file = Path.Combine(target, "sub dir", "notes 1.txt");
    for( int revision = 1; revision <= 3; revision++ )
    {
      File.WriteAllText(file, "revision " + revision);
      // Waiting for each content to appear in the saved list keeps every write backed up before
      // the next one overwrites the file.
      pumpUntil(() => config.loadBackup().Any(d => File.ReadAllText(Path.Combine(backup, d.filename)) == "revision " + revision));
    }

    List<FileDetail> saved = config.loadBackup();
    // After the third backup three entries share the path and 3 > 2, so the first, holding
    // "revision 1", is removed from the list and from disk.
    Assert.That(saved.Select(d => File.ReadAllText(Path.Combine(backup, d.filename))), Is.EqualTo(new[] { "revision 2", "revision 3" }));
    Assert.That(saved.Select(d => d.orgFilepath), Is.All.EqualTo(file));
    Assert.That(saved.Select(d => Path.GetDirectoryName(Path.Combine(backup, d.filename))), Is.All.EqualTo(Path.Combine(backup, "sub dir")));
    Assert.That(Directory.GetFiles(Path.Combine(backup, "sub dir")), Has.Length.EqualTo(2), "the oldest backup file is deleted");
    Assert.That(form.lastFile, Is.EqualTo(file));
  }

  [Test]
  public void oneSaveSeenOnTwoTicksMakesOneRevision()
  {
    string file = Path.Combine(target, "a.txt");
    DateTime saved = new DateTime(2024, 1, 2, 3, 4, 5);
    File.WriteAllText(file, "saved once");
    // The write time is pinned so that touching it again reports the same path and time, which the
    // duplicate check in WorkItem drops.
    File.SetLastWriteTime(file, saved);
    pumpUntil(() => config.loadBackup().Count == 1);
    File.SetLastWriteTime(file, saved);
    pumpFor(2500);

    Assert.That(config.loadBackup(), Has.Count.EqualTo(1));
  }

  [Test]
  public void deniedHiddenAndExtensionlessFilesAreSkipped()
  {
    File.WriteAllText(Path.Combine(target, "work.tmp"), "denied");
    File.WriteAllText(Path.Combine(target, ".hidden.txt"), "hidden");
    File.WriteAllText(Path.Combine(target, "README"), "no extension");
    // Time for the three skipped files to be handled before kept.txt, so a backup of any of them
    // would already be in the list.
    pumpFor(2500);
    File.WriteAllText(Path.Combine(target, "kept.txt"), "kept");
    pumpUntil(() => config.loadBackup().Count > 0);
    pumpFor(1500);

    Assert.That(config.loadBackup().Select(d => Path.GetFileName(d.orgFilepath)), Is.EqualTo(new[] { "kept.txt" }));
  }
}

public class PreferencesTests : AppTest
{
  [Test]
  public void dialogShowsCurrentSettingsAndOkSavesChanges()
  {
    config.backupPath = backup;
    config.maxRevisions = 5;
    config.allowedFileListEnabled = true;
    config.allowedFileList = new List<string> { "*.txt", "*.md" };
    Form1 form = new Form1();
    string shownDir = null, shownAllowed = null;
    bool shownCustom = false;
    decimal shownMax = 0;

    // Registered before showPreferencesDialog because the dialog is modal and that call returns
    // only after the handler presses OK.
    whenShown(f => f is Preferences, f =>
    {
      Preferences dlg = (Preferences)f;
      shownCustom = dlg.radioButtonCustomBackupDir.Checked;
      shownDir = dlg.textBoxBackupDir.Text;
      shownMax = dlg.numericUpDownMaxRevisions.Value;
      shownAllowed = dlg.textBoxAllowedFile.Text;
      dlg.radioButtonDefaultBackupDir.Checked = true;
      dlg.numericUpDownMaxRevisions.Value = 7;
      dlg.checkBoxSkipHiddenFile.Checked = false;
      dlg.textBoxDeniedFile.Text = "*.bak\r\n*.tmp";
      // The allow list is switched off yet edited, to check that OK saves its text anyway.
      dlg.checkBoxAllowedFile.Checked = false;
      dlg.textBoxAllowedFile.Text = "*.txt\r\n*.csv";
      control<Button>(dlg, "buttonOK").PerformClick();
    });
    form.showPreferencesDialog();

    Assert.That(shownCustom && shownDir == backup && shownMax == 5);
    Assert.That(shownAllowed.Replace("\r\n", "\n"), Is.EqualTo("*.txt\n*.md"));
    Assert.That(config.backupPath, Is.EqualTo(ConfigManager.DefaultBackupPath));
    Assert.That(config.maxRevisions, Is.EqualTo(7));
    Assert.That(config.ignoreHiddenFile, Is.False);
    Assert.That(config.deniedFileList, Is.EqualTo(new[] { "*.bak", "*.tmp" }));
    Assert.That(config.allowedFileListEnabled, Is.False);
    Assert.That(config.allowedFileList, Is.EqualTo(new[] { "*.txt", "*.csv" }), "a disabled list keeps its edits");
    // OK has already written settings.xml by now, with list patterns joined by LF.
    Assert.That(File.ReadAllText(settingsFile), Does.Contain("<maxRevisions value=\"7\" />").And.Contain("*.bak\n*.tmp"));
  }

  [Test]
  public void missingCustomBackupFolderIsRefusedAndNothingChanges()
  {
    config.backupPath = backup;
    Form1 form = new Form1();
    string refusal = null;

    whenShown(f => f is Preferences, f =>
    {
      Preferences dlg = (Preferences)f;
      // The custom choice is already selected because backupPath differs from the default, so only
      // the text must point at a folder that does not exist.
      dlg.textBoxBackupDir.Text = Path.Combine(backup, "missing");
      dlg.numericUpDownMaxRevisions.Value = 9;
      control<Button>(dlg, "buttonOK").PerformClick();
    });
    whenShown(f => f.Text == "Error", f =>
    {
      refusal = f.Text;
      f.Close();
    });
    form.showPreferencesDialog();

    Assert.That(refusal, Is.EqualTo("Error"));
    Assert.That(config.backupPath, Is.EqualTo(backup));
    // 3 is what a fresh ConfigManager holds, so the 9 typed in the dialog was not applied.
    Assert.That(config.maxRevisions, Is.EqualTo(3));
    Assert.That(File.Exists(settingsFile), Is.False);
  }
}

public class FileListWindowTests : AppTest
{
  [Test]
  public void listsEachBackupAndShowsAgainAfterClose()
  {
    config.backupPath = backup;
    recordBackup("a.txt", "a_1.txt");
    recordBackup("b.txt", "b_1.txt");
    newConfig();
    config.backupPath = backup;
    Form1 form = new Form1();
    Button listButton = control<Button>(form, "buttonFileList");

    listButton.PerformClick();
    // Close from code has CloseReason.UserClosing, so FileListWindow only hides and the second
    // click can show it again.
    form.fileListWindow.Close();
    listButton.PerformClick();

    ListView list = control<ListView>(form.fileListWindow, "listViewFiles");
    Assert.That(form.fileListWindow.Visible);
    // Sub-item 2 is the backup file name and the item text is the original path, in the order
    // recordBackup added them.
    Assert.That(list.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text), Is.EqualTo(new[] { "a_1.txt", "b_1.txt" }));
    Assert.That(list.Items[0].Text, Is.EqualTo(Path.Combine(target, "a.txt")));
  }
}

public class SettingsTests : AppTest
{
  [Test]
  public void settingsSavedAtExitComeBackAtTheNextStart()
  {
    // The timer ticks only once Application.Run is pumping, changes settings and the window
    // position, then calls Application.Exit, so the real save on exit runs before newConfig
    // discards the instance.
    System.Windows.Forms.Timer exit = new System.Windows.Forms.Timer();
    exit.Tick += delegate
    {
      exit.Dispose();
      config.targetPath = target;
      config.backupPath = backup;
      config.maxRevisions = 4;
      config.watchSubDirectory = false;
      config.startOnLoad = true;
      config.hideOnLoad = true;
      config.allowedFileListEnabled = true;
      config.allowedFileList = new List<string> { "*.txt", "*.md" };
      config.deniedFileListEnabled = false;
      config.deniedFileList = new List<string> { "*.bak" };
      config.ownerForm.Location = new Point(120, 80);
      Application.Exit();
    };
    exit.Start();
    Application.Run(new MyNotifyIcon());
    newConfig();

    Form1 form = new Form1();

    Assert.That(form.Location, Is.EqualTo(new Point(120, 80)));
    Assert.That(config.targetPath, Is.EqualTo(target));
    Assert.That(config.backupPath, Is.EqualTo(backup));
    Assert.That(config.maxRevisions, Is.EqualTo(4));
    Assert.That(config.watchSubDirectory, Is.False);
    Assert.That(config.allowedFileList, Is.EqualTo(new[] { "*.txt", "*.md" }));
    Assert.That(config.deniedFileListEnabled, Is.False);
    Assert.That(config.deniedFileList, Is.EqualTo(new[] { "*.bak" }), "a disabled deny list keeps its patterns");
    // startOnLoad was saved as true, so the reloaded form starts watching without a click.
    pumpUntil(() => control<Button>(form, "buttonStop").Enabled);
  }
}

public class RuleTests
{
  [Test]
  public void wildCardListMatchesAnyPatternAndEscapesRegexCharacters()
  {
    List<string> filters = new List<string> { "*.bak", "*.tmp" };
    Assert.That(Form1.listWildCardMatch("work.tmp", filters));
    Assert.That(Form1.listWildCardMatch("work.txt", filters), Is.False);
    Assert.That(Form1.listWildCardMatch("work.tmp", new List<string>()), Is.False);
    // The characters +, ( and ) are taken literally rather than as regex syntax, and ? matches the
    // single 1.
    Assert.That(Form1.wildCardMatch("a+b(1).txt", "a+b(?).txt"));
  }
}
