using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.Uvp
{
    /// <summary>
    /// This list of contexts is no longer needed. Keep it around
    /// for backwards compatibility (i.e. to prevent deserialization
    /// errors), but don't use it.
    /// </summary>
    [SerializedClass("uvcc")]
    public class ContextsList : List<string>
    {
        /// <summary>
        /// A parameterless constructor is kept so old saved data can still be materialized.
        /// </summary>
        public ContextsList() { }

        public ContextsList(IEnumerable<string> collection) : base(collection) { }
    }
}
