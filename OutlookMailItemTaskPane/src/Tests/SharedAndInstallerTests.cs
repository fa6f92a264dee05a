/*
 * Tests the shared version helper and the installer assembly. The version test fixes the string
 * format and the sign of the comparison. The installer test fills a temporary folder with plugin
 * files and runs InstallUtil under mono to install and uninstall. It then checks which files
 * remain, including an uninstall that is refused while a process named OUTLOOK is running.
 */
using System.Diagnostics;
using System.Linq;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using WelneTix.Shared;

namespace OutlookMailItemTaskPane.Tests
{
	[TestClass]
	public class SharedAndInstallerTests
	{
		[TestMethod]
		public void TestVersionStringAndComparison()
		{
			Assert.AreEqual("Version: 1.0.14-0.0", VersionHelper.GetVersion("Version", typeof(VersionHelper).Assembly));
			Assert.AreEqual("About: 1.0.14-0.0", VersionHelper.GetVersion("About:", typeof(VersionHelper).Assembly));
			// CompareVersions returns 1 when the first string is older: build 0.0 against 1.0
			// gives 1, the reverse gives -1, and an empty second string also gives -1.
			Assert.AreEqual(1, VersionHelper.CompareVersions("Version: 1.6.14-0.0", "Version: 1.6.14-1.0"));
			Assert.AreEqual(0, VersionHelper.CompareVersions("Version: 1.6.14-1.0", "Version: 1.6.14-1.0"));
			Assert.AreEqual(-1, VersionHelper.CompareVersions("Version: 1.6.14-2.0", "Version: 1.6.14-1.0"));
			Assert.AreEqual(-1, VersionHelper.CompareVersions("Version: 1.6.14-0.0", ""));
		}

		/// <summary>
		/// Installs and uninstalls the installer class with the InstallUtil stand-in, as the README shows.
		/// </summary>
		[TestMethod]
		public void TestInstallAndUninstallCleansPluginFiles()
		{
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			string[] pluginFiles = { "pluginExclusionList.json", "(null)", "prileVelLog.txt", "welneTixSettings.settings", "other.txt" };
			foreach (string file in pluginFiles)
				File.WriteAllText(Path.Combine(folder, file), "");
			File.Copy(typeof(InstallerClass.Installer).Assembly.Location, Path.Combine(folder, "InstallerClass.dll"));
			string installer = Path.Combine(folder, "InstallerClass.dll");

			Assert.AreEqual(0, InstallUtil("/InstallPath=" + folder + " \"" + installer + "\"").ExitCode);
			string outlookCopy = Path.Combine(folder, "OUTLOOK");
			// A copy of sleep named OUTLOOK gives a running process with that name for 30 seconds,
			// and the uninstall below must refuse while it runs.
			File.Copy("/bin/sleep", outlookCopy);
			using (Process outlook = Process.Start(outlookCopy, "30"))
			{
				Process refused = InstallUtil("/u \"" + installer + "\"");
				// The process is killed before the asserts, so it ends even when one of them
				// fails.
				outlook.Kill();
				Assert.AreEqual(1, refused.ExitCode);
				StringAssert.Contains(refused.StandardError.ReadToEnd(), "Please close Outlook before uninstalling.");
				// The five plugin files, the copied assembly, OUTLOOK and exactly one more file
				// make 8, and 8 minus 3 gives 5, so the refused uninstall deleted nothing.
				Assert.AreEqual(pluginFiles.Length, Directory.GetFiles(folder).Length - 3);
			}

			Assert.AreEqual(0, InstallUtil("/u \"" + installer + "\"").ExitCode);
			CollectionAssert.AreEquivalent(new[] { "other.txt", "InstallerClass.dll", "OUTLOOK" },
				Directory.GetFiles(folder).Select(Path.GetFileName).ToArray());

			// Installed without the install-path parameter: uninstall falls back to the plugin's folder.
			Assert.AreEqual(0, InstallUtil("\"" + installer + "\"").ExitCode);
			Assert.AreEqual(0, InstallUtil("/u \"" + installer + "\"").ExitCode);
		}

		private static Process InstallUtil(string arguments)
		{
			string tool = Path.Combine(Path.GetDirectoryName(typeof(SharedAndInstallerTests).Assembly.Location), "InstallUtil.exe");
			var process = Process.Start(new ProcessStartInfo("mono", "\"" + tool + "\" " + arguments)
			{
				UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true
			});
			process.WaitForExit();
			return process;
		}
	}
}
