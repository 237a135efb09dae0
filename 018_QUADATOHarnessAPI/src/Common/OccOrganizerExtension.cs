using System;
using QUADATO.Harness.API.ApiProperties;
using Hpd = QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Extension class for IOrganizer with bundle specific functionality.
    /// </summary>
    internal static class OccOrganizerExtension
    {
        /// <summary>
        /// Method that returns the outside diameter of IOrganizer.
        /// </summary>
        /// <returns>Returns the current value.</returns>
        internal static LengthProperty GetOutsideDiameter(this IOrganizer occurrence)
        {
            LengthProperty returnValue;
            try
            {
                var occ = (BaseOccurrence)occurrence;
                // The cast yields null when the occurrence is not an OccBundle, and the next line
                // then throws, which is reported through ExceptionResolver.
                var wireBundleOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as Hpd.Occurrences.Designer.OccBundle;
                returnValue = new LengthProperty(wireBundleOcc.OutsideDiameter);
                // Access ends only on success; a failure on the line above skips HpdAccessEnd.
                occ.HpdAccessEnd(wireBundleOcc);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
            return returnValue;
        }

        /// <summary>
        /// Method that sets the outside diameter of IOrganizer.
        /// </summary>
        /// <param name="value">
        /// New outside diameter. If the property is not enabled for editing a PropertyIsNotEnabledException is thrown.
        ///</param>
        internal static void SetOutsideDiameter(this IOrganizer occurrence,LengthProperty value)
        {
            try
            {
                var occ = (BaseOccurrence)occurrence;
                var wireBundleOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as Hpd.Occurrences.Designer.OccBundle;

                // Edits are refused while the bundle hides OutsideDiameter_Editable; access is
                // ended first so it is not left open when the exception is thrown.
                if (!wireBundleOcc.ShowProperty("OutsideDiameter_Editable"))
                {
                    occ.HpdAccessEnd(wireBundleOcc);
                    throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                }

                // The old value is read before the write so the storage command can record both
                // the old and new values.
                var oldOutsideDiameter = wireBundleOcc.OutsideDiameter_Editable;
                var newOutsideDiameter = value.GetValueHolder();

                // Property OutsideDiameter has internal setter, use reflection to set it's value
                var propInfo = wireBundleOcc.GetType().GetProperty("OutsideDiameter_Editable");
                // Reflection is needed because the setter is not public; renaming
                // OutsideDiameter_Editable breaks this only at run time, when propInfo comes back
                // null.
                propInfo.SetValue(wireBundleOcc, newOutsideDiameter);

                // The value is already set at this point; this call passes the property name with
                // old and new values so the change is recorded.
                occ.InvokePropertyStorageCommand(wireBundleOcc, propInfo.Name, oldOutsideDiameter, newOutsideDiameter);
                occ.HpdAccessEnd(wireBundleOcc);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }

        }

    }
}
