using System;
using System.Collections;
using System.Collections.Generic;

namespace RENLEZA.Framework.Plugins
{
    public class AlphaNumericStringComparer : IComparer<object>, IComparer
    {
        public int Compare(object valueX, object valueY)
        {
            String x = valueX as string;
            String y = valueY as string;

            //  XOR case where X is null or empty and Y isn't.

            if (String.IsNullOrEmpty(x) && !String.IsNullOrEmpty(y))
            {
                return -1;
            }

            if (!String.IsNullOrEmpty(x) && String.IsNullOrEmpty(y))
            {
                return 1;
            }

            if (String.IsNullOrEmpty(x) && String.IsNullOrEmpty(y))
            {
                return 0;
            }

            String sx = (string)valueX;
            String sy = (string)valueY;
            return Compare(sx, sy, true);
        }

        /// <summary>
        /// Compares two strings. If the strings are alphanumeric (ie, are they composed
        /// of embedded numbers?), the numbers are compared numerically... if not, they
        /// are compared lexicographically. Optionally allows case-insensitive comparisons.
        /// </summary>
        /// <param name="xs">left-side string</param>
        /// <param name="ys">right-side string</param>
        /// <param name="ignoreCase"> 
        /// if true, comparison is case-insensitive.
        /// </param>
        /// <returns>
        /// ==0 if xs==ys, &lt;0 if xs&lt;ys, &gt;0 if xs&gt;ys
        /// </returns>
        public static int Compare(string xs, string ys, bool ignoreCase)
        {
            if (xs == null || ys == null) return 0;

            int maxX = xs.Length;
            int maxY = ys.Length;
            int xptr = 0;
            int yptr = 0;

            // eof x and eof y
            bool eofx;
            bool eofy;

            int answer;
            do
            {
                eofx = (xptr >= maxX);
                eofy = (yptr >= maxY);

                if (eofx && eofy) return 0;
                if (eofx) return -1;
                if (eofy) return 1;

                //
                // pick up a value from buffer 
                // if the two overlap, compare values
                //

                // we start by trying to read a double from both strings... this will 
                // only consume actual numbers...
                double xd = 0;
                double yd = 0;
                bool xdigit = ReadDouble(ref xd, xs, ref xptr, '.');
                bool ydigit = ReadDouble(ref yd, ys, ref yptr, '.');

                answer = 0;

                if (xdigit)
                {
                    if (!ydigit) answer = -1;
                    else if (xd != yd) answer = xd.CompareTo(yd);
                }
                else if (ydigit)
                    answer = 1;

                else // do string comparison... one char at a time... 
                {
                    answer = String.Compare(xs, xptr, ys, yptr, 1, ignoreCase);
                    xptr++; yptr++;
                }
            } while (answer == 0);
            return answer;

        }

        /// <summary>
        /// private helper routine consumes a double value from a string, if possible... It's
        /// not meant to be used outside __Compare__
        /// </summary>
        /// <param name="value">returned value</param>
        /// <param name="buf">buffer to read from</param>
        /// <param name="ptr">pointer (updated on return)</param>
        static private bool ReadDouble(ref double value, string buf, ref int ptr, char decPt)
        {
            // start at pointer...
            int p = ptr;
            int last = buf.Length - 1;

            bool digitSeen = false;
            double fraction = 0;

            // optional sign
            int sign = 1;

            if (ptr > last) return false;

            // accept +/-
            if (buf[p] == '-') { sign = -1; p++; }

            // digits before the decimal
            for (; p <= last; p++)
            {
                char ch = buf[p];
                if (!Char.IsDigit(ch)) break;
                fraction *= 10;
                fraction += (ch - '0');
                digitSeen = true;
            }

            // decimal?
            if (p <= last && buf[p] == decPt)
            {
                p++; // past decPt

                // accept decimals here...
                double divisor = 1;
                for (; p <= last; p++)
                {
                    char ch = buf[p];
                    if (!Char.IsDigit(ch)) break;
                    divisor *= 10;
                    fraction *= 10;
                    fraction += (ch - '0');
                    digitSeen = true;
                }
                fraction /= divisor;
            }

            // reject if no digits in fraction
            if (!digitSeen)
                return false;

            value = fraction * sign;
            ptr = p;

            // optional exponent
            //
            if (p < last && Char.ToUpper(buf[p]) == 'E')
            {
                p++;

                int esign = 1;
                char ch = buf[p];
                if (ch == '-')
                {
                    p++;
                    esign = -1;
                }
                else if (ch == '+')
                    p++;

                digitSeen = false;
                double digval = 0;
                for (; p <= last; p++)
                {
                    ch = buf[p];
                    if (!Char.IsDigit(ch)) break;
                    digval *= 10;
                    digval += (ch - '0');
                    digitSeen = true;
                }

                if (digitSeen)
                {
                    value *= Math.Pow(10, esign * digval);
                    ptr = p;
                }
            }

            return true;
        }

    }
}
