// The cable-drawing counterpart of OccNbExtensions.
// The callers (OccCdInsulator, OccCdBundle, OccCdShield, OccCdTwist, OccCdCablesTwist, BaseCdSurfaceProtection)
// are control paths of the cable drawing, whose fill pattern sits on OccCControlPath.
using System;
using System.Linq;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.Appearance;
using CoreAppearance = QUADATO.Harness.Core.Appearance;
using CoreLibrary = QUADATO.Harness.Core.Library;
using ProjectCoreOccCD = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Shared appearance accessors for cable-drawing occurrences; each casts the underlying object to a
    /// control path, so the calling occurrence must be backed by that type.
    /// </summary>
    internal static class OccCdExtensions
    {
        /// <summary>
        /// Returns null when the fill pattern has neither an original nor an override value, so "no
        /// hatch" and "cleared hatch" read the same.
        /// </summary>
        internal static HatchInfo GetHatch(this BaseCdOccurrence apiOcc)
        {
            HatchInfo hatchInfo;
            try
            {
                ProjectCoreOccCD.OccCControlPath hpdOcc = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Common) as ProjectCoreOccCD.OccCControlPath;
                CoreAppearance.AppearanceEditData appearanceInfo = hpdOcc.FillPattern;
                hatchInfo = appearanceInfo.Original == null && appearanceInfo.Override == null ? null : new HatchInfo(appearanceInfo);
                apiOcc.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
            return hatchInfo;
        }

        internal static void SetHatch(this BaseCdOccurrence apiOcc, HatchInfo value)
        {
            try
            {
                ProjectCoreOccCD.OccCControlPath hpdOcc = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Common) as ProjectCoreOccCD.OccCControlPath;
                // Kept before the assignment so the storage command receives the value from before
                // the change as well as the new one.
                CoreAppearance.AppearanceEditData oldValue = hpdOcc.FillPattern;
                CoreAppearance.Pattern newPatternValue = null;
                // A null value skips the lookup and leaves Override null; with Original also null,
                // GetHatch then returns null, so passing null clears the hatch.
                if (value != null)
                {
                    // Matched by Id, not by name. If the library provider is null, the lookup
                    // gives null and ends in the same "not found" error, whose message shows the
                    // Name.
                    newPatternValue = CoreLibrary.LibrarySystem.Provider?.GetAllPatterns().FirstOrDefault(m => m.Id == value.Id);
                    if (newPatternValue == null)
                    {
                        throw new QUADATO.Harness.API.Exceptions.ArgumentException(String.Format("Pattern {0} not found.", value.Name));
                    }
                }
                // Original is always reset to null, so any pattern that came from the original is
                // dropped and only the override remains.
                CoreAppearance.AppearanceEditData newValue = new CoreAppearance.AppearanceEditData() { Original = null, Override = newPatternValue };
                hpdOcc.FillPattern = newValue;
                apiOcc.InvokePropertyStorageCommand(hpdOcc, "FillPattern", oldValue, newValue);
                apiOcc.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                // Errors from the lookup, the cast and the storage command are all converted here,
                // including the ArgumentException thrown above.
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }
    }
}
