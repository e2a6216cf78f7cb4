using System;
using System.Collections.Generic;
using PECConfigurator.BL.TargetConfigurationElements;
using PECConfigurator.BL.TargetConfiguration.FeatureLists;
using LansaLin.DA.IpConfiguration;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfiguration
{
    /// <summary>A part of the controller configuration that is read from and written to the target.</summary>
    public interface IConfiguration
    {
        bool HasChanged { get; }
        event EventHandler Changed;
        void Read();
        void Write();
        void Clear();
    }

    public interface IRawConfigurationContainer
    {
        Configuration RawConfiguration { get; }
    }

    public interface IComponentsContainer
    {
        IEnumerable<Component> Components { get; }
    }

    public interface ICommandsContainer
    {
        IEnumerable<Command> Commands { get; }
    }

    /// <summary>A configuration kept in one file of the target.</summary>
    public interface ISingleFileConfiguration : IConfiguration, IRawConfigurationContainer
    {
        void Validate(bool validateChangesOnly, Predicate<string> componentExists);
    }

    public interface ISubconfigurationProvider<out T> where T : class, IConfiguration
    {
        /// <summary>The configuration, or null when its file is not on the target.</summary>
        T TryGetConfiguration(IWritableMessagesContainer messagesContainer);
    }

    public interface IWritableMessagesContainer
    {
        void AddErrorMessage(string message);
        void AddWarningMessage(string message);
        void OverrideInfoMessage(string message);
    }

    public delegate void ConfigFileChangedEventHandler(IConfigFile configFile);

    /// <summary>An XML configuration file of the target.</summary>
    public interface IConfigFile : IDisposable
    {
        string Filename { get; }
        Configuration Configuration { get; }
        bool HasChanged { get; }
        string ErrorMessage { get; }
        event ConfigFileChangedEventHandler ConfigFileChanged;
        void Read();
        void Write();
    }

    public interface IFpgaConfigFile : IConfigFile
    {
        bool InsertCommand(Command command, int index);
        bool RemoveCommand(Command command);
    }

    public enum FileAction { Nothing, Add, Remove, AddAndRepack }

    public interface IFpgaConfiguration : IConfiguration, IRawConfigurationContainer
    {
        SortedList<string, FileEntry> Files { get; }
        void AddNewFpgaFileToList(string fileHost, string fileTarget, bool compressFile);
        void RemoveFileFromList(string fileTarget);
        FileEntry FindInFileList(string fileTarget);
        Command InsertFpgaPmCommand(string fileTarget);
        Command InsertFpgaIoCommand(string fileTarget);
        Command InsertFpgaRemoteCommand(string fileTarget);
        bool ChangeFileOfFpgaCommand(Command command, string fileTarget);
        bool RemoveFpgaCommand(Command command);
        uint GetAllActiveDeviceLinks();
        string GetModifiedPmFpgaFile(FileAction fileAction);
    }

    internal interface IFpgaConfigurationInternal : IFpgaConfiguration, ISingleFileConfiguration
    {
    }

    /// <summary>Header of an FPGA file (description, version).</summary>
    public interface IFpgaHeader
    {
        string Description { get; }
        string Version { get; }
        bool Validate(IPecTargetAccess pecTargetAccess, int linkNumber, IWritableMessagesContainer messagesContainer);
    }

    internal interface IFpgaHeaderFactory
    {
        IFpgaHeader CreateFpgaHeader(string fileNameWithExtension, System.IO.Stream headerStream);
    }

    public interface IIpConfigConfiguration : IConfiguration
    {
        IpConfig IpConfig { get; }
    }

    /// <summary>The whole configuration of a target.</summary>
    public interface IPecConfiguration : IConfiguration, IComponentsContainer, ICommandsContainer
    {
        string ErrorMessage { get; }
        string WarningMessage { get; }
        string InfoMessage { get; }
        IRawConfigurationContainer SoftwareConfiguration { get; }
        IFpgaConfiguration FpgaConfiguration { get; }
        IIpConfigConfiguration IpConfiguration { get; }
        IFeatureListsConfiguration FeatureListsConfiguration { get; }
        void ToggleAllChildCommands(Component component);
        void Validate();
        void ClearMessages();
    }
}

namespace PECConfigurator.BL.TargetConfiguration.FeatureLists
{
    using System.IO;
    using RENLEZA.Framework.Plugins.Validators;

    public interface IFeatureListDescriptor
    {
        string Name { get; }
        FeatureList List { get; }
        Stream CreateStream();
    }

    internal interface IFeatureListAccessor
    {
        IEnumerable<FeatureListDescriptor> ReadAll();
        void Write(FeatureListDescriptor descriptor);
        void Delete(FeatureListDescriptor descriptor);
    }

    public interface IFeatureListsConfiguration : IConfiguration
    {
        IValidator<string> FilenameValidator { get; }
        IEnumerable<IFeatureListDescriptor> Descriptors { get; }
        void DeleteList(string filename);
        void AddFeatureList(Stream contentStream, string featureListsName);
    }
}

namespace PECConfigurator.BL.TargetConfiguration.ConfigFile
{
    using PECConfigurator.BL.Validation;
    using LansaLin.DA.PeldaTra;

    /// <summary>Creates the MVB_IO configuration file of the controller's release.</summary>
    internal interface IConfigMvbFileProvider
    {
        IConfigFile CreateMvbConfigFile(string file, string path, IPecTargetAccess targetAccess, IValidator validator);
    }

    /// <summary>Creates the CAN_IO configuration file of the controller's release.</summary>
    internal interface ICanConfigFileProvider
    {
        IConfigFile CreateCanConfigFile(string file, string path, IPecTargetAccess targetAccess, IValidator validator);
    }
}
