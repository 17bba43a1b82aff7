/*
 * Watches a chosen folder and turns each changed, created or renamed file into a background work
 * item. The watcher's events are marshaled to the form's thread and only add paths to fileStack,
 * which drops duplicates. A WinForms timer drains that list once a second on the same thread, so
 * the list needs no lock. Each path then goes to its own WorkItem on the thread pool. The form
 * also loads and saves settings and the backup list through the shared ConfigManager, applies the
 * preferences dialog, and writes a timestamped log. A user close only hides the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using RevisionBackup.Properties;

namespace RevisionBackup
{
  public partial class Form1 : Form
  {
    /// <summary>
    /// Matches setLastAddedItem, so that method can re-invoke itself on the UI thread.
    /// </summary>
    private delegate void setLastAddedItemDelegate(string filepath, DateTime datetime);
    private const int ERROR_SHARING_VIOLATION = 32;
    private const int ERROR_LOCK_VIOLATION = 33;

    /// <summary>
    /// Non-null only while monitoring. bgw_DoWork checks it to refuse a second start, stopWatching
    /// nulls it, and showPreferencesDialog uses it to decide whether to restart.
    /// </summary>
    private FileSystemWatcher watcher;

    public ConfigManager config;

    public FileListWindow fileListWindow;
    /// <summary>
    /// Set by other code. The next timer tick saves the backup list once and clears the flag, so
    /// any number of requests within one second cost a single save.
    /// </summary>
    public bool saveRequest = false;

    string prevFile = "";
    DateTime prevTime = DateTime.Now;

    /// <summary>
    /// A Forms timer ticks on the UI thread, which is the same thread the watcher events are
    /// marshaled to.
    /// </summary>
    System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();
  
    /// <summary>
    /// Pending paths collected between ticks. A file touched several times in one second appears
    /// only once.
    /// </summary>
    List<string> fileStack = new List<string>();

    /// <summary>
    /// Written only through setLastAddedItem, which always runs on the UI thread.
    /// </summary>
    public string lastFile = "";
    public DateTime lastDateTime = DateTime.Now;
    #region Constructer

    public Form1() // Constructer
    {
      InitializeComponent();
      config = ConfigManager.getInstance();
      // The config must be fetched before loadConfig and loadBackup, because both of those read
      // and fill it.
      config.ownerForm = this;

      // max number of threads in thread pool.
      ThreadPool.SetMaxThreads(4, 256); //Max 4 running at once, let rest queue

      // Caption Setting
      this.Text = Application.ProductName + " " + Application.ProductVersion;

      // Create SubWindow
      fileListWindow = new FileListWindow(this);

      // Config Load
      loadConfig();

      //// バックアップ情報ファイル一覧をロードする
      config.detailList = config.loadBackup();
      // The list window is refreshed only after detailList has been replaced, so it shows the
      // entries just loaded.
      fileListWindow.refreshListView(null);

      // targetPath was filled by loadConfig above. This replaces the designer's placeholder text.
      textBoxTarget.Text = config.targetPath;

      // startWatching's worker Invokes on this form, which fails while the handle doesn't exist.
      this.CreateHandle();
      if( config.startOnLoad )
      {
        startWatching();
      }

      // When hidden, the form stays reachable through the tray icon's menu.
      if( config.hideOnLoad )
      {
        this.Hide();
      }
      else
      {
        this.Show();
      }

      // タイマーイベント作成
      timer1.Tick += new EventHandler(timer1_Tick);
      // タイマー周期をセット(1000ms ==> 1秒ごと)
      timer1.Interval = 1000;
      // タイマースタート
      timer1.Start();
    }

    /// <summary>
    /// Runs every 1000 ms. It queues the pending files first, then performs any save that was
    /// requested.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      // do file process
      resolveStack();

      // Fileリストセーブ
      if( saveRequest )
      {
        config.saveBackup();
        saveRequest = false;
      }
    }

    #endregion
    #region Process on Each Files

    /// <summary>
    /// Contains is a linear, case-sensitive scan. A path that differs only in letter case counts as
    /// a separate entry.
    /// </summary>
    public void stackFile(string filepath)
    {
      if( !fileStack.Contains(filepath) )
      {
        fileStack.Add(filepath);
      }
    }
    /// <summary>
    /// The loop only queues thread-pool work, so it returns quickly. Clearing afterwards empties
    /// the list for the next second. For example, if a.txt changes three times and b.txt is created
    /// within one tick, the list is [a.txt, b.txt] and two work items are queued.
    /// </summary>
    public void resolveStack()
    {
      if( fileStack.Count > 0 )
      {
        for( int i = 0; i < fileStack.Count; i++ )
        {
          registerFile(fileStack[i]);
        }
        fileStack.Clear();  // clear
      }
    }

    public string browseFolder()
    {
      FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

      // ダイアログの説明文を指定する
      folderBrowserDialog1.Description = "フォルダーの選択";
      folderBrowserDialog1.ShowNewFolderButton = false;
      // [新しいフォルダーを作成する] ボタンを表示する
      folderBrowserDialog1.ShowNewFolderButton = true;

      // ダイアログを表示する
      DialogResult result = folderBrowserDialog1.ShowDialog();

      // Any result other than OK yields an empty string, and callers treat "" as cancelled.
      if( result == DialogResult.OK )
      {
        // 選択されたディレクトリを表示する
        return folderBrowserDialog1.SelectedPath;
      }
      else
      {
        return string.Empty;
      }
    }

    private void buttonTarget_Click(object sender, EventArgs e)
    {
      string browsedPath = browseFolder();
      // The target can only change while monitoring is stopped, because startWatching disables
      // this button. The new path is saved at once.
      if( browsedPath != "" )
      {
        textBoxTarget.Text = browsedPath;
        config.targetPath = browsedPath;
        saveConfig();
      }
    }

    #endregion

    #region Watching Process

    // Watch Start
    private void buttonStart_Click(object sender, EventArgs e)
    {
      startWatching();
    }

    // Watch Start
    private void startWatching()
    {
      // Checks and watcher setup run on a BackgroundWorker. Its UI updates go through Invoke,
      // which is why the constructor creates the handle first.
      BackgroundWorker aWorker = new BackgroundWorker();
      aWorker.DoWork += new DoWorkEventHandler(bgw_DoWork);
      aWorker.WorkerSupportsCancellation = true;
      aWorker.RunWorkerAsync();
    }

    // Watch Start
    private void bgw_DoWork(object sender, DoWorkEventArgs e)
    {
      // Already monitoring, so a second start is a no-op and no second watcher is created.
      if( watcher != null )
      {
        // 監視中なので何もしない
        return;
      }

      // Checks run in a fixed order: empty target, empty backup path, missing target, missing
      // backup folder. The first failure shows a message and returns. watcher stays null, so the
      // Start button stays enabled.
      if( config.targetPath == "" )
      {
        MessageBox.Show("対象のフォルダーが指定されていません。", "Error");
        return;
      }
      if( config.backupPath == "" )
      {
        MessageBox.Show("バックアップ先が指定されていません。", "Error");
        return;
      }
      if( !Directory.Exists(config.targetPath + @"\") )
      {
        MessageBox.Show("対象のフォルダーが存在しません。", "Error");
        return;
      }
      if( !Directory.Exists(config.backupPath + @"\") )
      {
        MessageBox.Show("バックアップ先フォルダーが存在しません。" + config.backupPath, "Error");
        return;
      }

      watcher = new FileSystemWatcher();
      watcher.Path = config.targetPath;
      // 更新日時、ファイル名の変更を監視する場合
      watcher.NotifyFilter = (NotifyFilters.FileName | NotifyFilters.Size | NotifyFilters.LastWrite);
      // すべてのファイルを対象とする場合
      watcher.Filter = "";
      // Marshals Changed, Created and Renamed onto the form's thread. The handlers and
      // resolveStack therefore never touch fileStack at the same time.
      watcher.SynchronizingObject = this;

      // Read only when the watcher is built. This is why showPreferencesDialog restarts monitoring
      // after the settings change.
      watcher.IncludeSubdirectories = config.watchSubDirectory;

      // ファイルの更新時のイベントハンドラの追加
      watcher.Changed += new FileSystemEventHandler(watcher_Changed);
      // Created shares the Changed handler, and the switch there tells the two apart.
      watcher.Created += new FileSystemEventHandler(watcher_Changed);
      // ファイル名変更時のイベントハンドラの追加
      watcher.Renamed += new RenamedEventHandler(watcher_Renamed); // ファイル名変更のフック

      // フォルダ・ファイルの変更通知の受信を開始
      this.Invoke((MethodInvoker)delegate()
      {
        // Events are enabled only after the watcher is fully configured, and the controls are
        // switched in the same UI-thread call.
        watcher.EnableRaisingEvents = true;
        addLog("モニタリングを開始しました。");

        //これ以上変更しないように無効
        textBoxTarget.Enabled = false;
        buttonTarget.Enabled = false;
        buttonStart.Enabled = false;
        buttonStop.Enabled = true;

        labelStatus.Text = "状態: モニタリング中";
      });

    }

    // Watch Stop
    public void stopWatching()
    {
      // Works from the UI thread. With no watcher it still resets the controls and logs the stop.
      if( watcher != null )
      {
        // dispose
        watcher.EnableRaisingEvents = false;  // disable
        watcher.Dispose();                    // dispose
        // Nulling the field allows bgw_DoWork to build a fresh watcher on the next start.
        watcher = null;
      }
      textBoxTarget.Enabled = true;
      buttonTarget.Enabled = true;
      buttonStart.Enabled = true;
      buttonStop.Enabled = false;

      labelStatus.Text = "状態: 停止中";

      addLog("モニタリングを停止しました。");
    }

    // Watch Stop
    private void buttonStop_Click(object sender, EventArgs e)
    {
      stopWatching();
    }

    // Watcher.Chanded Event
    private void watcher_Changed(object source, FileSystemEventArgs e)
    {
      // Only Changed and Created are subscribed to this handler in bgw_DoWork. Both queue the full
      // path.
      switch( e.ChangeType )
      {
        case WatcherChangeTypes.Changed:    // ファイルの変更
          stackFile(e.FullPath);
          break;
        case WatcherChangeTypes.Created: // ファイルの作成
          stackFile(e.FullPath);
          break;
        case WatcherChangeTypes.Deleted: // ファイルの削除. 現在では使用せず.
          break;
        default:
          break;
      }

    }

    /// <summary>
    /// Tries a file first, then a directory, and does nothing and logs nothing when neither exists.
    /// Directory.Delete without the recursive flag fails on a non-empty folder, and that failure is
    /// caught and logged.
    /// </summary>
    public void deleteFile(string filepath)
    {
      string filename = Path.GetFileName(filepath);

      // 同名のファイルがあるか
      if( File.Exists(filepath) )
      {
        // 存在すれば削除実行
        try
        {
          File.Delete(filepath);
          addLog(filename + " を削除しました。");
        }
        catch( Exception )
        {
          addLog(filename + " の削除に失敗しました。");
        }
      }
      else if( Directory.Exists(filepath + @"\") )
      {
        // 存在すれば削除実行
        try
        {
          Directory.Delete(filepath + @"\");
          addLog(filename + " を削除しました。");
        }
        catch( Exception )
        {
          addLog(filename + " の削除に失敗しました。");
        }
      }
    }

    // Watcher.Renamed Event
    private void watcher_Renamed(object source, RenamedEventArgs e)
    {
      //新しいファイル
      stackFile(e.FullPath);
    }

    // ProcessOnChane
    private void registerFile(string filepath)
    {
      // Each path gets its own WorkItem on the thread pool, so the backup work happens off the UI
      // thread.
      WorkItem item = new WorkItem(filepath);
      item._owner = this;
      ThreadPool.QueueUserWorkItem(new WaitCallback(item.WorkerProcess));
    }

    // ファイルパスから重複数を返す
    public static int countSameFiles(string filepath, List<FileDetail> detailList)
    {
      // Counts exact, case-sensitive matches on orgFilepath. For example, entries [C:\a.txt,
      // C:\b.txt, C:\a.txt] give 2 for C:\a.txt and 0 for C:\A.txt.
      int cnt = 0;
      for( int i = 0; i < detailList.Count; i++ )
      {
        if( filepath == detailList[i].orgFilepath )
        {
          cnt++;
        }
      }

      return cnt;
    }

    #endregion

    #region Common function

    private string getRelativeUri(string parent, string filepath)
    {
      // The trailing backslash makes Uri treat the parent as a directory. Without it,
      // MakeRelativeUri would drop the parent's last segment.
      Uri parentUri = new Uri(parent + @"\");
      Uri filepathUri = new Uri(filepath);
      // For example, parent C:\work and file C:\work\sub\a b.txt give "sub/a%20b.txt". Unescaping
      // turns that into "sub/a b.txt", and the next line makes it "sub\a b.txt".
      string relativeUri = Uri.UnescapeDataString(parentUri.MakeRelativeUri(filepathUri).ToString());
      relativeUri = relativeUri.Replace("/", @"\");

      return relativeUri;
    }

    #endregion

    #region Log Management

    /// <summary>
    /// Safe to call from worker threads. Invoke blocks until the line is added on the UI thread.
    /// </summary>
    public void addLog(string msg)
    {
      MethodInvoker invoker = new MethodInvoker(
        delegate
        {
          listBoxLog.Items.Add(DateTime.Now.ToString() + " " + msg);
          // Integer division gives the number of fully visible rows. For example, a 156-pixel
          // client area with 12-pixel items gives 13 rows, and 20 items give TopIndex
          // max(20-13+1,0)=8. Fewer items than rows give 0.
          int visibleCount = listBoxLog.ClientSize.Height / listBoxLog.ItemHeight;
          listBoxLog.TopIndex = Math.Max(listBoxLog.Items.Count - visibleCount + 1, 0);
        }
      );
      if( this.InvokeRequired )
      {
        this.Invoke(invoker);
      }
      else
      {
        invoker(); // MethodInvokerを実行
      }

    }

    #endregion

    private void Form1_Load(object sender, EventArgs e)
    {
    }


    private void buttonFileList_Click(object sender, EventArgs e)
    {
      fileListWindow.Activate();
      fileListWindow.Show();
    }

    #region Save Load Config and Backup Files

    private void buttonPreferences_Click(object sender, EventArgs e)
    {
      // 環境設定ダイアログ
      showPreferencesDialog();

    }

    /// <summary>
    /// Saves the file list first, then the settings. MyNotifyIcon calls this when the application
    /// exits.
    /// </summary>
    public void save()
    {
      saveFileList();
      saveConfig();
    }
    
    public void saveFileList()
    {
      config.saveBackup();
    }
    public void saveConfig()
    {
      config.savePref();
    }
    public void loadConfig()
    {
      config.loadPref();
      // Location is only honoured on the first show when StartPosition is Manual.
      this.StartPosition = FormStartPosition.Manual;
      this.Location = new System.Drawing.Point(config.x, config.y);
    }
    #endregion

    private void Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The title-bar close button only hides the window, so monitoring continues in the
      // background.
      if( e.CloseReason == CloseReason.UserClosing )
      {
        e.Cancel = true;
        setVisible(false);
      }
      else
      {
        e.Cancel = false;
        // Application.Exit itself closes the form with ApplicationExitCall: calling it again there
        // recurses without end under Mono.
        if( e.CloseReason != CloseReason.ApplicationExitCall )
        {
          Application.Exit();
        }
      }
    }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      exitApplication();
    }

    private void toggleVisibleToolStripMenuItem_Click(object sender, EventArgs e)
    {
      toggleVisible();
    }
    public void toggleVisible()
    {
      if( this.Visible )
      {
        setVisible(false);
      }
      else
      {
        setVisible(true);
      }
    }
    /// <summary>
    /// Activate after Show brings the window to the front, not just onto the screen.
    /// </summary>
    private void setVisible(bool value)
    {
      if( value )
      {
        this.Show();
        this.Activate();
      }
      else
      {
        this.Hide();
      }

    }

    private void Form1_Shown(object sender, EventArgs e)
    {

    }

    private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      toggleVisible();
    }

    private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
    {
      showPreferencesDialog();
    }
    /// <summary>
    /// Settings are applied only on OK. An invalid custom backup folder aborts before anything else
    /// is applied, leaving every earlier setting unchanged.
    /// </summary>
    public void showPreferencesDialog()
    {
      Preferences dlg = new Preferences(this);

      dlg.ShowDialog();
      if( dlg.DialogResult == DialogResult.OK )
      {
        // バックアップ保管フォルダーの確認
        if( dlg.radioButtonDefaultBackupDir.Checked )
        {
          config.backupPath = ConfigManager.DefaultBackupPath;
        }
        else
        {
          if( dlg.textBoxBackupDir.Text != "" && Directory.Exists(dlg.textBoxBackupDir.Text + @"\") )
          {
            // OK
            config.backupPath = dlg.textBoxBackupDir.Text;
          }
          else
          {
            MessageBox.Show("無効なバックアップ保管フォルダーです。", "Error");
            dlg.Dispose();
            return;
          }
        }
        // The control's decimal Value is cast to int.
        config.maxRevisions = (int)dlg.numericUpDownMaxRevisions.Value;

        config.ignoreHiddenFile = dlg.checkBoxSkipHiddenFile.Checked;
        config.watchSubDirectory = dlg.checkBoxWatchSubDir.Checked;
        config.startOnLoad = dlg.checkBoxStartOnLoad.Checked;
        config.hideOnLoad = dlg.checkBoxHideOnLoad.Checked;

        config.ignoreNoExt = dlg.checkBoxIgnoreNoExt.Checked;
        if( dlg.checkBoxAllowedFile.Checked )
        {
          config.allowedFileListEnabled = true;
          config.allowedFileList.Clear();
        }
        else
        {
          config.allowedFileListEnabled = false;
        }
        // A disabled list keeps its edited patterns too. Each line becomes one pattern. A trailing
        // newline leaves an empty entry, and an empty pattern matches every name.
        config.allowedFileList = dlg.textBoxAllowedFile.Text.Replace("\r\n", "\n").Split('\n').ToList<string>();
        if( dlg.checkBoxDeniedFile.Checked )
        {
          config.deniedFileListEnabled = true;
          config.deniedFileList.Clear();
        }
        else
        {
          config.deniedFileListEnabled = false;
        }
        // Split the same way as the allowed list, one pattern per line.
        config.deniedFileList = dlg.textBoxDeniedFile.Text.Replace("\r\n", "\n").Split('\n').ToList<string>();

        if( dlg.checkBoxHideOnLoad.Checked )
        {
          config.hideOnLoad = true;
        }
        else
        {
          config.hideOnLoad = false;
        }

        saveConfig();
        //// バックアップ情報ファイル一覧をロードする
        config.detailList = config.loadBackup();
        fileListWindow.refreshListView(null);

        // Restarts only if monitoring was active. startWatching checks the new paths again, so a
        // bad path leaves monitoring stopped, with a message.
        if( watcher != null )
        {
          stopWatching();
          startWatching();
        }
      }
      // Disposed last, because the values above are read from the dialog's controls.
      dlg.Dispose();
    }
    private void buttonExit_Click(object sender, EventArgs e)
    {
      if( MessageBox.Show("アプリケーションを終了します。よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK )
        exitApplication();
    }
    /// <summary>
    /// Escapes every regex character, then turns the escaped * into a lazy ".*?" and the escaped ?
    /// into a single character. The pattern is not anchored and is case-sensitive. For example,
    /// "*.txt" becomes ".*?\.txt", which also matches "a.txt.bak".
    /// </summary>
    static public bool wildCardMatch(string str, string filter)
    {
      // Escape
      filter = Regex.Escape(filter);

      // エスケープされたワイルドカードを復元
      filter = filter.Replace(@"\*", ".*?");
      filter = filter.Replace(@"\?", ".");

      // Regexオブジェクト作成
      Regex regex = new Regex(filter);

      return regex.IsMatch(str);
    }
    /// <summary>
    /// Returns true on the first matching filter, and false for an empty list.
    /// </summary>
    static public bool listWildCardMatch(string str, List<string> filters)
    {
      foreach( string filter in filters )
      {
        if( wildCardMatch(str, filter) )
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Exiting raises ApplicationExit, where MyNotifyIcon saves and hides the tray icon.
    /// </summary>
    private void exitApplication()
    {
      Application.Exit();
    }
    /// <summary>
    /// ファイルが使用中ならTrueを返す
    /// </summary>
    /// <param name="file"></param>
    /// <returns>
    /// 使用ならTrue
    /// 未使用ならFalse
    /// </returns>
    private bool isFileLocked(string file)
    {
      if( File.Exists(file) )
      {
        FileInfo fileInfo = new FileInfo(file);
        try
        {
          // The file is moved onto its own path as a probe. Any exception, whatever its cause, is
          // reported as locked. A path that does not exist is reported as unlocked.
          fileInfo.MoveTo(file);
        }
        catch( Exception )
        {
          return true;
        }
      }
      return false;
    }

    private void labelLog_Click(object sender, EventArgs e)
    {

    }

    private void backupFilesToolStripMenuItem_Click(object sender, EventArgs e)
    {
      fileListWindow.Activate();
      fileListWindow.Show();
    }



    private void preferencesToolStripMenuItem_Click_1(object sender, EventArgs e)
    {
      showPreferencesDialog();
    }

    private void exitToolStripMenuItem_Click_1(object sender, EventArgs e)
    {
      onExit();
    }

    public void onExit()
    {
      Application.Exit();
    }

    /// <summary>
    /// Called from worker threads. The synchronous Invoke makes sure both fields are written on the
    /// UI thread.
    /// </summary>
    public void setLastAddedItem(string filepath, DateTime datetime)
    {
      if( this.InvokeRequired )
      {
        // 別スレッドから呼ばれた場合
        this.Invoke(new setLastAddedItemDelegate(setLastAddedItem), new object[] { filepath, datetime });
        return;
      }

      // Invokeしなくてよい場合
      this.lastFile = filepath;
      this.lastDateTime = datetime;
    }
  }
}
