/*
 * Installs and removes the app for the current user. GetDefaultInstallDirectory picks a per-user
 * folder under local application data, CopyDirectory copies a built tree into it, CreateShortcut
 * makes a shortcut through the WScript.Shell COM object, and RegisterUninstaller writes an entry
 * under HKEY_CURRENT_USER. PerformUninstall undoes these in order: shortcuts, then the registry
 * key, then files, then a background cmd loop for whatever is still on disk. The shortcut,
 * registry and uninstall steps swallow their exceptions, while CopyDirectory lets I/O errors reach
 * the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace FreeCommander.Installer
{
    public static class InstallerEngine
    {
        /// <summary>
        /// Used by both RegisterUninstaller and PerformUninstall under HKEY_CURRENT_USER, so
        /// registration and removal always touch the same key.
        /// </summary>
        private const string UninstallKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\FreeCommander";

        public static string GetDefaultInstallDirectory()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Programs", "Free Commander");
        }

        public static void CopyDirectory(string sourceDir, string destDir)
        {
            // CreateDirectory does nothing when destDir already exists, so copying over an earlier
            // install works; files found only in destDir are left in place.
            Directory.CreateDirectory(destDir);

            foreach (var file in Directory.GetFiles(sourceDir))
            {
                File.Copy(file, Path.Combine(destDir, Path.GetFileName(file)), true);
            }

            foreach (var dir in Directory.GetDirectories(sourceDir))
            {
                // Recurses depth-first, mapping each source subfolder to a folder of the same name
                // under destDir.
                CopyDirectory(dir, Path.Combine(destDir, Path.GetFileName(dir)));
            }
        }

        public static void CreateShortcut(string shortcutPath, string targetPath, string workingDirectory, string iconPath)
        {
            try
            {
                // Late-bound COM lookup: if the ProgID is not registered, the method returns with
                // no shortcut created.
                Type? shellType = Type.GetTypeFromProgID("WScript.Shell");
                if (shellType == null) return;

                dynamic shell = Activator.CreateInstance(shellType)!;
                dynamic shortcut = shell.CreateShortcut(shortcutPath);
                shortcut.TargetPath = targetPath;
                shortcut.WorkingDirectory = workingDirectory;
                if (File.Exists(iconPath))
                {
                    shortcut.IconLocation = iconPath;
                }
                // Nothing is written until Save, and any COM failure above ends in the empty
                // catch.
                shortcut.Save();
            }
            catch { }
        }

        public static void RegisterUninstaller(string installDir)
        {
            try
            {
                using var key = Registry.CurrentUser.CreateSubKey(UninstallKeyPath);
                key.SetValue("DisplayName", "Free Commander");
                key.SetValue("DisplayVersion", "1.3.7");
                key.SetValue("Publisher", "Ștefan Drușcă");
                key.SetValue("InstallLocation", installDir);
                key.SetValue("DisplayIcon", Path.Combine(installDir, "Assets", "app.ico"));
                // The executable path is quoted so that spaces in installDir, such as in "Free
                // Commander", keep the command line intact.
                key.SetValue("UninstallString", $"\"{Path.Combine(installDir, "Uninstall.exe")}\" /uninstall");
                key.SetValue("NoModify", 1, RegistryValueKind.DWord);
                key.SetValue("NoRepair", 1, RegistryValueKind.DWord);
            }
            catch { }
        }

        public static void PerformUninstall(string installDir)
        {
            // 1. Remove shortcuts
            try
            {
                File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "Free Commander.lnk"));
            }
            catch { }

            try
            {
                string startMenuDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), "Programs", "Free Commander");
                if (Directory.Exists(startMenuDir))
                {
                    Directory.Delete(startMenuDir, true);
                }
            }
            catch { }

            // 2. Remove uninstall registration
            try
            {
                // With throwOnMissingSubKey set to false, a second uninstall run does not fail
                // here when the key is already gone.
                Registry.CurrentUser.DeleteSubKeyTree(UninstallKeyPath, false);
            }
            catch { }

            // 3. Delete install directory, all but the running Uninstall.exe
            try
            {
                // Each file has its own try, so one locked file does not stop the rest, and
                // resetting attributes to Normal clears read-only, which would otherwise make
                // File.Delete fail.
                foreach (var f in Directory.GetFiles(installDir, "*", SearchOption.AllDirectories))
                {
                    try
                    {
                        File.SetAttributes(f, FileAttributes.Normal);
                        File.Delete(f);
                    }
                    catch { }
                }
                // Throws if any file survived, which lands in the catch and leaves the folder for
                // step 4.
                Directory.Delete(installDir, true);
            }
            catch { }

            // 4. Remove what is left once this process has ended
            if (Directory.Exists(installDir))
            {
                try
                {
                    // Runs rmdir every 2 seconds for up to 300 tries, about 600 seconds in total,
                    // and exits once the folder is gone; the temp working directory keeps cmd from
                    // holding installDir open.
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = "cmd.exe",
                        Arguments = $"/c for /l %i in (1,1,300) do (timeout /t 2 /nobreak > nul & rmdir /s /q \"{installDir}\" 2> nul & if not exist \"{installDir}\" exit)",
                        WorkingDirectory = Path.GetTempPath(),
                        CreateNoWindow = true,
                        UseShellExecute = false
                    });
                }
                catch { }
            }
        }
    }
}
