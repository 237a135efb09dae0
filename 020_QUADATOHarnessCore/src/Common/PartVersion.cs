/*
 * A major.minor.revision version, kept in System.Version with the revision in its fourth
 * component, that converts to and from dotted strings and packed integers. The integer layout is
 * (Major*100+Minor)*10000+Revision, and FromInt, VersionWithoutRevision, SameMajorMinor and
 * GetRevisionsRange all depend on it. FromString and FromInt return InvalidVersion instead of
 * throwing. FromString also returns InvalidVersion for anything that fails IsValid.
 */
using System;
using System.Text.RegularExpressions;

namespace QUADATO.Harness.Core.Common
{
    public class PartVersion : IEquatable<PartVersion>
    {
        public const int MajorRange = 100;

        public const int MinorRange = 100;

        public const int RevisionRange = 10000;

        /// <summary>
        /// IsValid is false for this value because Major must be above zero.
        /// </summary>
        public static readonly PartVersion InvalidVersion = new PartVersion(major: 0, minor: 0, revision: 0);

        private readonly Version _version;

        public PartVersion(int major, int minor, int revision)
        {
            // The build component is fixed at 0; the revision sits in the fourth slot, which is
            // where Revision reads it.
            _version = new Version(major, minor, 0, revision);
        }

        public PartVersion(Version version)
        {
            _version = version;
        }

        public int Major
        {
            get
            {
                // A null version, or a component that System.Version leaves at -1 (such as the
                // build and revision of new Version(1, 2)), reads as 0.
                var major = _version?.Major ?? 0;
                return major != -1 ? major : 0;
            }
        }

        public int Minor
        {
            get
            {
                var minor = _version?.Minor ?? 0;
                return minor != -1 ? minor : 0;
            }
        }

        public int Revision
        {
            get
            {
                var revision = _version?.Revision ?? 0;
                return revision != -1 ? revision : 0;
            }
        }

        /// <summary>
        /// The literal 100 bounds equal MajorRange and MinorRange.
        /// </summary>
        public bool IsValid() => Major > 0 && Major < 100 && Minor >= 0 && Minor < 100 && Revision >= 0 &&
                                 Revision < RevisionRange;

        /// <summary>
        /// Example: 2.9.1 gives (2*100+9)*10000+1 = 2090001; the largest valid version, 99.99.9999,
        /// gives 99999999, well inside the int range.
        /// </summary>
        public int ToInt() => (Major * 100 + Minor) * RevisionRange + Revision;

        public int MajorMinorToInt() => (Major * 100 + Minor) * RevisionRange;

        public override string ToString() => $"{Major}.{Minor}.{Revision}";

        public string MajorMinorToString() => $"{Major}.{Minor}";

        public bool Equals(PartVersion other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // All four Version components are compared, so PartVersion(new Version(1, 2)) is not
            // equal to PartVersion(1, 2, 0), even though both print 1.2.0.
            return Equals(_version, other._version);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((PartVersion) obj);
        }

        public override int GetHashCode() => _version?.GetHashCode() ?? 0;

        /// <summary>
        /// Example: 2.9 gives First 2090000 and Last 2099999, covering every revision of that
        /// major.minor.
        /// </summary>
        public (int First, int Last) GetRevisionsRange() =>
            ((Major * 100 + Minor) * RevisionRange, (Major * 100 + Minor) * RevisionRange + RevisionRange - 1);

        public static PartVersion FromString(string stringVersion)
        {
            if (stringVersion == null)
            {
                return InvalidVersion;
            }

            // The pattern already limits input to two or three digit groups, so the length check
            // after Split is a second guard.
            var match = new Regex(@"^\d+\.\d+(\.\d+)?$");
            if (!match.IsMatch(stringVersion))
            {
                return InvalidVersion;
            }

            var stringVersions = stringVersion.Split('.');
            if (stringVersions.Length < 2 || stringVersions.Length > 3)
            {
                return InvalidVersion;
            }

            PartVersion version;
            // int.Parse throws on digit runs beyond the int range, and the catch turns that into
            // InvalidVersion.
            try
            {
                var localMajor = int.Parse(stringVersions[0]);
                var localMinor = int.Parse(stringVersions[1]);
                var localRevision = stringVersions.Length == 3 ? int.Parse(stringVersions[2]) : 0;
                version = new PartVersion(localMajor, localMinor, localRevision);
            }
            catch
            {
                return InvalidVersion;
            }

            if (!version.IsValid())
            {
                return InvalidVersion;
            }

            return version;
        }

        public static PartVersion FromInt(int version)
        {
            try
            {
                // The divisor 100*100*100 equals MinorRange*RevisionRange. Example: for 2090001,
                // 2090001/1000000 = 2, 90001/10000 = 9 and 2090001%10000 = 1, which gives 2.9.1. A
                // negative input makes the Version constructor throw, so the result is
                // InvalidVersion.
                var localMajor = version / (100 * 100 * 100);
                var localMinor = version % (100 * 100 * 100) / RevisionRange;
                var localRevision = version % RevisionRange;
                return new PartVersion(localMajor, localMinor, localRevision);
            }
            catch
            {
                return InvalidVersion;
            }
        }

        public static PartVersion PartVersionWithoutRevision(int version)
        {
            return FromInt(VersionWithoutRevision(version));
        }

        public static int VersionWithoutRevision(int version)
        {
            // Example: 2090001 becomes 2.9.1 and comes back as 2090000.
            var partVersion = FromInt(version);
            return (partVersion.Major * 100 + partVersion.Minor) * RevisionRange;
        }

        public static bool IsValidWithZeroRevision(string stringVersion)
        {
            var version = FromString(stringVersion);
            // FromString already returns InvalidVersion for anything that fails these same bounds,
            // so this matches FromString(stringVersion).IsValid(); the revision is not required to
            // be zero.
            return version.Major > 0 && version.Major < 100 && version.Minor >= 0 && version.Minor < 100 &&
                   version.Revision >= 0 && version.Revision < RevisionRange;
        }

        public static bool SameMajorMinor(int version1, int version2)
        {
            // Integer division drops the revision: 2090001 and 2095000 both give 209, so the
            // result is true.
            return version1 / RevisionRange == version2 / RevisionRange;
        }
    }
}
