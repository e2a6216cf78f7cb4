/*
 * Produces random Version values whose major and minor parts come from Random.Next(), which never
 * returns a negative number, so the Version constructor accepts them.
 */
using System;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Utils {
    [Serializable]
    public class VersionGenerator : IGenerator<Version> {
        private readonly Random _versionGenerator;

        public VersionGenerator(Random versionGenerator) {
            if (versionGenerator == null) {
                throw new ArgumentNullException("versionGenerator");
            }

            _versionGenerator = versionGenerator;
        }

        public Version Next() {
            return new Version(_versionGenerator.Next(), _versionGenerator.Next());
        }
    }
}
