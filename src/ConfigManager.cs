/*
 * Keeps the program's settings and its list of backed-up files in one shared instance, and saves
 * each to XML. savePref and loadPref write and read settings.xml in the per-user application data
 * folder, while saveBackup and loadBackup write and read backup.xml in the backup folder. Callers
 * reach the state through getInstance and the public fields. savePref reads the window position
 * from ownerForm, so that must be set first; loadPref instead stores the position in x and y.
 * loadBackup returns a filtered list and leaves detailList for the caller to fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace RevisionBackup {
	public class ConfigManager {
		// ユーザデータフォルダにバックアップファイル情報を出力する

		private static ConfigManager instance = new ConfigManager();
		public Form1 ownerForm;

		public List<FileDetail> detailList = new List<FileDetail>();

		/// <summary>
		/// Set from DefaultBackupPath, so creating the shared instance also creates the default
		/// backup folder if it is missing.
		/// </summary>
		public string backupPath = DefaultBackupPath;
		public string targetPath = "";
		public bool ignoreHiddenFile = true;
		public bool watchSubDirectory = true;
		public bool deniedFileListEnabled = true;
		public bool ignoreNoExt = true;
		public int maxRevisions = 3;
		public List<string> deniedFileList = new List<string>(new string[]{ "*.tmp" } );
		public List<string> allowedFileList = new List<string>();
		/// <summary>
		/// Filled by loadPref from the position element; savePref writes the form's current Left
		/// and Top, not these fields.
		/// </summary>
		public int x;
		public int y;
		public bool startOnLoad;
		public bool allowedFileListEnabled;
		public bool hideOnLoad;

		public ConfigManager() {}

		public static ConfigManager getInstance() {
			return instance;
		}

		/**
		 * 設定をファイルに保存する.
		 */
		public void savePref() {
			// Joined with a backslash by hand, the same way DefaultBackupPath builds its path.
			string appPath = UserAppDataPath + "\\settings.xml";
			// XML作成
			XmlDocument xd = new XmlDocument();
			XmlDeclaration dec = xd.CreateXmlDeclaration("1.0", "UTF-8", null);
			xd.AppendChild(dec);
			
			XmlElement setting = xd.CreateElement("setting");
			xd.AppendChild(setting);

			XmlElement prefs = xd.CreateElement("preferences");
			setting.AppendChild(prefs);

			XmlElement position = xd.CreateElement("position");
			position.SetAttribute("x", ownerForm.Left.ToString());
			position.SetAttribute("y", ownerForm.Top.ToString());
			prefs.AppendChild(position);

			XmlElement watch = xd.CreateElement("watch");
			watch.SetAttribute("loc", ConfigManager.getInstance().targetPath);
			prefs.AppendChild(watch);

			XmlElement backup = xd.CreateElement("backup");
			backup.SetAttribute("loc", ConfigManager.getInstance().backupPath);
			prefs.AppendChild(backup);

			XmlElement maxRev = xd.CreateElement("maxRevisions");
			XmlElement ignoreHidden = xd.CreateElement("ignoreHiddenFile");
			XmlElement watchSubDir = xd.CreateElement("watchSubDir");

			XmlElement startOnLoad = xd.CreateElement("startOnLoad");
            XmlElement hideOnLoad = xd.CreateElement("hideOnLoad");

			XmlElement ignoreNoExt = xd.CreateElement("ignoreNoExt");

			XmlElement filter = xd.CreateElement("filter");
			XmlElement allow = xd.CreateElement("allow");
			XmlElement deny = xd.CreateElement("deny");

			// Patterns are joined with "\n" inside CDATA, the separator loadPref splits on; for
			// example ["*.txt","*.doc"] is saved as "*.txt\n*.doc".
			XmlCDataSection allowitems = xd.CreateCDataSection(string.Join("\n", ConfigManager.getInstance().allowedFileList));
			XmlCDataSection denyitems = xd.CreateCDataSection(string.Join("\n", ConfigManager.getInstance().deniedFileList));

			// bool.ToString gives "True" or "False", which Boolean.Parse in loadPref reads back.
			allow.SetAttribute("enabled", ConfigManager.getInstance().allowedFileListEnabled.ToString());
			deny.SetAttribute("enabled", ConfigManager.getInstance().deniedFileListEnabled.ToString());
			allow.AppendChild(allowitems);
			deny.AppendChild(denyitems);

			maxRev.SetAttribute("value", ConfigManager.getInstance().maxRevisions.ToString());
			ignoreHidden.SetAttribute("value", ConfigManager.getInstance().ignoreHiddenFile.ToString());
			watchSubDir.SetAttribute("value", ConfigManager.getInstance().watchSubDirectory.ToString());

			startOnLoad.SetAttribute("value", ConfigManager.getInstance().startOnLoad.ToString());
			hideOnLoad.SetAttribute("value", ConfigManager.getInstance().hideOnLoad.ToString());

			ignoreNoExt.SetAttribute("value", ConfigManager.getInstance().ignoreNoExt.ToString());

			filter.AppendChild(allow);
			filter.AppendChild(deny);

			prefs.AppendChild(maxRev);
			prefs.AppendChild(ignoreHidden);
			prefs.AppendChild(watchSubDir);

			prefs.AppendChild(startOnLoad);
			prefs.AppendChild(hideOnLoad);

			prefs.AppendChild(ignoreNoExt);

			prefs.AppendChild(filter);

			// Up to three save attempts, 300 ms apart, ending at the first success; if all three
			// fail, no file is written and no exception reaches the caller.
			for(int i = 0; i < 3; i++){
				try {
					xd.Save(appPath);
				}
				catch(Exception ex) {
	 				System.Threading.Thread.Sleep(300);
		            continue;
				}
				break;
			}

		}

		/**
		 * 設定ファイルから設定を読み込む.
		 */
		public void loadPref() {
			string appPath = Path.Combine(ConfigManager.UserAppDataPath, "settings.xml");
			if( !File.Exists(appPath) ) {
				return;
			}
			XmlDocument xd = new XmlDocument();
			// With no resolver, loading fetches no external resources that the file refers to.
			xd.XmlResolver = null;
			try {
				xd.Load(appPath);
			}catch(Exception ex) {
				// A file that cannot be read or parsed leaves every current setting unchanged.
				return;
			}
			XmlElement prefs = (XmlElement)xd.GetElementsByTagName("preferences").Item(0);
			foreach(XmlElement pref in prefs.ChildNodes) {
				// Names are lowercased before matching, so element names match in any case;
				// elements with other names are skipped.
				switch( pref.Name.ToLower() ) {
					case "position":
						this.x = Int32.Parse( pref.GetAttribute("x") );
						this.y = Int32.Parse( pref.GetAttribute("y") );
						break;
					case "watch":
						this.targetPath = pref.GetAttribute("loc");
						break;
					case "backup":
						string val = pref.GetAttribute("loc");
						// An empty location or the bare word "backup" both mean the default folder
						// under application data.
						if( val == "" || val == "backup" ) {
							ConfigManager.getInstance().backupPath = ConfigManager.DefaultBackupPath;
						}else {
							ConfigManager.getInstance().backupPath = val;
						}
						break;
					case "maxrevisions":
						ConfigManager.getInstance().maxRevisions = Int32.Parse( pref.GetAttribute("value") );
						break;
					case "ignorehiddenfile":
						ConfigManager.getInstance().ignoreHiddenFile = Boolean.Parse( pref.GetAttribute("value") );
						break;
					case "watchsubdir":
						ConfigManager.getInstance().watchSubDirectory = Boolean.Parse( pref.GetAttribute("value") );
						break;
					case "startonload":
						ConfigManager.getInstance().startOnLoad = Boolean.Parse( pref.GetAttribute("value") );
						break;
					case "hideonload":
						ConfigManager.getInstance().hideOnLoad = Boolean.Parse( pref.GetAttribute("value") );
						break;
					case "ignorenoext":
						ConfigManager.getInstance().ignoreNoExt = Boolean.Parse( pref.GetAttribute("value") );
						break;
					case "filter":
						XmlElement allow = (XmlElement)pref.GetElementsByTagName("allow").Item(0);
						XmlElement deny = (XmlElement)pref.GetElementsByTagName("deny").Item(0);
						ConfigManager.getInstance().allowedFileListEnabled = Boolean.Parse( allow.GetAttribute("enabled") );
						ConfigManager.getInstance().deniedFileListEnabled = Boolean.Parse( deny.GetAttribute("enabled") );
						// Both lists are read whether or not they are enabled, so a disabled list
						// keeps the user's patterns. Lines are split on "\n" after turning "\r\n"
						// into "\n", so both line endings read the same; an empty CDATA gives a list
						// holding one empty string.
						ConfigManager.getInstance().allowedFileList = new List<string>(
							allow.InnerText.Replace("\r\n", "\n").Split('\n').Select(s => s.Trim()));
						ConfigManager.getInstance().deniedFileList = new List<string>(
							deny.InnerText.Replace("\r\n", "\n").Split('\n').Select(s => s.Trim()));
						break;
				}
			}
		}

		/**
		 * バックアップの状態を保存する.
		 */
		public void saveBackup() {
			// Uses the backup folder in effect now, so loadPref should run before this if a custom
			// folder is configured.
			string backupFile = Path.Combine(backupPath, "backup.xml");
			List<FileDetail> list = ConfigManager.getInstance().detailList;

			XmlDocument xd = new XmlDocument();
			XmlDeclaration dec = xd.CreateXmlDeclaration("1.0", "UTF-8", null);
			xd.AppendChild(dec);
			
			XmlElement data = xd.CreateElement("data");
			xd.AppendChild(data);

			XmlElement files = xd.CreateElement("files");
			data.AppendChild(files);

			foreach(FileDetail detail in list) {
				// pre init
				XmlElement file = xd.CreateElement("file");
				XmlElement original = xd.CreateElement("original");
				XmlElement backup = xd.CreateElement("backup");

				// set data to init xml
				original.SetAttribute("src", detail.orgFilepath);
				backup.SetAttribute("name", detail.filename);
				
				// Written with the current culture's date format, which DateTime.Parse in
				// loadBackup also uses, so both sides must run under the same culture.
				file.SetAttribute("created", detail.createdDateTime.ToString());
				file.SetAttribute("status", detail.status);

				// create xml
				file.AppendChild(original);
				file.AppendChild(backup);
				
				files.AppendChild(file);
			}

			// save xml
			for(int i = 0; i < 3; i++){
				try{
					xd.Save(backupFile);
				}catch(Exception ex) {
		            System.Threading.Thread.Sleep(1000);
		            continue;
	            }
	            break;
			}
		}

		/**
		 * バックアップの状態を読み込む.
		 */
		public List<FileDetail> loadBackup() {
			string backupFile = Path.Combine(this.backupPath, "backup.xml");
			if( !File.Exists(backupFile) ) {
				// A missing record file gives an empty list, not null.
				return new List<FileDetail>();
			}
			List<FileDetail> list = new List<FileDetail>();

			XmlDocument xd = new XmlDocument();
			xd.XmlResolver = null;
			xd.Load(backupFile);
			
			XmlElement data = (XmlElement)xd.GetElementsByTagName("data").Item(0);
			XmlElement files = (XmlElement)data.GetElementsByTagName("files").Item(0);

			XmlNodeList fileList = files.GetElementsByTagName("file");

			foreach( XmlElement file in fileList ) {
				FileDetail detail = new FileDetail();
				XmlElement original = (XmlElement)file.GetElementsByTagName("original").Item(0);
				XmlElement backupDetail = (XmlElement)file.GetElementsByTagName("backup").Item(0);
				detail.orgFilepath = original.GetAttribute("src");
				detail.filename = backupDetail.GetAttribute("name");
				detail.status = file.GetAttribute("status");
				detail.createdDateTime = DateTime.Parse(file.GetAttribute("created"));
				string filepath = Path.Combine(this.backupPath, detail.filename);
				// file exist
				if( File.Exists(filepath) && detail.status == "complete" ) {
					list.Add(detail);
				}
			}
			return list;
		}

		/**
		 * ユーザごとのディレクトリ(app data)のパスを指定する.
		 */
		public static string UserAppDataPath {
			get{
				// The folder is ApplicationData\CompanyName\ProductName, created on first use by
				// GetFileSystemPath.
				return GetFileSystemPath(Environment.SpecialFolder.ApplicationData);
			}
		}

		/**
		 * 既定のバックアップスペースを取得する.
		 */
		public static string DefaultBackupPath {
			get {
				// Every read checks for the folder and creates it if needed, so the returned path
				// always exists when the getter returns.
				string backup = ( UserAppDataPath + "\\backup" );
				// Locks on the same object as GetFileSystemPath, so checking for and creating
				// folders do not overlap between threads.
				lock(typeof(Application)) {
					if( !Directory.Exists(backup) ) {
						Directory.CreateDirectory(backup);
					}
				}
				return backup;
			}

		}

		/**
		 * 指定したフォルダのパスを取得する。存在しない場合はディレクトリを作成する.
		 **/
		private static string GetFileSystemPath(Environment.SpecialFolder folder) {
			string root = string.Format( "{0}\\{1}\\{2}",
						Environment.GetFolderPath( folder ),
						Application.CompanyName, 
						Application.ProductName );
			bool locked = false;
			try {
				// Enter with a ref flag sets locked only when the lock is taken, so finally
				// releases only a lock that is actually held.
				Monitor.Enter(typeof(Application), ref locked);
				if( !Directory.Exists( root ) ) {
					Directory.CreateDirectory( root );
				}
			}
			finally {
				if( locked ) {
					Monitor.Exit( typeof(Application) );
				}
			}
			return root;
		}

		/// <summary>
		/// Removes only the first entry whose original path matches, then returns; if nothing
		/// matches, the list is unchanged. It works on the shared instance, not on this.
		/// </summary>
		public void shiftFile(string filepath) {
			// 古すぎるバックアップを削除
			int i = 0, n = instance.detailList.Count;
			for(;i < n; i++) {
				if( filepath == instance.detailList[i].orgFilepath ) {
					instance.detailList.Remove( instance.detailList[i] );
					return;
				} // end if
			} // end for
		} // end function

	} // end class
}
