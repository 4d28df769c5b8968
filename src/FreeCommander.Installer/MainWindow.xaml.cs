/*
 * Installs or uninstalls the desktop application from one WPF window, with the mode fixed once in
 * the constructor from the command line or the executable's own file name. In install mode the
 * action button runs RunInstallAsync. It checks for the .NET 8 Desktop Runtime, then on a worker
 * thread stops running copies, clears old binaries, and unpacks an embedded zip or a local folder.
 * It then writes version.json, copies itself as Uninstall.exe, makes shortcuts and registers the
 * uninstaller through InstallerEngine. In uninstall mode the same button stops running copies and
 * passes the executable's own folder to InstallerEngine.PerformUninstall. The shared field
 * _installDir is rewritten by the browse dialog, the text box and the subfolder rule, and after
 * success the button's handler is swapped so its next click closes the window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace FreeCommander.Installer
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Fixed at construction; it decides which panel is shown and which routine Action_Click
        /// runs.
        /// </summary>
        private readonly bool _isUninstallMode;
        /// <summary>
        /// Target folder: the InstallerEngine default at first, replaced by the executable's folder
        /// in uninstall mode, by a browse pick, by the trimmed text box when installing, and
        /// possibly by a subfolder inside the worker task; launch-after-install reads the final
        /// value.
        /// </summary>
        private string _installDir;

        public MainWindow()
        {
            InitializeComponent();

            // Set window icon & logo
            try
            {
                // Icon and logo come from pack resources; load failures are swallowed so a missing
                // asset still leaves a working window.
                var iconUri = new Uri("pack://application:,,,/Assets/app.ico", UriKind.Absolute);
                this.Icon = new BitmapImage(iconUri);
            }
            catch { }

            try
            {
                var logoUri = new Uri("pack://application:,,,/Assets/app_logo.png", UriKind.Absolute);
                ImgLogo.Source = new BitmapImage(logoUri);
            }
            catch { }

            // Check uninstall mode
            string[] args = Environment.GetCommandLineArgs();
            // MainModule can be null, giving an empty path whose name never matches, so only the
            // command-line switches can then select uninstall mode.
            string exePath = Process.GetCurrentProcess().MainModule?.FileName ?? string.Empty;
            // Either switch in any argument, case ignored, or an executable named Uninstall
            // selects uninstall mode; the Uninstall.exe copy made by install step 6 therefore
            // starts as the uninstaller.
            _isUninstallMode = Array.Exists(args, a => a.Equals("/uninstall", StringComparison.OrdinalIgnoreCase) || a.Equals("--uninstall", StringComparison.OrdinalIgnoreCase)) ||
                               Path.GetFileNameWithoutExtension(exePath).Equals("Uninstall", StringComparison.OrdinalIgnoreCase);

            // Set before the mode setup runs; SetupUninstallMode replaces it with the executable's
            // folder.
            _installDir = InstallerEngine.GetDefaultInstallDirectory();

            if (_isUninstallMode)
            {
                SetupUninstallMode();
            }
            else
            {
                SetupInstallMode();
            }
        }

        private void SetupInstallMode()
        {
            Title = "Instalare Free Commander v1.3.7 — [Ștefan Drușcă]";
            TxtHeaderTitle.Text = "Instalare Free Commander v1.3.7";
            TxtFooterVersion.Text = "Versiunea 1.3.7 (x64)";
            TxtInstallPath.Text = _installDir;
            BtnAction.Content = "Instalează Acum";

            PnlInstall.Visibility = Visibility.Visible;
            PnlUninstall.Visibility = Visibility.Collapsed;
            PnlSuccess.Visibility = Visibility.Collapsed;

            // Shows the runtime notice panel only when no 8.0.x Desktop Runtime is found.
            CheckNetRuntime();
        }

        private void SetupUninstallMode()
        {
            Title = "Dezinstalare Free Commander — [Ștefan Drușcă]";
            TxtHeaderTitle.Text = "Dezinstalare Free Commander";

            // Uninstall acts on the folder holding the running executable, not on the default
            // directory; a trailing backslash is trimmed off.
            _installDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\');
            BtnAction.Content = "Dezinstalează";
            BtnAction.BorderBrush = Brushes.Red;
            BtnAction.Foreground = Brushes.OrangeRed;

            PnlInstall.Visibility = Visibility.Collapsed;
            PnlUninstall.Visibility = Visibility.Visible;
            PnlSuccess.Visibility = Visibility.Collapsed;
        }

        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            // The dialog opens at the current target; cancelling leaves both the text box and the
            // field unchanged.
            var dialog = new OpenFolderDialog
            {
                Title = "Selectați folderul de instalare",
                InitialDirectory = _installDir
            };

            if (dialog.ShowDialog() == true)
            {
                TxtInstallPath.Text = dialog.FolderName;
                _installDir = dialog.FolderName;
            }
        }

        /// <summary>
        /// Routes by the mode fixed at construction; after a successful run this handler is
        /// unsubscribed, so it only fires until one routine completes.
        /// </summary>
        private async void Action_Click(object sender, RoutedEventArgs e)
        {
            if (_isUninstallMode)
            {
                await RunUninstallAsync();
            }
            else
            {
                await RunInstallAsync();
            }
        }

        private async Task RunInstallAsync()
        {
            // The text box is authoritative, so a typed edit overrides an earlier browse pick; an
            // empty or whitespace-only path stops here with a warning before any UI state changes.
            _installDir = TxtInstallPath.Text.Trim();

            if (string.IsNullOrEmpty(_installDir))
            {
                MessageBox.Show("Vă rugăm să specificați o cale validă de instalare.", "Atenție", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // A missing runtime does not block the install: Yes opens the download page and
            // continues, No continues, and Cancel stops before anything is touched.
            if (!IsNet8DesktopRuntimeInstalled())
            {
                var result = MessageBox.Show(
                    "Nu a fost detectat .NET Desktop Runtime 8.0 (x64) pe acest computer.\n" +
                    "Aplicația necesită acest runtime pentru a putea rula.\n\n" +
                    "Doriți să deschideți acum pagina oficială Microsoft pentru descărcare?",
                    "Verificare .NET Desktop Runtime", MessageBoxButton.YesNoCancel, MessageBoxImage.Information);

                if (result == MessageBoxResult.Yes)
                {
                    DownloadNetRuntime_Click(this, new RoutedEventArgs());
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    return;
                }
            }

            // Checkbox values are read here on the UI thread because the worker task below cannot
            // touch WPF controls.
            bool createDesktopShortcut = ChkDesktopShortcut.IsChecked == true;
            bool createStartMenuShortcut = ChkStartMenuShortcut.IsChecked == true;
            bool launchAfter = ChkLaunchAfter.IsChecked == true;

            // UI state to installing
            BtnAction.IsEnabled = false;
            // Both buttons stay disabled for the whole install so it cannot run twice or be closed
            // midway; only the failure path re-enables them.
            BtnCancel.IsEnabled = false;
            PnlProgress.Visibility = Visibility.Visible;
            
            try
            {
                // File work runs on the thread pool to keep the window responsive; any exception
                // thrown inside resurfaces at this await and lands in the catch below.
                await Task.Run(() =>
                {
                    // A chosen folder that holds other files and no earlier Free Commander gets its own subfolder
                    if (Directory.Exists(_installDir) && Directory.GetFileSystemEntries(_installDir).Length > 0 &&
                        !File.Exists(Path.Combine(_installDir, "FreeCommander.UI.exe")))
                    {
                        // For example, choosing C:\Tools when it already holds other files and no
                        // main executable installs into a new subfolder of C:\Tools; the text box
                        // still shows the old path.
                        _installDir = Path.Combine(_installDir, "Free Commander");
                    }

                    // 1. Terminate running instances before overwriting files
                    TerminateRunningInstances(_installDir);

                    // 2. Prepare install directory
                    Directory.CreateDirectory(_installDir);
                    
                    // Direct deletion of EXEs, DLLs and PDBs
                    try
                    {
                        // Recursive sweep that removes .exe, .dll and .pdb files from a previous
                        // install so none survive the update; other files remain. Resetting
                        // attributes clears read-only flags that would block Delete, each failed
                        // file is skipped, and a failed enumeration ends the sweep quietly.
                        foreach (var f in Directory.GetFiles(_installDir, "*.*", SearchOption.AllDirectories))
                        {
                            string ext = Path.GetExtension(f);
                            if (ext.Equals(".exe", StringComparison.OrdinalIgnoreCase) ||
                                ext.Equals(".dll", StringComparison.OrdinalIgnoreCase) ||
                                ext.Equals(".pdb", StringComparison.OrdinalIgnoreCase))
                            {
                                try
                                {
                                    File.SetAttributes(f, FileAttributes.Normal);
                                    File.Delete(f);
                                }
                                catch { }
                            }
                        }
                    }
                    catch { }

                    // 3. Extract embedded payload.zip if available
                    bool unpacked = false;
                    // Kept so that, if the folder fallback also fails, the final error message can
                    // still say why extraction failed.
                    Exception? extractError = null;
                    try
                    {
                        var assembly = Assembly.GetExecutingAssembly();
                        // The first resource whose name ends in payload.zip, case ignored, is
                        // used; the fixed name is tried only when none matches, and if that is
                        // absent too the stream is null and unpacked stays false.
                        string? resourceName = Array.Find(assembly.GetManifestResourceNames(), n => n.EndsWith("payload.zip", StringComparison.OrdinalIgnoreCase));
                        
                        // Fallback to direct resource name if none was found
                        if (resourceName == null) resourceName = "FreeCommander.Installer.payload.zip";

                        using (var stream = assembly.GetManifestResourceStream(resourceName))
                        {
                            if (stream != null)
                            {
                                using (var archive = new ZipArchive(stream))
                                {
                                    foreach (var entry in archive.Entries)
                                    {
                                        // An entry with an empty Name and a trailing slash is a
                                        // directory entry, so it only creates the folder.
                                        if (string.IsNullOrEmpty(entry.Name) && entry.FullName.EndsWith("/"))
                                        {
                                            Directory.CreateDirectory(Path.Combine(_installDir, entry.FullName));
                                            continue;
                                        }

                                        // Parent folders are created first so entries nested in
                                        // subfolders can be written.
                                        string destFile = Path.Combine(_installDir, entry.FullName);
                                        string? destDir = Path.GetDirectoryName(destFile);
                                        if (!string.IsNullOrEmpty(destDir))
                                        {
                                            Directory.CreateDirectory(destDir);
                                        }

                                        // Ensure target files are deleted/unlocked before extraction
                                        if (File.Exists(destFile))
                                        {
                                            // Delete first; on failure wait 100 ms and try once
                                            // more, and if the file is still there ExtractToFile
                                            // with overwrite true either replaces it or throws,
                                            // which ends extraction and records extractError.
                                            try
                                            {
                                                File.SetAttributes(destFile, FileAttributes.Normal);
                                                File.Delete(destFile);
                                            }
                                            catch
                                            {
                                                // Short retry
                                                System.Threading.Thread.Sleep(100);
                                                try { File.Delete(destFile); } catch { }
                                            }
                                        }

                                        entry.ExtractToFile(destFile, true);
                                    }
                                    // Set only after every entry has been written; an exception
                                    // midway leaves it false, so the folder fallback may then copy
                                    // over partly extracted files.
                                    unpacked = true;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        extractError = ex;
                    }

                    // 4. Development fallback / raw resource fallback
                    if (!unpacked)
                    {
                        // Search for raw executables in local paths
                        string exeDir = Path.GetDirectoryName(Environment.ProcessPath) ?? AppDomain.CurrentDomain.BaseDirectory;

                        // Fallback sources are tried in order: the named folder beside the
                        // executable, then that folder under publish, then the named folder under
                        // the AppDomain base directory; the first that exists is copied.
                        string srcDir = Path.Combine(exeDir, "FreeCommander-win-x64");
                        if (!Directory.Exists(srcDir))
                        {
                            srcDir = Path.Combine(exeDir, "publish", "FreeCommander-win-x64");
                        }
                        if (!Directory.Exists(srcDir))
                        {
                            srcDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FreeCommander-win-x64");
                        }

                        if (Directory.Exists(srcDir))
                        {
                            InstallerEngine.CopyDirectory(srcDir, _installDir);
                            unpacked = true;
                        }
                    }

                    if (!unpacked)
                    {
                        // Reached only when neither the payload nor a fallback folder worked; the
                        // message carries the extraction error or states that the payload was not
                        // found.
                        throw new Exception($"Nu s-au putut despacheta fișierele noii versiuni în '{_installDir}'. {extractError?.Message ?? "Payload negăsit în installer."}");
                    }

                    // Verify that FreeCommander.UI.exe exists physically in the destination folder
                    string mainExePath = Path.Combine(_installDir, "FreeCommander.UI.exe");
                    // The real success test: an unpacked source lacking the main executable fails
                    // the install here, before version file, shortcuts or registration.
                    if (!File.Exists(mainExePath))
                    {
                        throw new Exception($"Fișierul principal 'FreeCommander.UI.exe' nu a fost găsit în '{_installDir}' după instalare.");
                    }

                    // 5. Create custom version.json
                    try
                    {
                        // Version, product name and UTC install time are written as indented JSON;
                        // a write failure is ignored.
                        var versionInfo = new
                        {
                            version = "1.3.7",
                            productName = "Free Commander",
                            installedAt = DateTime.UtcNow
                        };
                        string json = JsonSerializer.Serialize(versionInfo, new JsonSerializerOptions { WriteIndented = true });
                        File.WriteAllText(Path.Combine(_installDir, "version.json"), json);
                    }
                    catch { }

                    // 6. Copy Uninstall.exe to install directory
                    try
                    {
                        // Copies the running installer itself as Uninstall.exe, which the
                        // constructor's name check then runs in uninstall mode; failures are
                        // ignored.
                        string? currentExe = Environment.ProcessPath ?? Process.GetCurrentProcess().MainModule?.FileName ?? string.Empty;
                        if (File.Exists(currentExe))
                        {
                            File.Copy(currentExe, Path.Combine(_installDir, "Uninstall.exe"), true);
                        }
                    }
                    catch { }

                    // 7. Create shortcuts using explicit Assets/app.ico
                    string icoPath = Path.Combine(_installDir, "Assets", "app.ico");

                    // Shortcuts target the main executable, use the install folder as working
                    // directory and point at Assets\app.ico there; that icon's existence is not
                    // checked.
                    if (createDesktopShortcut)
                    {
                        string lnk = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "Free Commander.lnk");
                        InstallerEngine.CreateShortcut(lnk, mainExePath, _installDir, icoPath);
                    }

                    if (createStartMenuShortcut)
                    {
                        // The per-user Start Menu Programs subfolder is created first so the
                        // shortcut file can be written into it.
                        string startMenuDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), "Programs", "Free Commander");
                        Directory.CreateDirectory(startMenuDir);
                        string lnk = Path.Combine(startMenuDir, "Free Commander.lnk");
                        InstallerEngine.CreateShortcut(lnk, mainExePath, _installDir, icoPath);
                    }

                    // 8. Register uninstaller
                    InstallerEngine.RegisterUninstaller(_installDir);
                });

                // UI Success state
                PnlInstall.Visibility = Visibility.Collapsed;
                // Back on the UI thread after the await, so the controls can be updated directly.
                PnlProgress.Visibility = Visibility.Collapsed;
                PnlSuccess.Visibility = Visibility.Visible;
                TxtSuccessMsg.Text = "Free Commander a fost instalat cu succes!";
                BtnAction.Content = "Finalizare";
                BtnAction.IsEnabled = true;
                BtnCancel.Visibility = Visibility.Collapsed;

                if (launchAfter)
                {
                    try
                    {
                        // Launches from the final _installDir, including any subfolder added
                        // inside the task; a failed launch is ignored.
                        Process.Start(new ProcessStartInfo(Path.Combine(_installDir, "FreeCommander.UI.exe")) { UseShellExecute = true });
                    }
                    catch { }
                }

                // Without removing Action_Click, a click on the finish button would run the whole
                // install again; the lambda makes it close the window instead.
                BtnAction.Click -= Action_Click;
                BtnAction.Click += (s, e) => this.Close();
            }
            catch (Exception ex)
            {
                // Failure restores the buttons and hides progress but keeps the install panel, so
                // the user can fix the path and retry; a retry rereads the path from the text box.
                MessageBox.Show($"Eroare în timpul instalării:\n{ex.Message}", "Eroare Instalare", MessageBoxButton.OK, MessageBoxImage.Error);
                BtnAction.IsEnabled = true;
                BtnCancel.IsEnabled = true;
                PnlProgress.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Kills every other process with one of the two listed names, then any process whose main
        /// module path begins with the install folder's full path, skipping this process by PID so
        /// an uninstaller running from that folder survives. The folder pass runs only when the
        /// folder exists, and each failure is swallowed.
        /// </summary>
        private static void TerminateRunningInstances(string? installDir = null)
        {
            int currentPid = Environment.ProcessId;

            // 1. Target known process names
            string[] targetProcessNames = { "FreeCommander.UI", "FreeCommander" };
            foreach (var name in targetProcessNames)
            {
                try
                {
                    foreach (Process p in Process.GetProcessesByName(name))
                    {
                        if (p.Id != currentPid)
                        {
                            ForceKillProcess(p);
                        }
                    }
                }
                catch { }
            }

            // 2. Target processes running from our install directory
            if (!string.IsNullOrWhiteSpace(installDir) && Directory.Exists(installDir))
            {
                try
                {
                    string targetPathPrefix = Path.GetFullPath(installDir).TrimEnd('\\');
                    foreach (Process p in Process.GetProcesses())
                    {
                        if (p.Id != currentPid)
                        {
                            try
                            {
                                // Processes whose main module cannot be read are skipped by the
                                // inner catch and the scan continues.
                                string? procPath = p.MainModule?.FileName;
                                if (!string.IsNullOrEmpty(procPath))
                                {
                                    string fullProcPath = Path.GetFullPath(procPath);
                                    if (fullProcPath.StartsWith(targetPathPrefix, StringComparison.OrdinalIgnoreCase))
                                    {
                                        ForceKillProcess(p);
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                }
                catch { }
            }

            // A 500 ms pause gives killed processes time to release file handles before the caller
            // deletes or overwrites files.
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// Kill(true) ends the whole process tree and waits up to 3 s; if the process is still
        /// running or Kill throws, taskkill /F /T on the same PID is run and awaited up to 2 s. All
        /// errors are swallowed, so callers never see a failure.
        /// </summary>
        private static void ForceKillProcess(Process proc)
        {
            try
            {
                proc.Kill(true);
                if (!proc.WaitForExit(3000))
                {
                    try
                    {
                        var psi = new ProcessStartInfo
                        {
                            FileName = "taskkill",
                            Arguments = $"/F /T /PID {proc.Id}",
                            CreateNoWindow = true,
                            UseShellExecute = false
                        };
                        Process.Start(psi)?.WaitForExit(2000);
                    }
                    catch { }
                }
            }
            catch
            {
                try
                {
                    var psi = new ProcessStartInfo
                    {
                        FileName = "taskkill",
                        Arguments = $"/F /T /PID {proc.Id}",
                        CreateNoWindow = true,
                        UseShellExecute = false
                    };
                    Process.Start(psi)?.WaitForExit(2000);
                }
                catch { }
            }
        }

        /// <summary>
        /// Same stop-then-act order as install, on a worker thread, against the executable's own
        /// folder; the success panel follows once the task returns.
        /// </summary>
        private async Task RunUninstallAsync()
        {
            BtnAction.IsEnabled = false;
            BtnCancel.IsEnabled = false;

            await Task.Run(() =>
            {
                // 1. Terminate running instances
                TerminateRunningInstances(_installDir);

                // 2. Perform uninstall
                InstallerEngine.PerformUninstall(_installDir);
            });

            PnlUninstall.Visibility = Visibility.Collapsed;
            PnlSuccess.Visibility = Visibility.Visible;
            TxtSuccessMsg.Text = "Free Commander a fost dezinstalat cu succes.";
            BtnAction.Content = "Închide";
            BtnAction.IsEnabled = true;
            BtnCancel.Visibility = Visibility.Collapsed;

            // Swaps the handler so the close button no longer starts another uninstall.
            BtnAction.Click -= Action_Click;
            BtnAction.Click += (s, e) => this.Close();
        }

        /// <summary>
        /// Opens the link through the shell; failures are ignored.
        /// </summary>
        private void Website_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://www.stefandrusca.site")
                {
                    UseShellExecute = true
                });
            }
            catch { }
        }

        private void CheckNetRuntime()
        {
            PnlNetNotice.Visibility = IsNet8DesktopRuntimeInstalled() ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Looks in shared\Microsoft.WindowsDesktop.App under Program Files, Program Files (x86),
        /// DOTNET_ROOT when set, and the per-user LocalAppData dotnet folder; any subfolder
        /// starting with "8.0.", such as 8.0.11, counts. An uncaught exception anywhere yields
        /// false.
        /// </summary>
        private bool IsNet8DesktopRuntimeInstalled()
        {
            try
            {
                var locations = new List<string>();
                string pf = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                locations.Add(Path.Combine(pf, "dotnet", "shared", "Microsoft.WindowsDesktop.App"));
                
                string pfx86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                locations.Add(Path.Combine(pfx86, "dotnet", "shared", "Microsoft.WindowsDesktop.App"));
                
                string? dotnetRoot = Environment.GetEnvironmentVariable("DOTNET_ROOT");
                if (!string.IsNullOrWhiteSpace(dotnetRoot))
                {
                    locations.Add(Path.Combine(dotnetRoot, "shared", "Microsoft.WindowsDesktop.App"));
                }
                
                string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                locations.Add(Path.Combine(localAppData, "Microsoft", "dotnet", "shared", "Microsoft.WindowsDesktop.App"));

                foreach (var loc in locations)
                {
                    if (Directory.Exists(loc))
                    {
                        foreach (var dir in Directory.GetDirectories(loc))
                        {
                            string folderName = Path.GetFileName(dir);
                            // Check if it is version 8.0.x
                            if (folderName.StartsWith("8.0.", StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                }

                try
                {
                    // Registry fallback: the x64 shared framework key's subkey names are matched
                    // by the same 8.0. prefix.
                    using var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\dotnet\Setup\InstalledVersions\x64\sharedfx\Microsoft.WindowsDesktop.App");
                    if (key != null)
                    {
                        foreach (var subKey in key.GetSubKeyNames())
                        {
                            if (subKey.StartsWith("8.0.", StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                }
                catch { }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Also called directly by RunInstallAsync with this window as sender; the page opens
        /// through the shell and failures are ignored.
        /// </summary>
        private void DownloadNetRuntime_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = "https://dotnet.microsoft.com/download/dotnet/8.0/runtime",
                    UseShellExecute = true
                });
            }
            catch { }
        }

        /// <summary>
        /// Closes without further action; the button is disabled during a run and hidden after
        /// success.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
