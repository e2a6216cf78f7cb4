/*
 * Converts a spreadsheet into a panel configuration and puts it on the controller, with folders
 * taken from settings, the registry install folder and an environment variable. StoreXLSasCSV
 * writes each sheet of a workbook to CSV. GenerateXML clears old XML and runs the plug-in
 * converter with the working folder as current directory. ValidateXMLDoc checks the result against
 * a schema, and GenerateHWD turns it into a hardware description file through XSLT and a CRC tool.
 * DownloadSCPXMLConf, RebootTarget and CheckPEC each open their own FTP connection through
 * CreateTargetAccess and dispose it themselves.
 */
using System;
using System.Data;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Diagnostics;
using System.Xml.XPath;
using Microsoft.Win32;
using Microsoft.Office.Interop.Excel;
using System.Globalization;
using LansaLin.DA.PeldaTra;
using System.Net;
using System.Threading;
using System.Xml.Schema;
using ComConfig.SCP.BL.Properties;


namespace ComConfig.SCP.BL
{
	public class UseCases
	{
        /// <summary>
        /// These static fields are read from the settings once, when the type is first used, so
        /// later settings changes are not seen here; GetCbRegistryKey and CreateTargetAccess read
        /// the settings directly instead.
        /// </summary>
        private static string controlBuilderExtensionRegKey = Properties.Settings.Default.CBExtension_RegKey;

		private static string serviceControlPanelXMLSourceDirPc = Properties.Settings.Default.SCPXMLSource_dir_pc;
        private static long reservedFlashSpace = Properties.Settings.Default.ReservedFlashSpace;
        private static string serviceControlPanelXMLdirPec = Properties.Settings.Default.SCPXML_dir_pec; 
        private static string envVar = Properties.Settings.Default.envVar; 
		private static string serviceControlPanelXMLWorkingDirPc = Properties.Settings.Default.SCPXMLWorking_dir_pc;
		private static string serviceControlPanelTransformationDll = Properties.Settings.Default.SCPTransformationDll;
        /// <summary>
        /// Full type name the converter assembly must expose; GenerateXML looks it up by this name
        /// and calls its Main.
        /// </summary>
        private static string serviceControlPanelNamespaceClass = "SCP_xls2xml.SCP_xls2xmlConsole";
 
         public static string GetXMLWorkingFolder()
        {
            string envDir = null;
            string envXMLWorkingFolder = null;

            envDir = Environment.GetEnvironmentVariable(envVar);
            if (envDir == null)
            {
                throw new Exception("Environment variable " + envVar + " does not exist!");
            }            

            if (!Directory.Exists(envDir))
            {
                throw new Exception("Directory " + envDir + " configured in Environment variable " + envVar + " does not exist!");
            }

            // The relative setting ends in a backslash, so the result ends in a separator; with
            // the variable set to C:\R it gives C:\R\ScpFigXls2Xml\SCP\, and DownloadSCPXMLConf
            // appends its file name directly.
            envXMLWorkingFolder = envDir + Path.DirectorySeparatorChar + serviceControlPanelXMLWorkingDirPc;

            if (!Directory.Exists(envXMLWorkingFolder))
            {
                // Only the working subfolder is created on demand; the folder named by the
                // environment variable must already exist.
                Directory.CreateDirectory(envXMLWorkingFolder);
            }


            return envXMLWorkingFolder;
           
        }
        
        /// <summary>
        /// Search the Control Builder Extension installation folder in the registry.
        /// </summary>
        public static string GetCBInstallDir()
        {
            // The 32-bit registry view is tried first and the 64-bit view only if the key is not
            // found there; null means neither view has the key.
            RegistryKey openedRegKey = GetCbRegistryKey(RegistryView.Registry32);
            if (openedRegKey == null)
            {
                openedRegKey = GetCbRegistryKey(RegistryView.Registry64);
            }
            if (openedRegKey == null)
            {
                return null;
            }                
            using (openedRegKey)
            {
                object value = openedRegKey.GetValue("CBExtensionPath");
                return value == null ? null : value.ToString();
            }
        }

