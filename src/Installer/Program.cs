/*
 * Extracts the FullPack zip named in a version file, resolved beside that file, into the target
 * folder after a Yes from ConfirmDialog, overwriting files; exits 1 without a FullPack, else 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace Installer
{
	internal static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			var version = args.Length < 2 ? new Version() : new Version(args[1]);
			if (version.FullPack == null)
			{
				Console.Error.WriteLine("使い方: Installer.exe <インストール先> <FullPack のあるバージョンファイル>");
				return 1;
			}
			var app = new AppData() {
				Path = args[0],
				Versions = new List<Version>{version},
				Now = 0
			};
			if (new ConfirmDialog().ShowDialog() == DialogResult.Yes)
			{
				using (var zip = ZipFile.OpenRead(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[1])), app.NowVersion().FullPack)))
				{
					// The trailing separator makes the prefix check below reject sibling folders
					// such as app2 beside app.
					var root = Path.GetFullPath(app.Path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
					foreach (var entry in zip.Entries)
					{
						var file = Path.GetFullPath(Path.Combine(app.Path, entry.FullName));
						if (!file.StartsWith(root))
							throw new IOException(entry.FullName);
						Directory.CreateDirectory(Path.GetDirectoryName(file));
						// Entries with an empty Name are directories, which the line above already
						// creates.
						if (entry.Name != "")
							entry.ExtractToFile(file, true);
					}
				}
			}
			return 0;
		}
	}
}
