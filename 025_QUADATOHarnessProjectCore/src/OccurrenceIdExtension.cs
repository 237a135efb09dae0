// The lookup of an occurrence by its ID
// that the model writes as id.FindInstance() or id.FindInstance<T>(), and the log line of an ID
// change.
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore
{
    public static class OccurrenceIdExtension
    {
        /// <summary>
        /// The live occurrence with this ID; null when none exists (or the ID is null).
        /// </summary>
        public static BaseOccurrence FindInstance(this string id)
        {
            return id == null ? null : SelfControler<BaseOccurrence>.FindInstance(id);
        }

        /// <summary>
        /// The live object of the kind <typeparamref name="T"/> (occurrence, organizer) with this
        /// ID; null when none exists.
        /// </summary>
        public static T FindInstance<T>(this string id) where T : SelfControler<T>
        {
            return id == null ? null : SelfControler<T>.FindInstance(id);
        }

        /// <summary>
        /// Logs that an object's ID is about to change (the registry keeps the old key).
        /// </summary>
        public static void LogIDChanged(this IIDentifiable obj, string newID)
        {
            if (obj.ID != newID)
                Log.WriteVerbose("ID changed [{0}]: {1} -> {2}", obj.GetType().Name, obj.ID, newID);
        }
    }
}
