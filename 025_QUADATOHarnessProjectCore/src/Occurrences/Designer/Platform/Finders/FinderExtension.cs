/*
 * Extension filters that narrow occurrence sequences to those belonging to a platform object. They
 * match by FullDt text, by full object id, or by P8 name together with the object's displayed and
 * identifying designations. The text filters compare through Match with both flags set to true,
 * and return lazy sequences. FilterTerminalsByP8FullDtWithDevicePosition builds on the FullDt
 * filter and then narrows the result further.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.P8Objects;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform.Finders
{
    internal static class FinderExtension
    {
        public static IEnumerable<T> FilterOccurrenceByP8FullDt<T>(this IEnumerable<T> occs, string fullDt) where T : BaseOccurrence
        {
            // A null or empty designation yields an empty sequence instead of being passed to
            // Match.
            if (string.IsNullOrEmpty(fullDt))
                return Enumerable.Empty<T>();

            // An occurrence qualifies when either its Name or its FullDt matches the given string.
            return occs.Where(bo => bo.Name.Match(fullDt, true, true) ||
                                    bo.FullDt.Match(fullDt, true, true));
        }

        public static IEnumerable<T> FilterTerminalsByP8FullDtWithDevicePosition<T>(this IEnumerable<T> occs, TerminalLine terminalLine) where T : OccConnector
        {
            var terminalOccs = occs.FilterOccurrenceByP8FullDt(terminalLine.FullDt).ToList();

            // When the FullDt filter found nothing, the empty list is returned as is and the
            // narrowing below is skipped.
            if(!terminalOccs.IsNotNullOrEmpty()) 
                return terminalOccs;

            // Keeps only contact-type connectors whose TerminalDevicePosition equals the one on
            // the line's Function. If P8DataObject is not a Function, the comparison is made
            // against null.
            terminalOccs = terminalOccs
                .Where(occ => occ.ConnectableObjectType == ConnectableObjectType.Contact)
                .Where(occ => (terminalLine.P8DataObject as Function)?.TerminalDevicePosition == occ.TerminalDevicePosition)
                .ToList();
            return terminalOccs;
        }

        public static T FilterOccurrenceByFullObjectId<T>(this IEnumerable<T> occs, FullObjectId fullObjectId) where T : BaseOccurrence
        {
            // Ids that are not of platform origin return null without scanning. Otherwise the
            // first occurrence whose id compares equal is returned.
            if (!fullObjectId.IsPlatformOrigin)
                return null;

            return occs.FirstOrDefault(bo => bo.FullObjectId == fullObjectId);
        }

        /// <summary>
        /// Filter occurrance by platformObject name (IPlatformNameable.P8Name) across this occp
        ///    (can be FullDt with identifier, i.e. COM:PVC_T3/1, or short number PVC_T3/1, as FullDt is a serialized string with identifier and project structure,
        ///    same as number without identifier and project structure
        /// </summary>
        /// <typeparam name="T"> Occ </typeparam>
        /// <param name="platformObject"> object that has name in IPlatformNameable.P8Name </param>
        public static IEnumerable<T> FilterOccurrenceByP8Name<T>(this IEnumerable<T> occs, IPlatformIdentifiable platformObject) where T : BaseOccurrence
        {
            // Objects that are not nameable, or that have an empty P8Name, give an empty sequence.
            if (!(platformObject is IPlatformNameable nameableObject) || string.IsNullOrEmpty(nameableObject.P8Name))
                return Enumerable.Empty<T>();

            // For objects that are not ObjectLine, both designations stay null. The two middle
            // alternatives below are then skipped, leaving only the Name and FullDt comparisons
            // against P8Name.
            var plObj = platformObject as ObjectLine;
            var displayedDt = plObj?.P8DataObject?.DisplayedDt;
            var identifyingDtWithoutProjStruc = plObj?.P8DataObject?.IdentifyingDtWithoutProjStruc;

            // Because && binds tighter than ||, each extra designation is compared only when it is
            // non-empty. Four alternatives are tried: Name against P8Name, against DisplayedDt,
            // and against IdentifyingDtWithoutProjStruc, then FullDt against P8Name.
            return occs.Where(bo => bo.Name.Match(nameableObject.P8Name, true, true) ||
                                    !string.IsNullOrEmpty(displayedDt) && bo.Name.Match(displayedDt, true, true) ||
                                    !string.IsNullOrEmpty(identifyingDtWithoutProjStruc) && bo.Name.Match(identifyingDtWithoutProjStruc, true, true) ||
                                    bo.FullDt.Match(nameableObject.P8Name, true, true));
        }
    }
}
