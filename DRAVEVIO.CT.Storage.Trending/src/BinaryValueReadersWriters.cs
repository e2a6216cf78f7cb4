/*
 * Maps each supported CTDataType to one shared object that reads and writes values of that type as
 * fixed-width binary through BinaryReader and BinaryWriter. The static constructor fills the table
 * once, before the first lookup. GetValueReaderWriter then hands back the stored instance, so
 * every caller asking for a given type gets the same object, which keeps no per-call state. Each
 * reader-writer returns what it reads boxed as object. On write, the numeric and Boolean ones
 * convert the incoming object with Convert, and the DateTime one casts it. Each one also reports
 * the byte width of one value, so callers can size and position fixed-length records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Storage.Trending
{
    public static class BinaryValueReadersWriters
    {
        /// <summary>
        /// Keyed by type and filled only in the static constructor. The Enumeration entry is the
        /// same instance as Int32, so enumerations are stored as 32-bit integers.
        /// </summary>
        private static readonly Dictionary<CTDataType, IBinaryValueReaderWriter> ValueReaderWriters;

        /// <summary>
        /// Looks up the shared reader-writer for a type. A type with no entry surfaces as
        /// NotSupportedException, carrying the KeyNotFoundException as its inner exception, so
        /// callers see which type is unsupported instead of a bare dictionary failure.
        /// </summary>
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
            ValueReaderWriters[CTDataType.SByte] = new Int8BinaryValueReaderWriter(CTDataType.SByte);
            ValueReaderWriters[CTDataType.Int16] = new Int16BinaryValueReaderWriter(CTDataType.Int16);
            ValueReaderWriters[CTDataType.Int32] = new Int32BinaryValueReaderWriter(CTDataType.Int32);
            ValueReaderWriters[CTDataType.Int64] = new Int64BinaryValueReaderWriter(CTDataType.Int64);
            ValueReaderWriters[CTDataType.Byte] = new UInt8BinaryValueReaderWriter(CTDataType.Byte);
            ValueReaderWriters[CTDataType.UInt16] = new UInt16BinaryValueReaderWriter(CTDataType.UInt16);
            ValueReaderWriters[CTDataType.UInt32] = new UInt32BinaryValueReaderWriter(CTDataType.UInt32);
            ValueReaderWriters[CTDataType.UInt64] = new UInt64BinaryValueReaderWriter(CTDataType.UInt64);
            // Built without a CTDataType because this class fixes its width at one byte itself
            // rather than deriving it from LengthInBits.
            ValueReaderWriters[CTDataType.Boolean] = new BooleanBinaryValueReaderWriter();
            ValueReaderWriters[CTDataType.Double] = new DoubleBinaryValueReaderWriter(CTDataType.Double);
            ValueReaderWriters[CTDataType.Single] = new SingleBinaryValueReaderWriter(CTDataType.Single);
            ValueReaderWriters[CTDataType.DateTime] = new DateTimeBinaryValueReaderWriter(CTDataType.DateTime);
            // Reuses the Int32 instance, so Enumeration always has the same width and encoding as
            // Int32. This line must stay after the Int32 entry, or the indexer read throws
            // KeyNotFoundException.
            ValueReaderWriters[CTDataType.Enumeration] = ValueReaderWriters[CTDataType.Int32];
        }

        /// <summary>
        /// Shared base for the reader-writers whose width comes from the data type; subclasses
        /// supply only Read and Write.
        /// </summary>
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
                // Converts the type's bit length to bytes with integer division: 32 bits gives 4.
                // A length that is not a multiple of 8 rounds down, so 12 would give 1.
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
                // Rebuilds the value from the 64-bit tick count written by Write. The DateTimeKind
                // is not stored, so the result has Kind Unspecified whatever it had when written.
                return new DateTime(reader.ReadInt64());
            }

            public override void Write (BinaryWriter writer, object value)
            {
                // Stores only Ticks, as an Int64. The unboxing cast throws InvalidCastException if
                // value is not a boxed DateTime, and NullReferenceException if it is null.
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
                // Convert.ToSByte accepts any IConvertible, so a boxed int 5 writes one byte. A
                // value outside -128 to 127, such as 200, throws OverflowException before anything
                // is written, and a null object converts to 0.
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
                // Convert.ToByte accepts 0 to 255; a negative input such as -1 throws
                // OverflowException.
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
                // Convert.ToInt32 rounds fractional input to the nearest even integer, so 2.5 is
                // written as 2 and 3.5 as 4. This path also serves Enumeration values, and a boxed
                // enum converts to its underlying number.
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
                // Convert.ToUInt64 rejects negative input with OverflowException, so a boxed long
                // -1 cannot be written here.
                writer.Write(Convert.ToUInt64(value));
            }
        }

        /// <summary>
        /// Implements the interface directly instead of the base class. Its reported width is fixed
        /// at 1, matching the single byte that BinaryWriter.Write(bool) emits.
        /// </summary>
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
                // Convert.ToBoolean maps any nonzero number to true and zero to false, so a boxed
                // 7 is written as true.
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
                // Convert.ToSingle narrows a double to the nearest float, so digits beyond about
                // seven significant places are lost on the way to the stream.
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
