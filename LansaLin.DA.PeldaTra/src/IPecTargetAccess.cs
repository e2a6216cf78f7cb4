/*
 * Describes the operations on one controller target. These cover file and directory handling with
 * optional gzip on copies, and the release and controller type it reports. They also cover IP
 * configuration, device type and update status, application control, and Open and Save around a
 * session. Because it extends IDisposable, whoever creates an implementation must dispose it.
 * ZipArchiveTarget, for example, fills its release and controller properties during Open and
 * deletes its working directory in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LansaLin.DA.IpConfiguration;
using LansaLin.DA.PecSoap;

namespace LansaLin.DA.PeldaTra
{
    public interface IPecTargetAccess: IDisposable
    {
        string RootDir { get; }
        string ReleaseWithRevision { get; }
        string Release { get; }
        int MajorRelease { get; }
        string ControllerType { get; }
        MsReleaseInfo ReleaseInfo { get; }

        void CreateDirectory(string dir);
        /// <summary>
        /// TargetAccessTextOperations always passes true for checkWrittenFile when writing XML and
        /// text files.
        /// </summary>
        void CopyFileToTarget(Stream from, string to, bool gzipped, bool checkWrittenFile);
        void CopyFileFromTarget(string from, Stream to, bool gunzipped);
        void RemoveFile(string file);
        string GetControllerType();
        Filesystem GetFilesystem();
        /// <summary>
        /// TargetAccessTextOperations.LoadXmlDocument hands this out flag straight back to its own
        /// caller.
        /// </summary>
        Stream GetStreamForReading(string file, out bool gzipped);
        Stream GetStreamForReading(string file);
        Stream GetStreamForWriting(string file);
        bool IsCurrentWorkingDirectoryOnHost();
        bool IsDirectory(string dir);
        bool IsFile(string file);
      
        string[] ListDirectories(string dir);
        string[] ListFiles(string dir);
        string[] ListFiles(string dir, string extension);
      
        void Open();
        void Save();
                
        IpConfig GetIpConfig();
        PecDeviceLinkStatusEntry[] CheckUpdateStatus();
        PecDeviceType GetDeviceType();
        PecDeviceType GetDeviceTypeOfIo(int iLinkNumber);
        uint GetDirectorySize(string dir, bool recursive);
        void StopApplication();
        void RemoveFiles(string[] dirs);
        void EmptyDirectory(string directory);
        void SetFileAttribs(string[,] file);
        void SetDir();
        void ReplaceVxImage(bool stopTasks);
        void WriteIpConfig(IpConfig ipConfig);
        IEnumerable<string> GetEthernetConfigurationFiles();
        string CreateChildPath(string directory, string child);
    }
}
