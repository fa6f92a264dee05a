/*
 * Handles installation and removal of a plugin under the .NET installer framework. During Install
 * it copies the "InstallPath" parameter from the install context into the saved state, so later
 * phases can read it back. Before uninstalling, it refuses to continue while a process with the
 * name given in OnBeforeUninstall is running. Uninstall then takes the folder from the saved
 * state, or rebuilds it from the plugin DLL's version information, and deletes four known files
 * from it. InstallerParameters carries the target folder between these phases, and ServerSettings
 * is a plain settings holder that nothing here uses.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace InstallerClass
{
    /// <summary>
    /// RunInstaller(true) lets installer tools such as InstallUtil, or setup custom actions, find
    /// and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        /// <summary>
        /// The container is created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;

        public Installer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The path comes from context parameters such as /InstallPath=..., passed as custom action
        /// data; if it is absent, a null TargetDir is stored under the key.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            // Perform default install actions.
            base.Install(stateSaver);

            // Create InstallerParameters from Context.
            InstallerParameters installerParameters = new InstallerParameters(this.Context);

            // Save status for later commit/rollback/uninstall actions.
            SaveParameters(stateSaver, installerParameters);
        }

        public override void Commit(IDictionary savedState)
        {
            // Perform default commit actions.
            base.Commit(savedState);
        }

        public override void Rollback(IDictionary savedState)
        {
            // Perform default rollback actions.
            base.Rollback(savedState);
        }

        /// <summary>
        /// Throwing here stops the uninstall before Uninstall runs. GetProcessesByName matches the
        /// process name without the ".exe" extension.
        /// </summary>
        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            base.OnBeforeUninstall(savedState);
            // Abort if Outlook is still running
            if (Process.GetProcessesByName("OUTLOOK").Length > 0)
            {
                throw new InstallException("Please close Outlook before uninstalling.");
            }
        }

        public override void Uninstall(IDictionary savedState)
        {
            // Perform default uninstall actions.

            base.Uninstall(savedState);

            // Holds the folder to clean, whichever source it ends up coming from.
            string installFolder = "";

            // The key is written by SaveParameters during Install. Without it, or with no value
            // saved under it, the folder is rebuilt from the plugin assembly's version information
            // instead.
            if (savedState[InstallerParameters.Keys.TargetDirParameter] != null)
            {
                // Reads the value that SaveParameters stored during Install.
                installFolder = savedState[InstallerParameters.Keys.TargetDirParameter].ToString();
            }
            else
            {
                // This returns an empty string when the plugin DLL is not found next to this
                // assembly.
                installFolder = GetInstallationFolderFromAssembly();
            }

            // These names are relative to installFolder, and each file is deleted only if it
            // exists.
            String exclusionListFileName = "pluginExclusionList.json";
            String nullNamedFileName = "(null)";
            String logFileName = "prileVelLog.txt";
            String settingsFileName = "welneTixSettings.settings";

            // Combining a single element returns it unchanged. When the folder does not exist, the
            // cleanup is skipped without an error.
            if (Directory.Exists(Path.Combine((new string[] { installFolder }))))
            {
                // Files are deleted in order, so a failure partway leaves the earlier files
                // deleted and the later ones in place.
                try
                {
                    if (File.Exists(Path.Combine(installFolder, exclusionListFileName)))
                        File.Delete(Path.Combine(installFolder, exclusionListFileName));
                    if (File.Exists(Path.Combine(installFolder, nullNamedFileName)))
                        File.Delete(Path.Combine(installFolder, nullNamedFileName));
                    if (File.Exists(Path.Combine(installFolder, logFileName)))
                        File.Delete(Path.Combine(installFolder, logFileName));
                    if (File.Exists(Path.Combine(installFolder, settingsFileName)))
                        File.Delete(Path.Combine(installFolder, settingsFileName));
                }
                catch (Exception ex)
                {
                    // Wrap the exception in an InstallException and throw it again so that 
                    // the uninstall process is rolled back. The message from the InnerException 
                    // is added in the new InstallException.
                    throw new InstallException("Uninstall cleanup failed.", ex);
                }
            }
        }

        /// <summary>
        /// Add on a key that already exists throws in Hashtable-style dictionaries, so an existing
        /// entry is overwritten instead.
        /// </summary>
        private void SaveParameters(IDictionary stateSaver, InstallerParameters parameters)
        {
            if (stateSaver.Contains(InstallerParameters.Keys.TargetDirParameter))
                stateSaver[InstallerParameters.Keys.TargetDirParameter] = parameters.TargetDir;
            else
                stateSaver.Add(InstallerParameters.Keys.TargetDirParameter, parameters.TargetDir);
        }

        private string GetInstallationFolderFromAssembly()
        {
            // Get the full installation path as configured in the installer
            UriBuilder uriPath = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            string assemblyPath = Uri.UnescapeDataString(uriPath.Path);
            string folder = Path.GetDirectoryName(assemblyPath);

            // Looks for the plugin DLL in the same folder as this installer assembly.
            if (File.Exists(Path.Combine(folder, "WelneTix.dll")))
            {
                // Load the assembly for accessing the meta data
                Assembly pluginAssembly = Assembly.LoadFile(Path.Combine(folder, "WelneTix.dll"));

                // Skip, if could not be loaded
                if (pluginAssembly != null)
                {
                    // Load the file version information as this is used to determine the folder structure
                    FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(pluginAssembly.Location);

                    // Derive the company and product folder name
                    string companyFolderName = string.IsNullOrEmpty(fileVersion.CompanyName) ? "misabex Technology AG" : fileVersion.CompanyName;
                    // Fallback names are used when the DLL's version resource has no company or
                    // product name. The result is LocalApplicationData\company\product.
                    string productFolderName = string.IsNullOrEmpty(fileVersion.ProductName) ? "prileVel Outlook plugin" : fileVersion.ProductName;

                    // Combine the installation folder
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), companyFolderName, productFolderName);
                }
            }
            // Returned when the plugin DLL is missing.
            return "";
        }

        /// <summary>
        /// Overwrites a fixed file with every saved-state entry and then the context parameters. A
        /// non-string key or a null value throws while writing.
        /// </summary>
        private void SavedStateLogTest(IDictionary savedState)
        {
            StreamWriter writer;

            writer = new StreamWriter(@"C:\Temp\SavedStateLogTest.txt", false);
            writer.WriteLine("savedState count : " + savedState.Count.ToString());
            writer.WriteLine("savedState keys : " + savedState.Keys.Count.ToString());
            writer.WriteLine("savedState values : " + savedState.Values.Count.ToString());
            foreach (string key in savedState.Keys)
            {
                writer.WriteLine("savedState key[" + key + "]= " + savedState[key].ToString());
            }
            WriteContext(writer);
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Writes the same counts and entries for the install context's parameters, using the
        /// writer the caller opened and later closes.
        /// </summary>
        private void WriteContext(StreamWriter writer)
        {
            writer.WriteLine("Context Parameters");
            writer.WriteLine("Count : " + Context.Parameters.Count.ToString());
            writer.WriteLine("Keys : " + Context.Parameters.Keys.Count.ToString());
            writer.WriteLine("Values : " + Context.Parameters.Values.Count.ToString());
            foreach (string key in Context.Parameters.Keys)
            {
                writer.WriteLine("ContextKey [" + key + "]=" + Context.Parameters[key].ToString());
            }
        }

        /// <summary>
        /// Missing or empty values pass. Any other value must parse as "true" or "false"
        /// (case-insensitive), or an InstallException is thrown; a value that is not a string fails
        /// at the cast.
        /// </summary>
        private void ValidateBoolParameter(IDictionary savedState, string key)
        {
            if (savedState.Contains(key))
            {
                var value = (string)savedState[key];
                if (!string.IsNullOrEmpty(value))
                {
                    bool boolValue;
                    if (!bool.TryParse(value, out boolValue))
                    {
                        throw new InstallException($"{key} is not a boolean value");
                    }
                }
            }
        }

        /// <summary>
        /// Standard dispose pattern: components is disposed only when called from Dispose(), not
        /// from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }

    /// <summary>
    /// Holds the target folder, built either from the install context during Install or from a
    /// saved-state dictionary.
    /// </summary>
    public class InstallerParameters
    {
        public class Keys
        {
            /// <summary>
            /// This one key is shared by the context parameters and the saved state.
            /// </summary>
            public const string TargetDirParameter = "InstallPath";
        }
        public InstallerParameters(InstallContext installContext)
        {
            // The parameters indexer returns null when the key was not passed, so TargetDir can be
            // null.
            TargetDir = installContext.Parameters[Keys.TargetDirParameter];
        }

        /// <summary>
        /// TargetDir stays null when the saved state lacks the key.
        /// </summary>
        public InstallerParameters(IDictionary savedState)
        {
            if (savedState.Contains(Keys.TargetDirParameter))
                TargetDir = (string)savedState[Keys.TargetDirParameter];
        }

        public string TargetDir { get; }
    }

    /// <summary>
    /// Plain property bag for server connection and exclusion options, with no behavior of its own.
    /// </summary>
    public class ServerSettings
    {
        public string Server { get; set; }
        public string Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool Https { get; set; }
        public bool UseExclusion { get; set; }
        public string ExclusionList { get; set; }
    }
}
