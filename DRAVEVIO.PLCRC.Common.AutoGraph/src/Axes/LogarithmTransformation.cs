/*
 * Logarithmic mapping in which each power of ten spans DecadeLenght pixels: ValueToPixelF splits a
 * value into multiplier and decade, and the sum reduces to pixel = log10(value) * DecadeLenght +
 * DecadeOffset, so value 1 lands on DecadeOffset. PixelToValue goes the other way, rebuilding a
 * Number from whole decades plus a fractional position inside the current decade.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    public class LogarithmTransformation: Transformation
    {
        public double DecadeLenght { get; private set; }

        public double DecadeOffset { get; private set; }

        public LogarithmTransformation(double decadeLenght, double decadeOffset)
        {
            this.DecadeLenght = decadeLenght;
            this.DecadeOffset = decadeOffset;
        }

        public override double PixelToValue(int position) 
        {
            double value = position - DecadeOffset;

            /* Decade must be calculated using the ceiling function. Consider y = 1,here decade = -1,
             if using floor would be 0, giving position of value 1 = DecadeOffset, instead what we want
             is how many decades beforhe nth decade = * DecadeLenght we get position of 1 = DecadeOffSet*/
            double decade = System.Math.Ceiling(value / DecadeLenght) -1;

            double totalDecadeOffset = decade * DecadeLenght;

            double offsetInsideCurrentDecade = value - totalDecadeOffset;

            double faktor = System.Math.Pow(10, offsetInsideCurrentDecade /  DecadeLenght);

            return new Number(faktor, decade).Value;
        }

        public override float ValueToPixelF(double value) 
        {
            Number number = ConvertTo(value);
            // When the split yields NaN or infinity, the pixel falls back to 0 instead of a
            // non-finite float.
            if (!number.IsDefined)
                return 0;

            double decadeOffset = (number.Decade) * DecadeLenght;

            double  scaledMantissa = System.Math.Log10(number.Multiplier) * DecadeLenght ;
                                                     
            double offset = ((decadeOffset + scaledMantissa) + DecadeOffset);

            return System.Convert.ToSingle(offset);
        }

        private static Number ConvertTo(double value)
        {
            double decade =  TickMaths.LogarithmTickComputation.ComputeDecade(value, System.Math.Floor);

            double multiplier = value / System.Math.Pow(10, decade);

            return new Number(multiplier, decade);
        }
    }

    /// <summary>
    /// Value held as Multiplier * 10^Decade; it counts as usable only while both parts are finite.
    /// </summary>
    internal class Number 
    {
        public double Decade { get; private set; }

        public double Multiplier { get; private set; }

        public double Value 
        {
            get { return Multiplier * System.Math.Pow(10, Decade); }
        }

        public bool IsDefined 
        {
            get { return !double.IsInfinity(Decade) && !double.IsNaN(Decade) && !double.IsInfinity(Multiplier) && !double.IsNaN(Multiplier); }
        }

        public Number(double multiplier, double decade)
        {
            Multiplier = multiplier;
            Decade = decade;
        } 
    }
}
