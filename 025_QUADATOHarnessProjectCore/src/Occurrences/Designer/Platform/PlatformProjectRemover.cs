/*
 * Strips platform export data from a designer. RemovePlatformData deletes the organizer's stored
 * platform data. RemovePlatformProperties walks the organizer's occurrences and resets the
 * platform attributes on each one. Neither method calls the other.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform
{
    using System.Collections.Generic;
    using Common.Extensions;

    using Core.MultiLanguage;
    using PlatformCore.P8Objects;

    public static class PlatformProjectRemover
    {
        public static void RemovePlatformData(FlexDesigner org)
        {
            org.PlatformData.DeletePlatformData();
        }

        public static void RemovePlatformProperties(FlexDesigner org)
        {
            RemovePlatformProperties(org.GetOrganizerOccurrences());
        }

        public static void RemovePlatformProperties(IEnumerable<BaseOccurrence> occs)
        {
            occs.ForEach(ClearAllPlatformProperties);
        }

        /// <summary>
        /// Clears all persistent P8 related attributes from an element
        /// </summary>
        public static void ClearAllPlatformProperties(BaseOccurrence occ)
        {
            // Null occurrences are skipped, so a sequence that contains nulls can be passed to
            // RemovePlatformProperties.
            if (occ == null)
            {
                return;
            }

            // Export is switched off, the text attributes become empty, the object id becomes
            // Invalid and both P8 indexes become -1.
            occ.P8Exportable = false;
            occ.FullDt = string.Empty;
            occ.DisplayedDt = string.Empty;
            occ.FunctionText = MultiLangString.Empty;
            occ.FullObjectId = FullObjectId.Invalid;
            occ.P8QuantityIndex = -1;
            occ.P8RowIndex = -1;
        }
    }
}