        private static RegistryKey GetCbRegistryKey(RegistryView registry)
        {
            string cbregkey = Properties.Settings.Default.CBExtension_RegKey;
            using (RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registry))
            {
                // OpenSubKey returns null for a missing key, which GetCBInstallDir treats as no
                // installation.
                return localKey.OpenSubKey(cbregkey);
            }
        }

        public static string GetXMLSourceFolder()

		{			
			string installFolder = GetCBInstallDir();
			if (installFolder == null)
			{
                throw new Exception("No Control Builder Extension installation found under registry key " + controlBuilderExtensionRegKey);
			}
            if (!Directory.Exists(installFolder))
            {
                throw new Exception("Directory " + installFolder + " configured in Registry key " + controlBuilderExtensionRegKey + " does not exist!");
            }

			// The relative source setting also ends in a backslash, so GenerateXML can append the
			// converter DLL path to this result without a separator.
			string XMLSourceFolder = installFolder + "\\" + serviceControlPanelXMLSourceDirPc;
			if (! Directory.Exists(XMLSourceFolder))
			{
				throw new Exception("Directory " + XMLSourceFolder + " does not exist!");
			}			

			return XMLSourceFolder;
		}

		public static void StoreXLSasCSV(string xlsFileName, string csvStorePath)
		{					
			if (!File.Exists(xlsFileName))
			{
				throw new Exception("File " + xlsFileName + " does not exist!");
			}

			if (!Directory.Exists(csvStorePath))
			{
				throw new Exception("Directory " + csvStorePath + " does not exist!");
			}

			/* Clean all csv files first */
			foreach (string currentFile in Directory.GetFiles(csvStorePath, "*.csv"))
			{
				File.Delete(currentFile);
			}					

			CultureInfo oldCi = System.Threading.Thread.CurrentThread.CurrentCulture;
			// The thread culture is forced to en-US for all Excel calls and put back after Excel
			// has quit.
			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfoByIetfLanguageTag("en-US");

			Application excelApp = new ApplicationClass();            

			try
			{
            // The third argument opens the workbook read-only, so the spreadsheet file itself is
            // never changed.
            Workbook wb = excelApp.Workbooks.Open(xlsFileName, 0, true, 5,
                "", "", false, XlPlatform.xlWindows, "",false, false, 0, true, false, false);


			Sheets worksheets = wb.Worksheets;
			// Excel collections are 1-based, so the index runs from 1 to Count inclusive.
			for (int i = 1; i <= wb.Worksheets.Count; i++)
			{
				Microsoft.Office.Interop.Excel.Worksheet currentWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)worksheets.get_Item(i);
				
				// The store path is joined by plain concatenation, so it must end in a separator;
				// C:\W\ and a sheet named IO give C:\W\IO.
				string csvFileName = csvStorePath + currentWorkSheet.Name;				
				
				currentWorkSheet.SaveAs(csvFileName, XlFileFormat.xlCSVWindows, null,
						null, false, false, XlSaveAsAccessMode.xlShared,
						false, false, null);
			}
			// The workbook is closed without saving before Excel quits.
			wb.Close(false, null, null);
			excelApp.Workbooks.Close();
			}
			finally
			{
			excelApp.Quit();				

			excelApp = null;

			System.Threading.Thread.CurrentThread.CurrentCulture = oldCi;
			}
		}

		public static void GenerateXML(string workingDir) 
		{
            try
            {
                // Any failure here, including a missing folder, is reported with a message that
                // the working folder does not exist.
                foreach (string currentFile in Directory.GetFiles(workingDir, "*.xml"))
                {
                    File.Delete(currentFile);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("XMLWorkingDir {0} does not exists!", workingDir), ex);
            }			

			string oldCurrentDir = Directory.GetCurrentDirectory();

			// The current directory is process-wide, so every thread sees the working folder until
			// it is restored below.
			Directory.SetCurrentDirectory(workingDir);

			try
			{
				string dllPath = UseCases.GetXMLSourceFolder() + serviceControlPanelTransformationDll;
				try
				{
					Assembly asm = Assembly.LoadFrom(dllPath);
					Type type = asm.GetType(serviceControlPanelNamespaceClass);
					object instance = asm.CreateInstance(serviceControlPanelNamespaceClass);
					// Main gets a one-element string array whose only entry is null.
					type.InvokeMember("Main", BindingFlags.InvokeMethod, null, instance, new object[] { new string[1] });
               
				}
				catch (Exception ex)
				{
					throw new Exception("Error during the xls to xml conversion", ex);
				}
			}
			finally
			{
				Directory.SetCurrentDirectory(oldCurrentDir);
			}

       	}

        /// <summary>
        /// Validate an XML file against an XSD schema.
        /// </summary>
        /// <param name="xmlFileName"> Path to the XML file. </param>
        /// <param name="xsdFileName"> Path to the XSD file. </param>
        /// <exception cref="XmlSchemaValidationException">
        /// Thrown if the XML file isn't valid.
        /// </exception>
        /// <exception cref="XmlException">
        /// Thrown if the file isn't an XML file.
        /// </exception>
        /// <exception cref="Exception">
        /// Thrown for other validation issues.
        /// </exception>
        public static void ValidateXMLDoc(string xmlFileName, string xsdFileName)
        {
            if (!File.Exists(xmlFileName))
            {
                throw new Exception("File " + xmlFileName + " does not exist!");
            }

            if (!File.Exists(xsdFileName))
            {
                throw new Exception("File " + xsdFileName + " does not exist!");
            }

            try
            {
                // Load XML file.
                XmlDocument xmlDocument = new XmlDocument();
                // Add schemas to document.
                xmlDocument.Schemas.Add(null, xsdFileName);
                // The schema is added to the document's schema set before loading, so Validate
                // below can check against it.
                xmlDocument.Load(xmlFileName);
                // Check root tag.
                XmlElement rootElement = xmlDocument.DocumentElement;
                // A missing root or any root other than Project is rejected before schema
                // validation runs.
                if (rootElement == null || rootElement.Name != "Project")
                {
                    // It's not the right kind of XML file.
                    string errorMessage = "Invalid root element";
                    errorMessage = string.Format(errorMessage, rootElement == null ? "null" : rootElement.Name);
                    throw new Exception(errorMessage);
                }
                // Validate against schema.
                xmlDocument.Validate(null);
            }
            catch (XmlSchemaValidationException vex)
            {
                // Forward it with its message and add a wrapper.
                throw new XmlSchemaValidationException(vex.Message, vex);
            }
            catch (XmlException vex)
            {
                // Not an XML file.
                throw new Exception("Invalid XML file", vex);
            }
        }

        public static void GenerateHWD(string xmlFile, string xslFile, string hardwareDescriptionFile)
        {
            if (!File.Exists(xslFile))
            {
                throw new Exception("File " + xslFile + " does not exist!");
            }

            // Only the parent folder must exist; an existing output file is overwritten by the
            // writer.
            FileInfo fileInfo = new FileInfo(hardwareDescriptionFile);

            if (!Directory.Exists(fileInfo.Directory.ToString()))
            {
                throw new Exception("Directory " + fileInfo.Directory.ToString() + " does not exist!");
            }						

			// xmlFile is not checked for existence, so a missing file surfaces as the exception
			// thrown by XPathDocument.
			XPathDocument xmlHWD = new XPathDocument(xmlFile);
			XslCompiledTransform xslHWD = new XslCompiledTransform();
			xslHWD.Load(xslFile);

			// With a null encoding XmlTextWriter writes UTF-8.
			XmlTextWriter writer = new XmlTextWriter(hardwareDescriptionFile, null);
			try
			{
				xslHWD.Transform(xmlHWD, null, writer);
			}
			finally
			{
				writer.Close();
			}

            string installFolder = GetCBInstallDir();
            if (installFolder == null)
            {
                throw new Exception("No CB installation found under registry key " + controlBuilderExtensionRegKey);
            }
            string hwduCrcExe = installFolder + "\\AC800PEC_Extra\\HWDUnitCRC\\HWDUnitCRC.exe";
			// The path is quoted so it can contain spaces; the CRC tool gets at most five seconds
			// and its exit code is not read.
			Process p = Process.Start(hwduCrcExe, "\"" + hardwareDescriptionFile + "\"");
			p.WaitForExit(5000);
		}

        public static void DownloadSCPXMLConf(IPAddress ip)
        {
            string localXMLFile = GetXMLWorkingFolder() + "SCP_CIT_IO.xml";

            string remoteXMLFile;
            XmlDocument xDoc = new XmlDocument();            

            FtpPecTarget myFtpTarget = null;
            try
            {
                myFtpTarget = CreateTargetAccess(ip);    
            }
            catch (Exception)
            {
                if (myFtpTarget != null)
                {
                    myFtpTarget.Dispose();
                }
                throw;
            }

            FileInfo fileInfo = new FileInfo(localXMLFile);

            long availableSize;
            long fileLength;
            try
            {
                // Free flash space is read over the open connection before any upload.
                availableSize = myFtpTarget.GetDiscInfo().FreeSize;
                fileLength = fileInfo.Length;
            }
            catch (Exception)
            {
                myFtpTarget.Dispose();
                throw;
            }

            // The file must be smaller than the free space minus the reserve; with the 524288-byte
            // reserve and 2097152 bytes free, the limit is 1572864 bytes and a file of exactly
            // that size is refused because of >=.
            if (fileLength >= (availableSize - reservedFlashSpace))
            {
                Exception exception = new Exception("Not enough free space on flash.");
                string stringInfo = "XML file:  " + fileLength / 1024 + " KB" + "\n"
                                    + "Reserved flash space:  " + reservedFlashSpace / 1024 + " KB" + "\n"
                                    + "Free flash space:  " + availableSize / 1024 + " KB";
                // The KB figures use integer division, so each value is rounded down; callers can
                // read them under the key stringInfo.
                exception.Data.Add("stringInfo", stringInfo);
                myFtpTarget.Dispose();
                throw exception;
            }

            try
            {                
                // With the default setting this gives /flash/project/SCP_CIT_IO.xml.
                remoteXMLFile = serviceControlPanelXMLdirPec + "/" + Path.GetFileName(localXMLFile);

                xDoc.Load(localXMLFile);
                new TargetAccessTextOperations(myFtpTarget).SaveXmlDocument(remoteXMLFile, xDoc, true);
            }
            finally
            {
                // The connection is disposed whether loading or saving succeeds or throws.
                if ((myFtpTarget != null))
                {
                    myFtpTarget.Dispose();
                }
            }
        }

        public static void RebootTarget(IPAddress ip)
        {            
            FtpPecTarget myFtpTarget = null;

            try
            {
                myFtpTarget = CreateTargetAccess(ip);    
            }
            catch (Exception)
            {
                if (myFtpTarget != null)
                {
                    myFtpTarget.Dispose();
                }
                throw;
            }

            // The connection is opened, then used only to send the reboot, then disposed.
            try
            {
                myFtpTarget.Reboot();
            }
            finally
            {

                myFtpTarget.Dispose();
            }
        }

        /// <summary>
        /// The controller counts as reachable when an FTP connection opens; any exception while
        /// opening gives false, and a successful connection is disposed at once.
        /// </summary>
        public static bool CheckPEC(IPAddress ip)
        {
            FtpPecTarget myFtpTarget = null;
            try
            {
                try
                {
                    myFtpTarget = CreateTargetAccess(ip);    
                }
                catch (Exception)
                {
                    return false;
                }                
            }
            finally
            {
                if (myFtpTarget != null)
                {
                    myFtpTarget.Dispose();
                }
            }

            return true;
        }

        private static FtpPecTarget CreateTargetAccess(IPAddress ipAddress)
        {
            // Credentials come from the settings; the connection is opened before it is returned,
            // so the caller owns it and must dispose it.
            FtpPecTarget myFtpTarget = new FtpPecTarget(ipAddress.ToString(), Properties.Settings.Default.ftpusername, Properties.Settings.Default.ftppassword, false);
            try
            {
                myFtpTarget.Open();
            }
            catch (Exception)
            {
                myFtpTarget.Dispose();
                throw;
            }
            return myFtpTarget;
        }
	}
}
