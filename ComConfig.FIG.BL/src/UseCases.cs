/*
 * Locates the extension's install folder in the local machine registry and prepares a working
 * folder under the directory named by an environment variable. GenerateXML ties these together. It
 * empties the working folder of XML files and makes it the current directory. It then loads the
 * conversion assembly from the source folder, runs its Main entry point and restores the previous
 * current directory. All paths come from application settings, read once into static fields.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace ComConfig.FIG.BL
{
    public class UseCases
    {
        #region Class Properties
        private static string controlBuilderExtensionRegKey = Properties.Settings.Default.CBExtension_RegKey;

        private static string figWorkingDirPc = Properties.Settings.Default.FIGWorking_dir_pc;
        private static string envVar = Properties.Settings.Default.envVar;
        private static string figXMLWorkingDirPc = Properties.Settings.Default.FIGXMLWorking_dir_pc;
        private static string figXMLSourceDirPc = Properties.Settings.Default.FIGXMLSource_dir_pc;

        private static string figTransformationDll = Properties.Settings.Default.FIGTransformationDll;
        /// <summary>
        /// Namespace-qualified type name that both GetType and CreateInstance resolve inside the
        /// loaded conversion assembly.
        /// </summary>
        private static string figNamespaceClass = "FIG_xls2xml.FIG_xls2xmlConsole";
        #endregion

        #region Class Methods
        public static string GetCBInstallDir()
        {
            // The 32-bit view is tried first and the 64-bit view only when the subkey is absent,
            // so an entry in the 32-bit view wins when both exist.
            RegistryKey keyCB = GetCbRegistryKey(RegistryView.Registry32);

            if (keyCB == null)
            {
                keyCB = GetCbRegistryKey(RegistryView.Registry64);
            }

            if (keyCB == null)
            {
                return null;
            }

            using (keyCB)
            {
                object value = keyCB.GetValue("CBExtensionPath");
                return value == null ? null : value.ToString();
            }
        }

        private static RegistryKey GetCbRegistryKey(RegistryView registry)
        {
            string subKeyName = Properties.Settings.Default.CBExtension_RegKey;
            // An explicit view selects that registry view whatever the process bitness; OpenSubKey
            // returns null for a missing subkey, which drives the fallback above.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registry))
            {
                return baseKey.OpenSubKey(subKeyName);
            }
        }

        public static string GetXMLWorkingFolder()
        {
            string buffer = null;

            //Read Environment Variable
            buffer = System.Environment.GetEnvironmentVariable(envVar);
            // Null means the variable is not set for this process.
            if (buffer == null)
            {
                throw new Exception("Environment variable " + envVar + " does not exist!");
            }

            //Check XMLWorkingDir
            if (!Directory.Exists(buffer))
            {
                throw new Exception("Directory " + buffer + " configured in Environment variable " + envVar + " does not exist!");
            }

            // The default setting value ends in a separator, so the returned path ends in one too.
            buffer = buffer + Path.DirectorySeparatorChar + figXMLWorkingDirPc;

            //Check figXMLWorkingDirPc If not create
            if (!Directory.Exists(buffer))
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(buffer);
            }

            return buffer;
        }

        public static string GetXMLSourceFolder()
        {
            //Read Registry
            string buffer = GetCBInstallDir();
            if (buffer == null)
            {
                throw new Exception("No Control Builder Extension installation found under registry key " + controlBuilderExtensionRegKey);
            }

            //Check XMLSourceDir
            if (!Directory.Exists(buffer))
            {
                throw new Exception("Directory " + buffer + " configured in Registry key " + controlBuilderExtensionRegKey + " does not exist!");
            }

            // Unlike the working folder, this one is never created and must already exist under
            // the install directory.
            buffer = buffer + "\\" + figXMLSourceDirPc;

            //Check figXMLSourceDirPc
            if (!Directory.Exists(buffer))
            {
                throw new Exception("Directory " + buffer + " does not exist!");
            }

            return buffer;
        }

        public static void GenerateXML(string workingDir)
        {
            //Clean Working dir
            try
            {
                string[] filePaths = Directory.GetFiles(workingDir, "*.xml");
                // Only top-level *.xml files are removed, so old output does not mix with new
                // output.
                foreach (string filePath in filePaths) File.Delete(filePath);
            }
            catch (Exception e)
            {
                // Any failure while listing or deleting is reported as a missing folder, with the
                // original exception kept as the inner one.
                throw new Exception(string.Format("XMLWorkingDir {0} does not exists!", workingDir), e);
            }

            //Change to working dir
            string currentDir = Directory.GetCurrentDirectory();
            // The working folder is made the process-wide current directory before the converter
            // runs, so relative paths it uses resolve there.
            Directory.SetCurrentDirectory(workingDir);
            try
            {
                // Plain concatenation relies on the source folder path ending in a separator, as the
                // default setting value does.
                string dllPath = GetXMLSourceFolder() + figTransformationDll;

                //Call dll to generate the xml files
                try
                {
                    Assembly assembly = Assembly.LoadFrom(dllPath);
                    Type type = assembly.GetType(figNamespaceClass);
                    Object instance = assembly.CreateInstance(figNamespaceClass);
                    string[] arguments = new string[1];
                    // Main receives one string array whose single entry is null.
                    type.InvokeMember("Main", BindingFlags.InvokeMethod, null, instance, new object[] { arguments });
                }
                catch (Exception e)
                {
                    throw new Exception("Error during the xls to xml conversion", e);
                }
            }
            finally
            {
                // Restores the current directory saved before the conversion.
                Directory.SetCurrentDirectory(currentDir);
            }
        }
        #endregion
    }
}
