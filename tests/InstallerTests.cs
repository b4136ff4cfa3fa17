/*
 * Tests the version-file parser and the installer's entry point, answering ConfirmDialog by
 * clicking a button when the message loop goes idle.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Installer.Tests
{
	public class InstallerTests
	{
		/// <summary>
		/// xUnit makes a new instance per test, so each test gets its own GUID-named temp folder.
		/// </summary>
		readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

		[Fact]
		public void VersionFileGivesItsValues()
		{
			var path = Path.Combine(dir, "ver.txt");
			// Lines opening with a bare semicolon become Detail entries, in order.
			File.WriteAllText(path, "Ver;3\r\nName;初版\r\nFullPack;full.zip\r\nAddPack;add.zip\r\n;一行目\r\n;二行目\r\n");
			var version = new Version(path);
			Assert.Equal("3/初版", version.ToString());
			Assert.Equal("full.zip", version.FullPack);
			Assert.Equal("add.zip", version.AddPack);
			Assert.Equal(new[]{"一行目", "二行目"}, version.Detail);
			Assert.Null(new Version(Path.Combine(dir, "none.txt")).FullPack);
		}

		int Run(bool yes, string versionFile)
		{
			// Presses the first open form's AcceptButton for yes or its CancelButton otherwise;
			// with no form open it does nothing.
			EventHandler answer = (s, e) => {
				var form = Application.OpenForms.Cast<Form>().FirstOrDefault();
				(yes ? form?.AcceptButton : form?.CancelButton)?.PerformClick();
			};
			Application.Idle += answer;
			try
			{
				// Calls Main through reflection with the app target folder and the given version
				// file.
				return (int)typeof(AppData).Assembly.EntryPoint.Invoke(null, new object[]{new[]{Path.Combine(dir, "app"), versionFile}});
			}
			finally
			{
				Application.Idle -= answer;
			}
		}

		string Pack()
		{
			// The zip and ver.txt go beside this folder in dir, so Main finds full.zip next to the
			// version file.
			var pack = Directory.CreateDirectory(Path.Combine(dir, "pack", "sub")).Parent.FullName;
			File.WriteAllText(Path.Combine(pack, "a.txt"), "A");
			File.WriteAllText(Path.Combine(pack, "sub", "b.txt"), "B");
			ZipFile.CreateFromDirectory(pack, Path.Combine(dir, "full.zip"));
			File.WriteAllText(Path.Combine(dir, "ver.txt"), "Ver;1\nFullPack;full.zip\n");
			return Path.Combine(dir, "ver.txt");
		}

		[Fact]
		public void YesInstallsTheFullPack()
		{
			// The stale a.txt shows that extraction overwrites existing files.
			File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "app")).FullName, "a.txt"), "old");
			Assert.Equal(0, Run(true, Pack()));
			Assert.Equal("A", File.ReadAllText(Path.Combine(dir, "app", "a.txt")));
			Assert.Equal("B", File.ReadAllText(Path.Combine(dir, "app", "sub", "b.txt")));
		}

		[Fact]
		public void NoWritesNothing()
		{
			Assert.Equal(0, Run(false, Pack()));
			Assert.False(Directory.Exists(Path.Combine(dir, "app")));
		}

		[Fact]
		public void MissingVersionFileExitsWithOne()
		{
			Assert.Equal(1, Run(true, Path.Combine(dir, "none.txt")));
			Assert.False(Directory.Exists(Path.Combine(dir, "app")));
		}
	}
}
