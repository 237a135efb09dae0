/*
 * Extension methods for insulator color and outside diameter that accept only occurrences whose
 * core object is an OccCablesInsulatorGraph and reject all others with the API
 * NotSupportedException. Each method opens access with HpdAccessBegin and closes it with
 * HpdAccessEnd after reading or writing. Getters take the value straight from the core object.
 * Setters also require a rapid-prototype part, write the new value by reflection and pass old and
 * new values to InvokePropertyStorageCommand. Exceptions are routed through
 * ExceptionResolver.ResolveAllExceptions with the NotSupportedException type supplied.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Drawing;
using System.Reflection;
using NotSupportedException = QUADATO.Harness.API.Exceptions.NotSupportedException;

namespace QUADATO.Harness.API.Common
{
    internal static class OccInsulatorExtension
    {
        internal static ColorProperty GetColor(this IInsulator occurrence)
        {
            ColorProperty result;
            try
            {
                BaseOccurrence baseOccurrence = (BaseOccurrence) occurrence;
                // The pattern match both type-checks the opened core occurrence and binds it to
                // occ. Anything else, including null, fails the test and is reported as
                // unsupported.
                if (!(baseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) is OccCablesInsulatorGraph occ))
                {
                    throw new NotSupportedException("This property is supported only on cable insulator.");
                }
                // Color is read directly from PG_Color whether or not the part is a rapid
                // prototype.
                result = new ColorProperty(occ.PG_Color);
                baseOccurrence.HpdAccessEnd(occ);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, typeof(NotSupportedException));
            }
            return result;
        }
        internal static void SetColor(this IInsulator occurrence, ColorProperty color)
        {
            try
            {
                BaseOccurrence baseOccurrence = (BaseOccurrence) occurrence;
                if (!(baseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) is OccCablesInsulatorGraph occ))
                {
                    throw new NotSupportedException("This property is supported only on insulator.");
                }
                // Color cannot be changed on non-rapid parts. Access is closed before throwing, so
                // HpdAccessEnd still runs on this rejection path.
                if (!occ.RapidPrototype)
                {
                    baseOccurrence.HpdAccessEnd(occ);
                    throw new NotSupportedException("Cannot set this property on non-rapid part.");
                }
                FlexColor currentValue = occ.PG_Color;
                // The property's Value is cast to System.Drawing.Color and wrapped in a FlexColor.
                // A value that is not a Color throws InvalidCastException, which the resolver then
                // handles.
                FlexColor newValue = new FlexColor((Color) color.Value);
                PropertyInfo prop = occ.GetType().GetProperty("PG_Color");
                prop.SetValue(occ, newValue);
                baseOccurrence.InvokePropertyStorageCommand(occ, prop.Name, currentValue, newValue);
                baseOccurrence.HpdAccessEnd(occ);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, typeof(NotSupportedException));
            }
        }
        internal static LengthProperty GetOutsideDiameter(this IInsulator occurrence)
        {
            LengthProperty result;
            try
            {
                BaseOccurrence baseOccurrence = (BaseOccurrence) occurrence;
                if (!(baseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) is OccCablesInsulatorGraph occ))
                {
                    throw new NotSupportedException("This property is supported only on insulator.");
                }

                // Example: a rapid-prototype insulator reports OutsideDiameter_Editable and any
                // other insulator reports OutsideDiameter. The getter therefore returns what
                // SetOutsideDiameter writes, but only for rapid parts.
                result = occ.RapidPrototype ? new LengthProperty(occ.OutsideDiameter_Editable) : new LengthProperty(occ.OutsideDiameter);
                baseOccurrence.HpdAccessEnd(occ);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, typeof(NotSupportedException));
            }
            return result;
        }

        internal static void SetOutsideDiameter(this IInsulator occurrence, LengthProperty value)
        {
            try
            {
                BaseOccurrence baseOccurrence = (BaseOccurrence) occurrence;
                if (!(baseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) is OccCablesInsulatorGraph occ))
                {
                    throw new NotSupportedException("This property is supported only on insulator.");
                }
                // This uses the same rapid-prototype guard as SetColor, and access is closed
                // before throwing.
                if (!occ.RapidPrototype)
                {
                    baseOccurrence.HpdAccessEnd(occ);
                    throw new NotSupportedException("Cannot set this property on non-rapid part.");
                }
                // Only the editable diameter is changed; OutsideDiameter is left untouched.
                var currentValue = occ.OutsideDiameter_Editable;
                var newValue = value.GetValueHolder();
                PropertyInfo prop = occ.GetType().GetProperty("OutsideDiameter_Editable");
                prop.SetValue(occ, newValue);
                baseOccurrence.InvokePropertyStorageCommand(occ, prop.Name, currentValue, newValue);
                baseOccurrence.HpdAccessEnd(occ);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, typeof(NotSupportedException));
            }
        }
    }
}
