using System;
using System.Windows;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Common_Controls;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.UI;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.ViewModel;
using PECConfigurator.BL.Core;


namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch
{
    /// <summary>
    /// Represents the module provider for batch configuration.
    /// </summary>
    public class BatchProvider : IModuleProvider, IPluginTabManagement
    {
        #region Fields

        /// <summary>
        /// The device registry
        /// </summary>
        private readonly IDeviceRegistry _deviceRegistry;
        /// <summary>
        /// The batch generator control
        /// </summary>
        private ElementHost _batchGeneratorControl;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchProvider" /> class.
        /// </summary>
        /// <param name="deviceRegistry">The device registry.</param>
        /// <exception cref="System.ArgumentNullException">deviceRegistry</exception>
        public BatchProvider(IDeviceRegistry deviceRegistry)
        {
            if (deviceRegistry == null)
            {
                throw new ArgumentNullException("deviceRegistry");
            }
            _deviceRegistry = deviceRegistry;            
        }
        #endregion Constructors
        #region Properties

        /// <summary>
        /// Gets the module id.
        /// </summary>
        /// <value>The module id.</value>
        public string ModuleId
        {
            get { return "PecTool/BatchTRECConfiguration"; }
        }

        /// <summary>
        /// Gets the module name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return Properties.Resources.BatchConfiguration;
            }
        }

        /// <summary>
        /// Gets the module description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                return Properties.Resources.DisplaysWindowForCreatingBatchFiles;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the module.
        /// </summary>
        public object GetModule()
        {
            return _batchGeneratorControl ?? (_batchGeneratorControl = new ElementHost(new BatchGenerator(), new BatchGeneratorViewModel(_deviceRegistry)));
        }

        /// <summary>
        /// Determines whether this instance is plugin visible.
        /// </summary>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="majorVersion">The major version.</param>
        public bool IsPluginVisible(TargetType targetType, int majorVersion)
        {
            return targetType == TargetType.VirtualTargetNode;
        }

        #endregion Methods
    }
}
