using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Extensions;
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

namespace QUADATO.Harness.ProjectCore.Occurrences
{
	/// <summary>
	/// Null-tolerant helpers for walking from an occurrence to its organizer and for joining names.
	/// </summary>
	public static class BaseOccurrenceExtension
	{
		public static FlexBaseOrganizer GetParentOrganizer(this BaseOccurrence occ)
		{
			if (occ == null)
				return null;

			return occ.ParentOrganizer;
		}

		/// <summary>
		/// Yields null both when the occurrence has no organizer and when the organizer is not of
		/// type T.
		/// </summary>
		public static T GetParentOrganizer<T>(this BaseOccurrence occ) where T : FlexBaseOrganizer
		{
			return GetParentOrganizer(occ) as T;
		}

        public static string ToStringComma(this IEnumerable<INameable> seq) 
        {
            // Arrays are used as they are; any other sequence is copied once so the length checks
            // do not enumerate it again.
            var arr = seq as INameable[] ?? seq.EmptyIfNull().ToArray();
            if(arr.Length == 0)
                return string.Empty;

            if (arr.Length == 1)
                return arr[0].Name;
            else
                return arr.EmptyIfNull().Select(s => s.Name).Aggregate(", ");
        }

        /// <summary>
        /// True when the occurrence is a T and, when a condition is given, the condition holds for it.
        /// </summary>
        public static bool IsOfType<T>(this BaseOccurrence occ, System.Func<T, bool> condition = null) where T : class
        {
            return occ is T typed && (condition == null || condition(typed));
        }

        /// <summary>
        /// True for a free end of a path: an end point placed in the document. Null gives false.
        /// </summary>
        public static bool IsPlacedFreePoint(this BaseOccurrence occ)
        {
            return occ is Designer.OccEndPoint;
        }

        public static bool IsStylingDisabled(this BaseOccurrence occ)
        {
            // Occurrences that cannot be styled never report styling as disabled.
            if (!(occ is IStyleableOccurrence styleableOcc))
                return false;
            return styleableOcc.AvoidApplyDisplayConfiguration;
        }
	}
}
