using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception as result of version mismatch between API and HpD.
    /// </summary>
    public class HpdApiVersionException : HpdApiException
    {
        /// <summary>
        /// API version.
        /// </summary>
        public Version ApiVersion { get; internal set; }

        /// <summary>
        /// HpD version.
        /// </summary>
        public Version HpDVersion { get; internal set; }

        /// <summary>
        /// The exception resolver uses this constructor when rewrapping. The version properties are
        /// not copied, so they stay null on the rebuilt instance.
        /// </summary>
        internal HpdApiVersionException(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }

        /// <summary>
        /// Carries both versions so the caller can see the mismatch. This overload sets no inner
        /// exception.
        /// </summary>
        internal HpdApiVersionException(string message, Version apiVersion, Version hpdVersion) :
            base(message)
        {
            // Either version may be null, because nothing here checks it.
            ApiVersion = apiVersion;
            HpDVersion = hpdVersion;
        }
    }
}
