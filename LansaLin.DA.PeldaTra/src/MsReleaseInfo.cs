/*
 * Holds a Description and Release pair with value equality, plus an "NA" sentinel for an unknown
 * release.
 */
namespace LansaLin.DA.PeldaTra
{
    public class MsReleaseInfo
    {
        public string Description { get; set; }

        public string Release { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Requires an exact runtime-type match, so a subclass instance never equals a base
            // instance with the same values.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((MsReleaseInfo)obj);
        }

        protected bool Equals(MsReleaseInfo other)
        {
            return string.Equals(this.Description, other.Description) && string.Equals(this.Release, other.Release);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines both hashes with the multiplier 397. A null property contributes 0,
                // matching Equals, which treats two nulls as equal.
                return ((this.Description != null ? this.Description.GetHashCode() : 0) * 397) ^ (this.Release != null ? this.Release.GetHashCode() : 0);
            }
        }

        public MsReleaseInfo()
        {
        }

        /// <summary>
        /// Comparisons against Undefined are by value, so any instance whose fields are both "NA"
        /// equals it.
        /// </summary>
        public static readonly MsReleaseInfo Undefined = new MsReleaseInfo { Description = "NA", Release = "NA" };
    }
}
