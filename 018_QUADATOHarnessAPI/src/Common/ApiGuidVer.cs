#region

using System;

#endregion

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// GUID and Version wrapper struct.
    /// </summary>
    internal struct ApiGuidVer
    {
        /// <summary>
        /// Holds the GUID text as given; no format check is made, so null or malformed values are
        /// kept as they are.
        /// </summary>
        public string GUID;
        public int Version;

        /// <summary>
        /// Creates new <see cref="ApiGuidVer"/> instance
        /// </summary>
        /// <param name="guid">GUID value</param>
        /// <param name="version">version number</param>
        public ApiGuidVer(String guid, int version)
        {
            GUID = guid;
            Version = version;
        }
    }
}
