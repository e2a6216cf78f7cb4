using System.Collections;

namespace RENLEZA.Framework.Plugins.BitFields
{
    /// <summary>
    /// The bits of a bit-field value.
    /// </summary>
    public class BitArrayBitField
    {
        private readonly BitArray _bits;

        public BitArrayBitField(int length)
        {
            _bits = new BitArray(length);
        }

        public long Value
        {
            set
            {
                for (var i = 0; i < _bits.Length; i++)
                {
                    _bits[i] = i < 64 && (value & (1L << i)) != 0;
                }
            }
        }

        public int Length
        {
            get { return _bits.Length; }
        }

        public bool IsSet(int index)
        {
            return index >= 0 && index < _bits.Length && _bits[index];
        }
    }
}
