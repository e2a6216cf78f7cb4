/*
 * Describes one signal: id, name, unit, data type and size, default, min and max values, step,
 * group and subgroup, and whether it is writeable and cold-retained. The values are fixed at
 * construction, and the protected setters let only derived classes change them afterwards.
 */
using System;
namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    public class SignalInfo
    {
        /// <summary>
        /// Stores every argument as given, with no checks such as MinValue &lt;= MaxValue, DataSize
        /// against DataType, or a null Name or Unit.
        /// </summary>
        public SignalInfo(uint globalId, string name, string unit, DataTypes dataType, uint dataSize, double defaultValue, double minValue, double maxValue, double step, uint group, uint subGroup, bool writeable, bool coldRetain)
        {
            GlobalId = globalId;
            Name = name;
            Unit = unit;
            DataType = dataType;
            DataSize = dataSize;
            DefaultValue = defaultValue;
            MinValue = minValue;
            MaxValue = maxValue;
            Step = step;
            Group = group;
            SubGroup = subGroup;
            Writeable = writeable;
            ColdRetain = coldRetain;
        }

        public uint GlobalId { get; protected set; }

        public string Name { get; protected set; }

        public string Unit { get; protected set; }

        public DataTypes DataType { get; protected set; }

        public uint DataSize { get; protected set; }

        public double DefaultValue { get; protected set; }

        public double MinValue { get; protected set; }

        public double MaxValue { get; protected set; }

        public double Step { get; protected set; }

        public uint Group { get; protected set; }

        public uint SubGroup { get; protected set; }

        public bool Writeable { get; protected set; }

        public bool ColdRetain { get; protected set; }

    }
}
