/*
 * Matches strings against wildcard patterns, where '*' spans any run of characters (including
 * none), '?' stands for exactly one character and a leading '!' negates the result. The public
 * overloads reject null values and empty patterns. A recursive matcher then walks the pattern one
 * character at a time and branches at each '*'.
 */
using System;

namespace DRAVEVIO.PLCRC.Common
{
    public static class StringUtils
    {
        public static bool WildcardMatch(string value, string pattern, bool caseSensitive)
        {
            // A null value never matches, even under a negated pattern.
            if (value == null)
                return false;
            if (pattern.Length == 0)
                return false;
            if (pattern.StartsWith("!"))
                return !WildcardMatch(value, pattern.Substring(1), caseSensitive);
            return InternalMatchSimplePattern(value.ToCharArray(), 0, pattern.ToCharArray(), 0, caseSensitive);
        }

        public static bool WildcardMatch(string value, string wildcard)
        {
            return WildcardMatch(value, wildcard, false);
        }

        private static bool InternalMatchSimplePattern(char[] s, int sIndex, char[] p, int pIndex, bool cs)
        {
            int i;
            int pLen = p.Length;
            int sLen = s.Length;
            int wlenLeft = (pLen) - pIndex;
            int slenLeft = (sLen) - sIndex;

            // Until a '*' is reached, pattern and value advance together, so i indexes into both.
            for (i = 0; i < wlenLeft; i++)
            {
                char ch = p[pIndex + i];
                if (ch == '*')
                {
                    int numOfSRead = 0;
                    // The search starts at i because each earlier pattern character used up one
                    // value character. It runs up to slenLeft so the '*' can also take the whole
                    // rest of the value. For example, "abc" against "a*c" fails when the tail "c"
                    // is tried from value index 1 and succeeds from index 2.
                    for (numOfSRead = i; numOfSRead < slenLeft + 1; numOfSRead++)
                    {
                        if (InternalMatchSimplePattern(s, sIndex + numOfSRead,
                          p, pIndex + i + 1, cs))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                else if (i >= slenLeft)
                {
                    //no match
                    return false;
                }
                else if ((i == (wlenLeft - 1)) && slenLeft > wlenLeft)
                {
                    // The last pattern character has been reached while the value still has more
                    // characters, so the value is too long.
                    return false;
                }
                else if (ch != '?')
                {
                    if (cs)
                    {
                        if (ch != s[sIndex + i])
                        {
                            return false;
                        }
                    }
                    else if (char.ToUpperInvariant(ch) != char.ToUpperInvariant(s[sIndex + i]))
                    {
                        return false;
                    }
                }
            }
            // The pattern is used up with no mismatch. An empty tail after a '*' ends here, so a
            // trailing '*' matches any remainder.
            return true;
        }
    }
}
