using System;
using System.Collections.Generic;
using RENLEZA.Core.Util;
using Evolve.Util.IO.LogRecorder;

namespace RENLEZA.Core.Platform.LogUtils
{
    /// <summary>
    /// Provides <see cref="DPLogItemHandler"/> handlers for specified data type.
    /// </summary>
    public static class LogItemHandlerFactory
    {
        private static Dictionary<CTDataType, ILogItemHandler<IDataPointValueItem>> handlers;

        static LogItemHandlerFactory()
        {
            handlers = new Dictionary<CTDataType, ILogItemHandler<IDataPointValueItem>>();

            handlers = new Dictionary<CTDataType, ILogItemHandler<IDataPointValueItem>>();
            foreach (int dataTypeValue in Enum.GetValues(typeof(CTDataType)))
            {
                var dataType = (CTDataType) dataTypeValue;
                handlers.Add(dataType, new DPLogItemHandler(dataType));
            }
        }

        /// <summary>
        /// Returns a handler for the specified data type.
        /// </summary>
        /// <param name="dataType">CONTACT data type.</param>
        /// <returns></returns>
        /// <exception cref="KeyNotFoundException"><paramref name="dataType"/> is not a valid value.</exception>
        public static ILogItemHandler<IDataPointValueItem> GetHandler(CTDataType dataType)
        {
            return handlers[dataType];
        }
    }
}
