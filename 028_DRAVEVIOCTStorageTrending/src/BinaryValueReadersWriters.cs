using System;
using System.Collections.Generic;
using System.IO;
using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Storage.Trending
{
    public static class BinaryValueReadersWriters
    {
        private static readonly Dictionary<CTDataType, IBinaryValueReaderWriter> ValueReaderWriters;

        public static IBinaryValueReaderWriter GetValueReaderWriter(CTDataType type)
        {
            try
            {
                return ValueReaderWriters[type];
            }
            catch(KeyNotFoundException exception)
            {
                throw new NotSupportedException(
                    string.Format("{0} is not supported", type), exception);
            }
        }

        static BinaryValueReadersWriters()
        {
            ValueReaderWriters = new Dictionary<CTDataType, IBinaryValueReaderWriter>();
            ValueReaderWriters[CTDataType.CT_INT8] = new Int8BinaryValueReaderWriter(CTDataType.CT_INT8);
            ValueReaderWriters[CTDataType.CT_INT16] = new Int16BinaryValueReaderWriter(CTDataType.CT_INT16);
            ValueReaderWriters[CTDataType.CT_INT32] = new Int32BinaryValueReaderWriter(CTDataType.CT_INT32);
            ValueReaderWriters[CTDataType.CT_INT64] = new Int64BinaryValueReaderWriter(CTDataType.CT_INT64);
            ValueReaderWriters[CTDataType.CT_UINT8] = new UInt8BinaryValueReaderWriter(CTDataType.CT_UINT8);
            ValueReaderWriters[CTDataType.CT_UINT16] = new UInt16BinaryValueReaderWriter(CTDataType.CT_UINT16);
            ValueReaderWriters[CTDataType.CT_UINT32] = new UInt32BinaryValueReaderWriter(CTDataType.CT_UINT32);
            ValueReaderWriters[CTDataType.CT_UINT64] = new UInt64BinaryValueReaderWriter(CTDataType.CT_UINT64);
            ValueReaderWriters[CTDataType.CT_BOOL] = new BooleanBinaryValueReaderWriter();
            ValueReaderWriters[CTDataType.CT_REAL64] = new DoubleBinaryValueReaderWriter(CTDataType.CT_REAL64);
            ValueReaderWriters[CTDataType.CT_REAL32] = new SingleBinaryValueReaderWriter(CTDataType.CT_REAL32);
            ValueReaderWriters[CTDataType.CT_DATETIME] = new DateTimeBinaryValueReaderWriter(CTDataType.CT_DATETIME);
            ValueReaderWriters[CTDataType.CT_ENUM] = ValueReaderWriters[CTDataType.CT_INT32];
        }

        private abstract class CtDataTypeBinaryValueReaderWriter : IBinaryValueReaderWriter
        {
            private readonly int _valueLengthInBytes;

            public abstract object Read(BinaryReader reader);

            public abstract void Write(BinaryWriter writer, object value);

            public int ValueLengthInBytes
            {
                get { return _valueLengthInBytes; }
            }

            protected CtDataTypeBinaryValueReaderWriter(CTDataType type)
            {
                _valueLengthInBytes = type.LengthInBits()/8;
            }
        }

        private class DateTimeBinaryValueReaderWriter : CtDataTypeBinaryValueReaderWriter
        {
            public DateTimeBinaryValueReaderWriter(CTDataType type)
                :base(type)
            {
            }

            public override object Read(BinaryReader reader)
            {
                return new DateTime(reader.ReadInt64());
            }

            public override void Write (BinaryWriter writer, object value)
            {
                writer.Write(((DateTime) value).Ticks);
            }
        }

        private class Int8BinaryValueReaderWriter : CtDataTypeBinaryValueReaderWriter
        {
            public Int8BinaryValueReaderWriter(CTDataType type)
                : base(type)
            {
            }

            public override object Read(BinaryReader reader)
            {
                return reader.ReadSByte();
            }

            public override void Write(BinaryWriter writer, object value)
            {
                writer.Write(Convert.ToSByte(value));
            }
        }

        private class UInt8BinaryValueReaderWriter : CtDataTypeBinaryValueReaderWriter
        {
            public UInt8BinaryValueReaderWriter(CTDataType type)
                :base(type)
            {
            }

            public override object Read(BinaryReader reader)
            {
                return reader.ReadByte();
            }

            public override void Write(BinaryWriter writer, object value)
            {
                writer.Write(Convert.ToByte(value));
            }
        }

        private class Int16BinaryValueReaderWriter : CtDataTypeBinaryValueReaderWriter
        {
            public Int16BinaryValueReaderWriter(CTDataType type)
                : base(type)
            {
            }

            public override object Read(BinaryReader reader)
            {
                return reader.ReadInt16();
            }

            public override void Write(BinaryWriter writer, object value)
            {
                writer.Write(Convert.ToInt16(value));
            }
        }

        private class UInt16BinaryValueReaderWriter : CtDataTypeBinaryValueReaderWriter
        {
            public UInt16BinaryValueReaderWriter(CTDataType type)
                : base(type)
            {
            }

            public override object Read(BinaryReader reader)
            {
                return reader.ReadUInt16();
            }

            public override void Write(BinaryWriter writer, object value)
            {
                writer.Write(Convert.ToUInt16(value));
            }
        }

        private class Int32BinaryValueReaderWriter : CtDataTypeBinaryValueReaderWriter
        {
            public Int32BinaryValueReaderWriter(CTDataType type)
                : base(type)
            {
            }

            public override object Read(BinaryReader reader)
            {
                return reader.ReadInt32();
            }

            public override void Write(BinaryWriter writer, object value)
            {
                writer.Write(Convert.ToInt32(value));
            }
        }

        private class UInt32BinaryValueReaderWriter : CtDataTypeBinaryValueReaderWriter
        {
            public UInt32BinaryValueReaderWriter(CTDataType type)
                : base(type)
            {
            }

            public override object Read(BinaryReader reader)
            {
                return reader.ReadUInt32();
            }

            public override void Write(BinaryWriter writer, object value)
            {
                writer.Write(Convert.ToUInt32(value));
            }
        }

        private class Int64BinaryValueReaderWriter : CtDataTypeBinaryValueReaderWriter
        {
            public Int64BinaryValueReaderWriter(CTDataType type)
                : base(type)
            {
            }

            public override object Read(BinaryReader reader)
            {
                return reader.ReadInt64();
            }

            public override void Write(BinaryWriter writer, object value)
            {
                writer.Write(Convert.ToInt64(value));
            }
        }

        private class UInt64BinaryValueReaderWriter : CtDataTypeBinaryValueReaderWriter
        {
            public UInt64BinaryValueReaderWriter(CTDataType type)
                : base(type)
            {
            }

            public override object Read(BinaryReader reader)
            {
                return reader.ReadUInt64();
            }

            public override void Write(BinaryWriter writer, object value)
            {
                writer.Write(Convert.ToUInt64(value));
            }
        }

        private class BooleanBinaryValueReaderWriter : IBinaryValueReaderWriter
        {
            public int ValueLengthInBytes
            {
                get { return 1; }
            }

            public object Read(BinaryReader reader)
            {
                return reader.ReadBoolean();
            }

            public void Write(BinaryWriter writer, object value)
            {
                writer.Write(Convert.ToBoolean(value));
            }
        }

        private class SingleBinaryValueReaderWriter : CtDataTypeBinaryValueReaderWriter
        {
            public SingleBinaryValueReaderWriter(CTDataType type)
                : base(type)
            {
            }

            public override object Read(BinaryReader reader)
            {
                return reader.ReadSingle();
            }

            public override void Write(BinaryWriter writer, object value)
            {
                writer.Write(Convert.ToSingle(value));
            }
        }

        private class DoubleBinaryValueReaderWriter : CtDataTypeBinaryValueReaderWriter
        {
            public DoubleBinaryValueReaderWriter(CTDataType type)
                : base(type)
            {
            }

            public override object Read(BinaryReader reader)
            {
                return reader.ReadDouble();
            }

            public override void Write(BinaryWriter writer, object value)
            {
                writer.Write(Convert.ToDouble(value));
            }
        }
    }
}
