using System;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Class representing a version for a part.
    /// </summary>
    public class PartVersion
    {
        private Core.Common.PartVersion _version;

        #region Properties

        /// <summary>
        /// Gets the Major part from the version (e.g. 1).
        /// </summary>
        public int Major => _version.Major;

        /// <summary>
        /// Gets the Minor part from the version (e.g. 2).
        /// </summary>
        public int Minor => _version.Minor;

        /// <summary>
        /// Gets the Revision part from the version (e.g. 3).
        /// </summary>
        public int Revision => _version.Revision;

        #endregion

        /// <summary>
        /// Every constructor passes through here, so an instance never holds an invalid version.
        /// </summary>
        private void SetVersion(Core.Common.PartVersion version)
        {
            if (!version.IsValid())
                throw new Exceptions.ArgumentException("Invalid version number.");

            _version = version;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PartVersion"/> class by major, minor and revision part of version.
        /// </summary>
        /// <param name="major">Major part of version number.</param>
        /// <param name="minor">Minor part of version number.</param>
        /// <param name="revision">Revision part of version number.</param>
        public PartVersion(int major, int minor, int revision = 0)
        {
            Core.Common.PartVersion version;
            try
            {
                version = new Core.Common.PartVersion(major, minor, revision);
            }
            catch (Exception ee)
            {
                // Errors from the core version constructor are rethrown as the API
                // ArgumentException, with the original kept as the inner exception.
                throw new Exceptions.ArgumentException(ee.Message, ee);
            }

            SetVersion(version);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PartVersion"/> class by integer version.
        /// </summary>
        /// <param name="version">Version number as integer.</param>
        public PartVersion(int version)
        {
            SetVersion(Core.Common.PartVersion.FromInt(version));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PartVersion"/> class by version represented as string.
        /// </summary>
        /// <param name="version">Version number as string.</param>
        public PartVersion(string version)
        {
            SetVersion(Core.Common.PartVersion.FromString(version));
        }

        /// <summary>
        /// Converts this instance of a <see cref="PartVersion"/> to a string of format "major.minor.revision" (e.g. 1.0.2).
        /// </summary>
        /// <returns> string representing this instance.</returns>
        public override string ToString()
        {
            return _version.ToString();
        }

        /// <summary>
        /// Converts this instance of a <see cref="PartVersion"/> to a string of format "major.minor" (e.g. 1.0).
        /// </summary>
        /// <returns> string representing this instance.</returns>
        public string MajorMinorToString()
        {
            return _version.MajorMinorToString();
        }

        /// <summary>
        /// Converts this instance of a <see cref="PartVersion"/> to an int.
        /// </summary>
        /// <returns> Int representing this instance.</returns>
        public int ToInt()
        {
            return _version.ToInt();
        }

        /// <summary>
        /// Checks if this instance of <see cref="PartVersion"/> is valid.
        /// </summary>
        /// <returns>True if this instance of <see cref="PartVersion"/> is valid, false otherwise.</returns>
        public bool IsValid()
        {
            return _version.IsValid();
        }

        /// <summary>
        /// Compares <paramref name="anotherVersion"/> with this version and returns 1 if <paramref name="anotherVersion"/> is newer, 0 if they are the same or -1 if <paramref name="anotherVersion"/> is older.
        /// Provides an option to ignore the Revision part, when the comparison should be made.
        /// </summary>
        /// <param name="anotherVersion">Version to compare with.</param>
        /// <param name="ignoreRevision">Set to true to ignore the Revision part when comparing with <paramref name="anotherVersion"/>.</param>
        /// <returns>-1 if this is newer, 0 if are equal, or 1 if this is older than <paramref name="anotherVersion"/>.</returns>
        public int Compare(PartVersion anotherVersion, bool ignoreRevision = false)
        {
            // The comparison uses the integer form of both versions; a null anotherVersion throws
            // NullReferenceException.
            var thisValue = ToInt();
            var anotherValue = anotherVersion.ToInt();
            if (ignoreRevision)
            {
                // Subtracting Revision from the integer form assumes the revision is the lowest
                // part of that integer.
                thisValue -= Revision;
                anotherValue -= anotherVersion.Revision;
            }

            // The sign is anotherValue - thisValue, so 1 means anotherVersion is newer; for
            // example 1.2.0 against 1.3.0 gives 1.
            return Math.Sign(anotherValue - thisValue);
        }

        #region Operators

        /// <summary>
        /// The implicit conversion between PartVersion and int.
        /// </summary>
        /// <param name="partVersion">The <see cref="PartVersion"/> instance to cast implicitly to int.</param>
        public static implicit operator int(PartVersion partVersion)
        {
            // A null PartVersion throws NullReferenceException here.
            return partVersion.ToInt();
        }

        /// <summary>
        /// The implicit conversion between int and PartVersion
        /// </summary>
        /// <param name="version">The int instance to cast implicitly to <see cref="PartVersion"/>.</param>
        public static implicit operator PartVersion(int version)
        {
            // Invalid integers and strings throw ArgumentException on implicit conversion, just as
            // with the constructors.
            return new PartVersion(version);
        }

        /// <summary>
        /// The implicit conversion between string and PartVersion.
        /// </summary>
        /// <param name="version">The string instance to cast implicitly to <see cref="PartVersion"/>.</param>
        public static implicit operator PartVersion(string version)
        {
            return new PartVersion(version);
        }
        #endregion

    }
}
