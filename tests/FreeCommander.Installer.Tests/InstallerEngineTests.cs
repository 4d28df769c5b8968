/*
 * xUnit tests run CopyDirectory and PerformUninstall against fresh, uniquely named folders under
 * the system temp directory. One checks that a nested tree overwrites an older file and creates
 * missing subfolders, and the other checks that uninstalling removes a populated folder without
 * surfacing an exception.
 */
using System;
using System.IO;
using Xunit;

namespace FreeCommander.Installer.Tests
{
    public class InstallerEngineTests
    {
        private static string NewTempDir()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call yields a distinct
            // folder name.
            return Path.Combine(Path.GetTempPath(), "fc-installer-" + Guid.NewGuid().ToString("N"));
        }

        [Fact]
        public void CopyDirectory_CopiesNestedTreeOverOlderInstall()
        {
            string source = NewTempDir();
            string dest = NewTempDir();
            try
            {
                Directory.CreateDirectory(Path.Combine(source, "Assets"));
                File.WriteAllText(Path.Combine(source, "FreeCommander.UI.exe"), "new exe");
                File.WriteAllText(Path.Combine(source, "Assets", "app.ico"), "new icon");
                Directory.CreateDirectory(dest);
                // An existing destination holding older exe content stands for an upgrade over an
                // installed copy.
                File.WriteAllText(Path.Combine(dest, "FreeCommander.UI.exe"), "old exe");

                InstallerEngine.CopyDirectory(source, dest);

                Assert.Equal("new exe", File.ReadAllText(Path.Combine(dest, "FreeCommander.UI.exe")));
                // Assets did not exist in dest beforehand, so this shows that the recursion
                // creates subfolders.
                Assert.Equal("new icon", File.ReadAllText(Path.Combine(dest, "Assets", "app.ico")));
            }
            finally
            {
                // The finally block removes both folders even when an assertion fails.
                Directory.Delete(source, true);
                Directory.Delete(dest, true);
            }
        }

        [Fact]
        public void PerformUninstall_RemovesInstallFolderWithoutThrowing()
        {
            string installDir = NewTempDir();
            Directory.CreateDirectory(Path.Combine(installDir, "Assets"));
            File.WriteAllText(Path.Combine(installDir, "FreeCommander.UI.exe"), "exe");
            File.WriteAllText(Path.Combine(installDir, "version.json"), "{}");
            File.WriteAllText(Path.Combine(installDir, "Assets", "app.ico"), "icon");

            InstallerEngine.PerformUninstall(installDir);

            // No file here is held open, so the direct delete in step 3 is expected to succeed
            // before the background fallback is needed.
            Assert.False(Directory.Exists(installDir));
        }
    }
}
