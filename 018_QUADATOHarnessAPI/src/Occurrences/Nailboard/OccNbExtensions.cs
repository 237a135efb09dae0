/*
 * Shared appearance accessors for nailboard occurrences, written as extension methods that work on
 * the resolved core object as an OccNChannel. Hatch and colour are linked: whether the fill
 * pattern has an Override decides if colour reads and writes go to Color or to PatternColor. Each
 * method follows the occurrence's HpdAccessBegin / HpdAccessEnd bracket. Setters change the core
 * object first and then record old and new values through InvokePropertyStorageCommand, and all
 * exceptions pass through ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Linq;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using ApiStructures = QUADATO.Harness.API.DataStructures;
using CoreAppearance = QUADATO.Harness.Core.Appearance;
using CoreLibrary = QUADATO.Harness.Core.Library;
using MathLibStyling = QUADATO.Harness.MathLib.Styling;
using ProjectCoreOccNB = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    internal static class OccNbExtensions
    {
        #region Appearance
        internal static ApiStructures.Appearance.HatchInfo GetHatch(this BaseNbOccurrence apiOcc)
        {
            ApiStructures.Appearance.HatchInfo hatchInfo;
            try
            {
                ProjectCoreOccNB.OccNChannel hpdOcc = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Common) as ProjectCoreOccNB.OccNChannel;
                CoreAppearance.AppearanceEditData appearanceInfo = hpdOcc.FillPattern;
                // No hatch is reported only when both Original and Override are null. Either one
                // alone is enough to build a HatchInfo.
                if (appearanceInfo.Original == null && appearanceInfo.Override == null)
                {
                    hatchInfo = null;
                }
                else
                {
                    hatchInfo = new HatchInfo(appearanceInfo);
                }
                apiOcc.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
            return hatchInfo;
        }

        internal static void SetHatch(this BaseNbOccurrence apiOcc, ApiStructures.Appearance.HatchInfo value)
        {
            try
            {
                ProjectCoreOccNB.OccNChannel hpdOcc = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Common) as ProjectCoreOccNB.OccNChannel;
                CoreAppearance.AppearanceEditData oldValue = hpdOcc.FillPattern;
                CoreAppearance.Pattern newPatternValue;
                if (value != null)
                {
                    // The pattern is matched by Id across all library patterns; the name only
                    // appears in the error text. If no library Provider is set, ?. yields null and
                    // the same not-found exception is raised.
                    newPatternValue = CoreLibrary.LibrarySystem.Provider?.GetAllPatterns().FirstOrDefault(m => m.Id == value.Id);
                    if (newPatternValue == null)
                    {
                        throw new QUADATO.Harness.API.Exceptions.ArgumentException(String.Format("Pattern {0} not found.", value.Name));
                    }
                }
                else
                {
                    newPatternValue = null;
                }
                // The new edit data always clears Original and puts the chosen pattern in
                // Override. Passing null therefore leaves both empty, and a later GetHatch returns
                // null.
                CoreAppearance.AppearanceEditData newValue = new CoreAppearance.AppearanceEditData() { Original = null, Override = newPatternValue };
                hpdOcc.FillPattern = newValue;
                // The old and new AppearanceEditData are passed under the name FillPattern after
                // the core value has already been replaced.
                apiOcc.InvokePropertyStorageCommand(hpdOcc, "FillPattern", oldValue, newValue);
                apiOcc.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Takes a BaseNbDrawableOccurrence, while the hatch accessors accept any BaseNbOccurrence.
        /// </summary>
        internal static ColorProperty GetColor(this BaseNbDrawableOccurrence apiOcc)
        {
            ColorProperty color;
            try
            {
                ProjectCoreOccNB.OccNChannel hpdOcc = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Common) as ProjectCoreOccNB.OccNChannel;
                // With no Override pattern the colour comes from Color; once an override exists it
                // comes from PatternColor. For example, after SetHatch with a pattern, GetColor
                // switches from Color to PatternColor, and after SetHatch(null) it switches back.
                if (hpdOcc.FillPattern.Override == null)
                {
                    color = new ColorProperty(hpdOcc.Color);
                }
                else
                {
                    color = new ColorProperty(hpdOcc.PatternColor);
                }
                apiOcc.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
            return color;
        }

        internal static void SetColor(this BaseNbDrawableOccurrence apiOcc, ColorProperty value)
        {
            try
            {
                ProjectCoreOccNB.OccNChannel hpdOcc = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Common) as ProjectCoreOccNB.OccNChannel;
                // value.Value is cast to System.Drawing.Color and wrapped in a FlexColor. A value
                // that is not a Color fails the cast and is rethrown through the resolver.
                MathLibStyling.FlexColor newValue = new MathLibStyling.FlexColor((System.Drawing.Color)value.Value);
                string propName;
                MathLibStyling.FlexColor oldValue;
                // Uses the same Override test as GetColor to pick which core colour is written.
                // propName records the choice so the storage command names the property that
                // actually changed.
                if (hpdOcc.FillPattern.Override == null)
                {
                    oldValue = hpdOcc.Color;
                    propName = "Color";
                    hpdOcc.Color = newValue;
                }
                else
                {
                    oldValue = hpdOcc.PatternColor;
                    propName = "PatternColor";
                    hpdOcc.PatternColor = newValue;
                }
                apiOcc.InvokePropertyStorageCommand(hpdOcc, propName, oldValue, newValue);
                apiOcc.HpdAccessEnd(hpdOcc);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }
        #endregion
    }
}
