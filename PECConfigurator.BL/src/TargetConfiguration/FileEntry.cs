using System.Xml.Serialization;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.PecSoap;
using PECConfigurator.BL.TargetConfiguration;

namespace PECConfigurator.BL.TargetConfiguration
{
    /// <summary>
    /// FileEntry is for storing information about the file to be copied
    /// when installing software or FPGA
    /// </summary>
    public class FileEntry
    {
        private FileAction fileAction;

        /// <summary>
        /// This constructor should not be used by an element that will affect
        /// the target.
        /// </summary>
        public FileEntry(string target)
            : this("", target, false)
        {
            ExistsOnTarget = true;
            FileAction = FileAction.Nothing;
        }

        public FileEntry(string host, string target, bool compressFile)
        {
            FileHost = host;
            FileTarget = target;
            CompressFile = compressFile;
            ExistsOnTarget = false;
            FileAction = FileAction.Add;
        }

        /// <summary>
        /// Gets or sets the file target.
        /// </summary>
        public string FileTarget { get; set; }

        /// <summary>
        /// Gets or sets the file host.
        /// </summary>
        public string FileHost { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether exists on target.
        /// </summary>
        public bool ExistsOnTarget { get; set; }

        /// <summary>
        /// Gets or sets the file action.
        /// </summary>
        public FileAction FileAction
        {
            get { return fileAction; }
            set { fileAction = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether compress file.
        /// </summary>
        public bool CompressFile { get; set; }

        public IFpgaHeader FpgaHeader { get; set; }
    }
}
