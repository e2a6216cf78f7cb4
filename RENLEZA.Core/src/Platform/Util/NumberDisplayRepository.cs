using System;
using System.Linq;
using RENLEZA.Framework.Plugins;
using RENLEZA.Core.Platform.Plugins;
using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Config;

namespace RENLEZA.Core.Platform.Util
{
    /// <summary>
    /// Provides a container for data point formats for a given type of data
    /// </summary>
    public class NumberDisplayRepository : INumberDisplayRepository
    {
        /// <summary>
        /// Instance of NumberDisplaySettingsModel as populated by XML supplied by the
        /// device list.
        /// </summary>
        private readonly IModelContainer<NumberDisplaySettingsModel> _modelContainer;

        public bool OverrideFormatting
        {
            get
            {
                return this._modelContainer.Model.OverrideFormatting;
            }
        }

        #region Constructor
        /// <summary>
        /// Constructs this repository utilizing the supplied model of display settings
        /// </summary>
        /// <param name="modelContainer">
        /// Supplies a model container, which wraps a NumberDisplaySettings model that
        /// is populated with settings supplied in the device list.
        /// </param>
        public NumberDisplayRepository(IModelContainer<NumberDisplaySettingsModel> modelContainer)
        {
            if (modelContainer == null)
                throw new ArgumentNullException("modelContainer");

            this._modelContainer = modelContainer;
        }
        #endregion

        #region INumberDisplayRepository Members

        /// <summary>
        /// Retrieves a format expression given a data type using the
        /// number format repository.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns>
        /// The formatting expression for the data type, or an empty string if none is defined.
        /// </returns>
        public string GetFormatExpressionForType(CTDataType dataType)
        {
            NumberDisplaySettingsEntry entry = 
                this._modelContainer.Model.Entries.FirstOrDefault(e => e.DataType == dataType);
            
            if (entry != null)
            {
                return entry.FormattingExpression;
            }

            return string.Empty;
        }

        #endregion
    }
}
