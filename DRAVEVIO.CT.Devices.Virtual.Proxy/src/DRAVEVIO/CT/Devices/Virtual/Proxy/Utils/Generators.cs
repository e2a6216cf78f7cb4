/*
 * Random generators built on an injected System.Random: booleans with a set chance of true,
 * non-negative doubles below a maximum, random enum members, and integers within limits. The range
 * generators clamp each requested bound to their own limits before drawing. Generators that share
 * one Random draw from the same sequence.
 */
using System;
namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Utils
{
    [Serializable]
    public class BoolGenerator : IGenerator<Boolean>
    {
        private readonly Random _random;
        private readonly Double _trueChance;

        public BoolGenerator(Random random, Double chancesForTrue)
        {
            if (random == null) throw new ArgumentNullException("random");
            // A chance of 0 never yields true. A chance of 1 always does, because NextDouble is
            // below 1. With 0.25, about a quarter of calls return true.
            if (chancesForTrue < 0 || chancesForTrue > 1) throw new ArgumentOutOfRangeException("chancesForTrue");
            _random = random;
            _trueChance = chancesForTrue;
        }

        public Boolean Next()
        {
            return _random.NextDouble() < _trueChance;
        }
    }

    [Serializable]
    public class NonnegativeDoubleGenerator : IRangeGenerator<Double>
    {
        private const Double MinValueConst = 0d;
        private readonly Random _random;

        public NonnegativeDoubleGenerator(Random random, Double maxValue)
        {
            if (maxValue < 0) throw new ArgumentOutOfRangeException("maxValue");
            if (random == null) throw new ArgumentNullException("random");
            _random = random;
            MaxValue = maxValue;
        }

        public Double Next()
        {
            // The result is in [0, MaxValue), and always 0 when MaxValue is 0.
            return _random.NextDouble() * MaxValue;
        }

        public Double MinValue { get { return MinValueConst; } }

        public Double MaxValue { get; protected set; }

        public Double Next(Double minValue, Double maxValue)
        {
            // Requested bounds are clamped to the generator's own range: with MaxValue 10,
            // Next(-5, 20) draws from [0, 10).
            var restrictedMinValue = Math.Max(MinValue, minValue);
            var restrictedMaxValue = Math.Min(MaxValue, maxValue);

            return restrictedMinValue + (_random.NextDouble() * (restrictedMaxValue - restrictedMinValue));
        }

        public Double Next(Double maxValue)
        {
            return _random.NextDouble() * Math.Min(MaxValue, maxValue);
        }
    }

    [Serializable]
    public class EnumGenerator<T> : IGenerator<T>
    {
        private readonly Int32 _maxValue;
        private readonly Random _random;
        private readonly T[] _values;

        public EnumGenerator(Random random)
        {
            var enumType = typeof(T);
            if (!enumType.IsEnum) throw new ArgumentException("generic parameter should be of an enumaration type");
            _random = random;
            // Every member of T can be drawn, each index equally likely.
            _values = (T[])Enum.GetValues(enumType);
            _maxValue = _values.Length;
        }

        public T Next()
        {
            // Random.Next(n) gives 0 to n-1. An enum with no members makes n 0, and indexing the
            // empty array then throws.
            var index = _random.Next(_maxValue);
            return _values[index];
        }
    }

    [Serializable]
    public class NumberGenerator : IRangeGenerator<Int32>
    {
        private readonly Random _randomGenerator;

        public NumberGenerator(Int32 minValue, Int32 maxValue, Random randomGenerator)
        {
            if (randomGenerator == null) throw new ArgumentNullException("randomGenerator");
            _randomGenerator = randomGenerator;
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public Int32 MinValue { get; private set; }

        public Int32 MaxValue { get; private set; }

        public Int32 Next()
        {
            // The upper limit is exclusive: limits 1 and 6 give 1 to 5. Equal limits give
            // MinValue, and MinValue above MaxValue makes Random.Next throw.
            return _randomGenerator.Next(MinValue, MaxValue);
        }

        public Int32 Next(Int32 minValue, Int32 maxValue)
        {
            // With limits 0 and 100, Next(-10, 50) calls Random.Next(0, 50), giving 0 to 49.
            return _randomGenerator.Next(Math.Max(minValue, MinValue), Math.Min(maxValue, MaxValue));
        }

        public Int32 Next(Int32 maxValue)
        {
            // The lower bound is always MinValue, so with limits 10 and 100, Next(5) becomes
            // Random.Next(10, 5) and throws.
            return _randomGenerator.Next(MinValue, Math.Min(maxValue, MaxValue));
        }
    }
}
