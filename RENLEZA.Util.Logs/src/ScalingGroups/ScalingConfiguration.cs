/*
 * Wraps a y-axis range that defaults to NaN bounds when none is given, and bases equality, hashing
 * and cloning on that range alone.
 */
using System;
using RENLEZA.Core.Util;

namespace RENLEZA.Util.Logs.ScalingGroups {
    public class ScalingConfiguration: ICloneable, IEquatable<ScalingConfiguration> {
        private readonly Range<double> _yAxisRange;
        public Range<double> YAxisRange { get { return _yAxisRange; } }

        public ScalingConfiguration(Range<double> yAxisRange = null) {
            // Casting to object makes this a reference null check, bypassing any == overload on
            // Range.
            if ((object) yAxisRange == null) {
                yAxisRange = new Range<double>(double.NaN, double.NaN);
            }

            _yAxisRange = yAxisRange;
        }

        public bool Equals(ScalingConfiguration other) {
            return other != null && _yAxisRange.Equals(other._yAxisRange);
        }

        public override bool Equals(object obj) {
            return Equals(obj as ScalingConfiguration);
        }

        /// <summary>
        /// Hashes the same range that Equals compares, so equal configurations hash alike.
        /// </summary>
        public override int GetHashCode() {
            return _yAxisRange.GetHashCode();
        }

        public object Clone() {
            return new ScalingConfiguration(new Range<double>(_yAxisRange.Start, _yAxisRange.End));
        }
    }
}
