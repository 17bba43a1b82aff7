using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace RevisionBackup
{
  public partial class Form1
  {
    /// <summary>
    /// The backup job for one path that the watcher reported. registerFile queues WorkerProcess on
    /// the thread pool. Everything that reads or changes the form or config.detailList runs through
    /// the form's Invoke, so it never collides with saveBackup on the timer tick.
    /// </summary>
    public class WorkItem
    {
      public Form1 _owner;
      private string filepath;

      public WorkItem(string filepath)
      {
        this.filepath = filepath;
      }

      public void WorkerProcess(object state)
      {
        ConfigManager config = _owner.config;
        string filename = Path.GetFileName(filepath);

        // 使用中なら解放されるまで待つ
        while( _owner.isFileLocked(filepath) )
        {
          Thread.Sleep(500);
        }
        // フォルダー、または既に無いファイルは対象外
        if( !File.Exists(filepath) )
        {
          return;
        }
        if( config.ignoreHiddenFile && (File.GetAttributes(filepath) & FileAttributes.Hidden) == FileAttributes.Hidden )
        {
          return;
        }
        if( config.ignoreNoExt && Path.GetExtension(filepath) == "" )
        {
          return;
        }
        if( config.allowedFileListEnabled && !listWildCardMatch(filename, config.allowedFileList) )
        {
          return;
        }
        if( config.deniedFileListEnabled && listWildCardMatch(filename, config.deniedFileList) )
        {
          return;
        }

        // One save whose events fall on two ticks queues the path twice. The second item finds the
        // same file with the same write time already taken, and stops.
        DateTime writeTime = File.GetLastWriteTime(filepath);
        bool taken = false;
        _owner.Invoke((MethodInvoker)delegate()
        {
          taken = (_owner.prevFile == filepath && _owner.prevTime == writeTime);
          _owner.prevFile = filepath;
          _owner.prevTime = writeTime;
        });
        if( taken )
        {
          return;
        }

        // "sub\a.txt" becomes "sub\a_20240101120000000.txt" in the backup folder.
        FileDetail detail = new FileDetail();
        detail.orgFilepath = filepath;
        detail.createdDateTime = DateTime.Now;
        string relative = _owner.getRelativeUri(config.targetPath, filepath);
        string ext = Path.GetExtension(relative);
        detail.filename = relative.Substring(0, relative.Length - ext.Length) + "_" + detail.createdDateTime.ToString("yyyyMMddHHmmssfff") + ext;
        string backupFile = Path.Combine(config.backupPath, detail.filename);

        try
        {
          Directory.CreateDirectory(Path.GetDirectoryName(backupFile));
          while( true )
          {
            try
            {
              File.Copy(filepath, backupFile, true);
              break;
            }
            catch( IOException ex )
            {
              // Locked again after isFileLocked: wait and retry. Any other error ends the job.
              int error = ex.HResult & 0xFFFF;
              if( error != ERROR_SHARING_VIOLATION && error != ERROR_LOCK_VIOLATION )
              {
                throw;
              }
              Thread.Sleep(500);
            }
          }
        }
        catch( Exception )
        {
          _owner.addLog(filename + " のバックアップに失敗しました。");
          return;
        }
        detail.setStatus("complete");

        _owner.Invoke((MethodInvoker)delegate()
        {
          config.detailList.Add(detail);
          // 古いリビジョンを削除
          while( countSameFiles(filepath, config.detailList) > config.maxRevisions )
          {
            FileDetail oldest = config.detailList.Find(d => d.orgFilepath == filepath);
            _owner.deleteFile(Path.Combine(config.backupPath, oldest.filename));
            config.shiftFile(filepath);
          }
          _owner.saveRequest = true;
          _owner.fileListWindow.refreshListView(null);
        });
        _owner.addLog(filename + " をバックアップしました。");
        _owner.setLastAddedItem(filepath, detail.createdDateTime);
      }
    }
  }
}
