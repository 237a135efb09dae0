using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Represents objects that have a definite length.
    /// </summary>
    public interface IExtendible
    {
        /// <summary>
        /// Length as shown, with NonRoundedLength_VH holding the value before rounding.
        /// </summary>
        ValueHolder Length_VH { get; }
        ValueHolder NonRoundedLength_VH { get; }
    }
}
