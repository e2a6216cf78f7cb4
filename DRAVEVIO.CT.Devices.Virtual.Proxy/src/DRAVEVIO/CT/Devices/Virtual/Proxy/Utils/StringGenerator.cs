/*
 * Produces random strings of capital letters from a supplied Random, with lengths bounded by the
 * size given at construction.
 */
using System;
using System.Text;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Utils {
    /// <summary>
    /// Generates random strings.
    /// </summary>
    [System.Serializable]
    public class StringGenerator : IGenerator<string> {
        private readonly Random _random;
        private readonly int _stringMaxSize;

        public StringGenerator(Random random, int stringMaxSize) {
            if(random == null) {
                throw new ArgumentNullException("random");
            }
            if(stringMaxSize < 0) {
                throw new ArgumentOutOfRangeException("stringMaxSize");
            }

            _random = random;
            _stringMaxSize = stringMaxSize;
        }

        /// <summary>
        /// Returns random string, containing capital A - Z letters.
        /// </summary>
        public string Next() {
            // Random.Next(n) returns 0 to n-1, so with stringMaxSize 5 the length is 1 to 5, and
            // stringMaxSize 0 still yields a one-letter string.
            int requestedLength = _random.Next(_stringMaxSize) + 1;
            var stringBuilder = new StringBuilder(requestedLength);
            for(int i = 0; i < requestedLength; i++) {
                // 65 is 'A' in ASCII and Next(26) adds 0 to 25, covering 'A' through 'Z'.
                char ch = Convert.ToChar(Convert.ToInt32(_random.Next(26) + 65));
                stringBuilder.Append(ch);
            }

            return stringBuilder.ToString();
        }
    }
}
