using System;
using System.Collections.Generic;

namespace LansaLin.DA.PeldaTra
{
    /// <summary>
    /// Orders controller releases like "5.1.1.4": number by number, a missing number counts as 0
    /// ("5.0.3" equals "5.0.3.0"); a part that is not a number is compared as text.
    /// </summary>
    public class PecReleaseVersionComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            if (x == null || y == null)
            {
                return x == null ? (y == null ? 0 : -1) : 1;
            }

            string[] xParts = x.Split('.');
            string[] yParts = y.Split('.');
            for (int i = 0; i < Math.Max(xParts.Length, yParts.Length); i++)
            {
                string xPart = i < xParts.Length ? xParts[i] : "0";
                string yPart = i < yParts.Length ? yParts[i] : "0";
                int xNumber, yNumber;
                int result = int.TryParse(xPart, out xNumber) && int.TryParse(yPart, out yNumber)
                                 ? xNumber.CompareTo(yNumber)
                                 : string.CompareOrdinal(xPart, yPart);
                if (result != 0)
                {
                    return result;
                }
            }
            return 0;
        }
    }
}
