/*
 * Splits a target's release string into three parts: the release, an optional revision after a
 * slash, and the numeric major release. Any failure to parse becomes a TargetException.
 */
using System;
using LansaLin.DA.TargetAccessException;

namespace LansaLin.DA.PeldaTra
{
    /// <summary>
    /// Immutable once built; instances come only from Parse because the constructor is private.
    /// </summary>
    internal class ReleaseVersion
    {
        private readonly string _releaseWithRevision;
        private readonly string _release;
        private readonly string _revision;
        private readonly int _majorRelease;

        public string Release
        {
            get { return _release; }
        }

        public string ReleaseWithRevision
        {
            get { return _releaseWithRevision; }
        }

        internal string Revision
        {
            get { return _revision; }
        }

        public int MajorRelease
        {
            get { return _majorRelease; }
        }

        private ReleaseVersion(string releaseWithRevision, string release, string revision, int majorRelease)
        {
            _releaseWithRevision = releaseWithRevision;
            _release = release;
            _revision = revision;
            _majorRelease = majorRelease;
        }

        public static ReleaseVersion Parse(string releaseWithRevision)
        {
            if (releaseWithRevision == null)
            {
                throw new TargetException("Empty ReleaseWithRevision string");
            }

            try
            {
                string release = null;
                string revision = null;

                // The limit of four keeps any further dots inside the last part, so "1.2.3.4.5/6"
                // still gives release "1.2.3.4.5" and revision "6".
                string[] releaseSections = releaseWithRevision.Split(new [] { '.' }, 4);

                for (int i = 0; i < releaseSections.Length - 1; i++)
                {
                    if (!string.IsNullOrEmpty(release))
                    {
                        release += '.';
                    }
                    release += releaseSections[i];
                }

                string releaseAndRevision = releaseSections[releaseSections.Length - 1];

                string[] revisions = releaseAndRevision.Split(new[] { '/' }, 2);

                if (!string.IsNullOrEmpty(release))
                {
                    release += '.';
                }
                release += revisions[0];

                // A slash at index 0 leaves the revision null; for "/3" the release is then empty
                // and Int32.Parse below fails.
                if (releaseAndRevision.IndexOf('/') > 0 && revisions.Length > 1)
                {
                    revision = revisions[revisions.Length - 1];
                }

                string[] releaseValue = release.Split(new[] { '.' }, 2);

                // Only the text before the first dot must be an integer; "4/2" has no dot at all
                // and gives major release 4 with revision "2".
                int majorRelease = Int32.Parse(releaseValue[0]);

                return new ReleaseVersion(releaseWithRevision, release, revision, majorRelease);
            }
            catch (Exception)
            {
                // Every other failure, including an empty input string, surfaces as this
                // TargetException carrying the input, so callers handle a single exception type.
                throw new TargetException("Invalid ReleaseWithRevision string " + releaseWithRevision);
            }
        }
    }
}
