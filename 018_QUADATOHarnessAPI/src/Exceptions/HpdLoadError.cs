using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during usage of C# culture IEnumerable&lt;Part&gt; interface implemented by classes <see cref="CablePart"/>, <see cref="ConnectorPart"/>,
    /// and <see cref="BundlePart"/> when an error during loading of any document occurs.
    /// </summary>
    public class HpdLoadError : HpdApiException
    {
        /// <summary>
        /// The resolver recreates this type with only the message and inner exception, so HpdPath
        /// is not carried over and is null on the rewrapped instance.
        /// </summary>
        internal HpdLoadError(string message = null, Exception innerException = null) :
            base(message, innerException)
        {
        }

        /// <summary>
        /// Path to document that failed to be loaded.
        /// </summary>
        public string HpdPath { get; internal set; }
    }
}
