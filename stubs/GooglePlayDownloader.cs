// Stand-in for the expansion-file (OBB) downloader plug-in: only the paths it names.
using System.IO;
using UnityEngine;

namespace com.torvinex.unity3d.obb_downloader {
	public static class GooglePlayDownloader {
		public static string GetExpansionFilePath() {
			return Path.Combine(Application.persistentDataPath, "obb");
		}

		public static string GetPathForSavingOBB() {
			return Path.Combine(GetExpansionFilePath(), "main.obb");
		}

		public static string GetMainOBBPath(string expansionFilePath) {
			string main = Path.Combine(expansionFilePath, "main.obb");
			return File.Exists(main) ? main : null;
		}
	}
}
