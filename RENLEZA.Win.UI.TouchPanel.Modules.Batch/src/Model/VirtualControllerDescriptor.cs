using System;
using System.Net;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model
{
    /// <summary>
    /// Represents override settings for virtual controller, which can be activated via Batch.
    /// Such settings include: 
    /// - programmatically generated data model as file
    /// - programmatically generated transient recorder model as file
    /// - IP address
    /// </summary>
    public class VirtualControllerDescriptor
    {
        private readonly IFileWrapper _fileWrapper;

        public string IpAddress { get; set; }

        public string DataModelFile { get; set; }

        public string TransientRecorderModelFile { get; set; }

        public VirtualControllerDescriptor()
            : this(new FileWrapper())
        {
        }

        internal VirtualControllerDescriptor(IFileWrapper fileWrapper)
        {
            if (fileWrapper == null)
            {
                throw new ArgumentNullException("fileWrapper");
            }

            _fileWrapper = fileWrapper;
        }

        public bool IsValid()
        {
            if (!IsIpAddressValid())
            {
                return false;
            }

            return _fileWrapper.Exists(DataModelFile) && _fileWrapper.Exists(TransientRecorderModelFile);
        }

        private bool IsIpAddressValid()
        {
            IPAddress address;
            return IpAddress != null && IPAddress.TryParse(IpAddress, out address);
        }
    }
}
