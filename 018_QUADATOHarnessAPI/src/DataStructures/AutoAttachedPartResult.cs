using QUADATO.Harness.API.Occurrences;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Result class for providing information about automatically attached parts.
    /// </summary>
    public class AutoAttachedPartResult
    {
        /// <summary>
        /// Attached occurrence.
        /// </summary>
        public BaseOccurrence AttachedOccurrence { get; }

        /// <summary>
        /// Attach destination(parent) occurrence.
        /// </summary>
        public BaseOccurrence ParentOccurrence { get; }

        /// <summary>
        /// Information about attaching result.
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// The occurrences and the message are stored as they are given. Nothing here checks them
        /// for null.
        /// </summary>
        internal AutoAttachedPartResult(BaseOccurrence attachedOcc, BaseOccurrence parentOcc, string message)
        {
            AttachedOccurrence = attachedOcc;
            ParentOccurrence = parentOcc;
            Message = message;
        }

    }
}
