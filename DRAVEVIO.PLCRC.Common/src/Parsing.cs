using System;
using System.Linq;

namespace DRAVEVIO.PLCRC.Common
{
    sealed class Parsing
    {
        public static bool ReadDouble(ref double value, string buf, ref int ptr, params char [] decPt)
        {
            int index = ptr, last = buf.Length - 1;
            bool found = false;
            double d = 0;
            int sign = 1;
            if (ptr > last)
                return false;

            // begin:  v tady nacte cislo od zacatku
            if (buf [index] == '-')
            {
                sign = -1;
                index++;
            }
            for (; index <= last; index++) 
            {
                char c = buf [index];
                if (!char.IsDigit(c))
                    break;

                d *= 10;
                d += (c - '0');
                found = true;
            }
            // ^ tady to konci v jednom ze tri moznych stavu:
            // !hasint
            // index>last
            // je tu nejaky jiny znak

            // v pripade, ze je tady desetinny znak
            // nacita to tu cast
            if (index <= last && decPt.Contains(buf [index]))
            {
                index++;
                double factor = 1;
                for (; index <= last; index++) 
                {
                    char c = buf [index];
                    if (!char.IsDigit(c))
                        break;

                    factor *= 10;
                    d *= 10;
                    d += (c - '0');
                    found = true;
                }
                d /= factor;
            }

            // pokud to nenacetlo ani cele, tak nic nevrati
            if (!found)
                return false;

            // prida to zaporne to ziskane cislo
            value = d * sign;
            ptr = index;   // posune pointer nakonec

            if (index < last && char.ToUpper(buf [index]) == 'E')
            {
                // nasleduje exponenta
                index++;
                int expSign = 1;
                char c = buf[index];
                switch (c)
                {
                    case '-':
                        index++;
                        expSign = -1;
                        break;

                    case '+':
                        index++;
                        break;
                }

                // ziska exponentu
                double exp = 0;
                found = false;
                for (; index <= last; index++)
                {
                    c = buf [index];
                    if (!char.IsDigit(c))
                        break;

                    exp *= 10;
                    exp += (c - '0');
                    found = true;
                }

                if (found)
                {
                    value = value * Math.Pow(10, expSign*exp);
                    ptr = index;
                }
            }

            return true;
        }
    }
}
