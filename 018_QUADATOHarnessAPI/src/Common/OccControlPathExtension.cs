/*
 * Extension methods that read and write control-path settings (minimum bend radius factor, fixed
 * length, user fixed length and required length) and report whether a cable sublayer is on top.
 * Each method opens the project-core occurrence behind an API occurrence with HpdAccessBegin,
 * works on it, then closes it with HpdAccessEnd. Setters capture the current value, assign the new
 * one through reflection by property name, and pass old and new values to
 * InvokePropertyStorageCommand before closing access. Every method sends any exception through
 * ExceptionResolver.ResolveAllExceptions, so callers see the resolver's exceptions rather than raw
 * ones.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.ComponentModel;
using System.Reflection;
using NotSupportedException = QUADATO.Harness.API.Exceptions.NotSupportedException;

namespace QUADATO.Harness.API.Common
{
    internal static class OccControlPathExtension
    {
        /// <summary>
        /// Returns the minimum bend radius factor, choosing which stored property to read from the
        /// occurrence's RapidPrototype flag.
        /// </summary>
        internal static DecimalProperty GetMinBendingRadiusFactor(this IControlPathWithBendingRadiusFactor occurrence)
        {
            DecimalProperty result;
            try
            {
                // This is a direct cast, so an occurrence that is not a BaseOccurrence throws
                // InvalidCastException, and the catch hands that to the resolver.
                BaseOccurrence baseOccurrence = (BaseOccurrence) occurrence;
                QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occ = baseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                // Example: with RapidPrototype true the getter reads MinBendRadius_RP, and with
                // false it reads MinBendRadius_VH.
                string propName = occ.RapidPrototype ? "MinBendRadius_RP" : "MinBendRadius_VH";
                // The property is looked up by name at runtime. If the occurrence type lacks it,
                // GetProperty returns null and the GetValue call throws, which ends in the catch.
                result = new DecimalProperty((ValueHolder) occ.GetType().GetProperty(propName).GetValue(occ));
                baseOccurrence.HpdAccessEnd(occ);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
            return result;
        }
        internal static void SetMinBendingRadiusFactor(this IControlPathWithBendingRadiusFactor occurrence, DecimalProperty value)
        {
            try
            {
                BaseOccurrence baseOccurrence = (BaseOccurrence) occurrence;
                QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occ = baseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                // Only the rapid-prototype property can be written here, so a non-rapid occurrence
                // is rejected before anything changes.
                if (!occ.RapidPrototype)
                {
                    throw new NotSupportedException("Cannot set this property on non-rapid part.");
                }
                // The old value is captured before the write so that the storage command can
                // receive both the old and the new value.
                ValueHolder currentValue = (ValueHolder) occ.GetType().GetProperty("MinBendRadius_RP").GetValue(occ);
                ValueHolder newValue = value.GetValueHolder();
                PropertyInfo prop = occ.GetType().GetProperty("MinBendRadius_RP");
                prop.SetValue(occ, newValue);
                baseOccurrence.InvokePropertyStorageCommand(occ, prop.Name, currentValue, newValue);
                baseOccurrence.HpdAccessEnd(occ);
            }
            catch (Exception e)
            {
                // Unlike the getter, this call passes the API NotSupportedException type to the
                // resolver along with the caught exception.
                throw ExceptionResolver.ResolveAllExceptions(e, typeof(NotSupportedException));
            }
        }
        internal static BooleanProperty GetFixedLength(this IControlPath controlPath)
        {
            try
            {
                // The as casts give null when the type does not match, so a mismatched occurrence
                // fails with a null dereference that reaches the resolver.
                BaseOccurrence ctrlBaseOccurrence = controlPath as BaseOccurrence;
                OccControlPath occ = ctrlBaseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccControlPath;
                var result = new BooleanProperty(occ.HasFixedLength);
                ctrlBaseOccurrence.HpdAccessEnd(occ);
                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        internal static void SetFixedLength(this IControlPath controlPath, BooleanProperty value)
        {
            try
            {
                BaseOccurrence ctrlBaseOccurrence = controlPath as BaseOccurrence;
                OccControlPath occ = ctrlBaseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccControlPath;
                // A forked cable whose CheckForFixedLength returns true is refused with
                // PropertyIsNotEnabledException before any value is written.
                if (occ is OccCableForked occF && occF.CheckForFixedLength())
                {
                    throw new PropertyIsNotEnabledException("Cannot change property on part " +
                                                            "which has fixed length in library.");
                }
                // For cables, FixedLengthByUser is written first, in its own begin/end access pair
                // while this method's access is still open. Its storage command is therefore
                // issued before HasFixedLength changes.
                if (controlPath is ICable cable)
                {
                    SetFixedLengthByUser(cable, value);
                }

                bool currentValue = occ.HasFixedLength;
                bool newValue = value.Value;
                PropertyInfo prop = occ.GetType().GetProperty("HasFixedLength");
                prop.SetValue(occ, newValue);
                string propName = prop.Name;
                // EditorAttribute is searched including inherited attributes. If HasFixedLength
                // carries none, propName becomes "" while prop.Name stays "HasFixedLength", so the
                // two arguments differ.
                var attribs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                if (attribs == null || attribs.Length == 0) propName = string.Empty;
                ctrlBaseOccurrence.InvokePropertyStorageCommand(occ, prop.Name, currentValue, newValue, propName);
                ctrlBaseOccurrence.HpdAccessEnd(occ);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Writes a cable's user fixed-length flag and expects the cable's core occurrence to be an
        /// OccCableForked.
        /// </summary>
        private static void SetFixedLengthByUser(ICable cable, BooleanProperty value)
        {
            try
            {

                // A null value is rejected before any access begins.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                BaseOccurrence occurrence = cable as BaseOccurrence;
                OccCableForked occ = occurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccCableForked;
                // This is the same library fixed-length check as in SetFixedLength, applied to the
                // occurrence that this method opened itself.
                if (occ.CheckForFixedLength())
                {
                    throw new PropertyIsNotEnabledException("Cannot change property on part " +
                                                            "which has fixed length in library.");
                }
                bool currentValue = occ.FixedLengthByUser;
                bool newValue = value.Value;
                PropertyInfo prop = occ.GetType().GetProperty("FixedLengthByUser");
                prop.SetValue(occ, newValue);
                string propName = prop.Name;
                var attribs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                if (attribs == null || attribs.Length == 0) propName = string.Empty;
                occurrence.InvokePropertyStorageCommand(occ, prop.Name, currentValue, newValue, propName);
                occurrence.HpdAccessEnd(occ);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }
        /// <summary>
        /// Returns the required fixed length, which is available only while HasFixedLength is true.
        /// Otherwise PropertyIsNotEnabledException goes through the resolver.
        /// </summary>
        internal static LengthProperty GetRequiredLength(this IControlPath cable)
        {
            try
            {
                BaseOccurrence occurrence = cable as BaseOccurrence;
                OccControlPath occ = occurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccControlPath;
                if (!occ.HasFixedLength)
                {
                    throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                }
                var result = new LengthProperty(occ.RequiredFixedLength);
                occurrence.HpdAccessEnd(occ);
                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Writing requires fixed length to be enabled and, for forked cables, that the library
        /// check passes. The checks run in that order, so a disabled flag is reported first.
        /// </summary>
        internal static void SetRequiredLength(this IControlPath cable, LengthProperty value)
        {
            try
            {
                BaseOccurrence occurrence = cable as BaseOccurrence;
                OccControlPath occ = occurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccControlPath;
                if (!occ.HasFixedLength)
                {
                    throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                }
                if (occ is OccCableForked occF && occF.CheckForFixedLength())
                {
                    throw new PropertyIsNotEnabledException("Cannot change property on part " +
                                                            "which has fixed length in library.");
                }
                ValueHolder currentValue = occ.RequiredFixedLength;
                ValueHolder newValue = value.GetValueHolder();
                PropertyInfo prop = occ.GetType().GetProperty("RequiredFixedLength");
                prop.SetValue(occ, newValue);
                // Unlike the boolean setters, no attribute-derived name is passed here.
                occurrence.InvokePropertyStorageCommand(occ, prop.Name, currentValue, newValue);
                occurrence.HpdAccessEnd(occ);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Reports whether the sublayer's core occurrence, taken as an OccCablesSubpartGraph, is
        /// its top entity.
        /// </summary>
        internal static bool IsLayerOnTop(this ICableSublayer subLayer)
        {
            try
            {
                BaseOccurrence occurrence = subLayer as BaseOccurrence;
                OccCablesSubpartGraph occ = occurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccCablesSubpartGraph;
                bool result = occ.IsTopEntity();
                occurrence.HpdAccessEnd(occ);
                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }
    }
}
