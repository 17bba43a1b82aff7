/*
 * Holds the record of one backed-up file: backup name, original path, creation time and status.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace RevisionBackup {
	/**
	 * ファイルの情報を保持するクラス.
	 */
	public class FileDetail {
		private ConfigManager config;
		public string filename;
		public string orgFilepath;
		public DateTime createdDateTime;
		/// <summary>
		/// loadBackup keeps entries only when their status is "complete".
		/// </summary>
		public string status = "undefined";
		public Form1 ownerForm;

		public FileDetail() {
			config = ConfigManager.getInstance();
		}

		public void setStatus(string value) {
			status = value;
		}
	}
}
