/*
 * Reads and writes an occurrence's selectable flag on the core instance behind it. Both methods
 * cast the ISelectable to BaseOccurrence and open access with HpdAccessBegin using the Common
 * request. They close it with HpdAccessEnd once the value has been read or stored. The setter
 * writes through reflection and passes the old and new values to InvokePropertyStorageCommand. Any
 * exception on either path goes through ExceptionResolver.ResolveAllExceptions, and the resolved
 * exception is what callers see.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using HpdBase = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
using System.ComponentModel;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Occurrences;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Operations with occurrences Is Selectable property
    /// </summary>
    internal static class SelectableExtension
    {
        /// <summary>
        /// Get occurrence Is Selectable property
        /// </summary>
        /// <param name="occ">occurrence</param>
        /// <returns>Is Selectable property</returns>
        internal static BooleanProperty GetSelectable(this Occurrences.Interfaces.ISelectable occ)
        {
            try
            {
                // The cast throws if occ is not a BaseOccurrence, and the catch below turns that
                // into a resolved exception.
                var apiOccurrence = (BaseOccurrence)occ;
                var hpdInstance = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                // The flag is copied into a new BooleanProperty while access is still open, so the
                // returned value does not depend on the core instance afterwards.
                var selectable = new BooleanProperty(hpdInstance.Selectable);
                apiOccurrence.HpdAccessEnd(hpdInstance);

                return selectable;
            }
            catch (Exception rootException)
            {
                // The null second argument is passed as is.
                throw ExceptionResolver.ResolveAllExceptions(rootException, null);
            }
        }

        /// <summary>
        /// Set occurrence Is Selectable property
        /// </summary>
        /// <param name="occ">occurrence</param>
        /// <param name="selectable">Is Selectable property</param>
        internal static void SetSelectable(this Occurrences.Interfaces.ISelectable occ, BooleanProperty selectable)
        {
            try
            {
                // A null selectable is rejected here, before any access to the occurrence is
                // opened.
                Validations.ValidateNonNullArguments(() => new object[] { selectable });

                var apiOccurrence = (BaseOccurrence)occ;
                var hpdInstance = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                // The previous value is kept so the storage command receives both the old and the
                // new state.
                var oldValue = hpdInstance.Selectable;
                // The cast fails if Value does not hold a bool.
                var newValue = (bool)selectable.Value;
                // The property is looked up on the runtime type so its attributes can be inspected
                // below.
                var propertyInfo = hpdInstance.GetType().GetProperty(nameof(hpdInstance.Selectable));
                propertyInfo.SetValue(hpdInstance, newValue);

                // The true argument also picks up EditorAttribute declared on inherited members.
                var attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                var propertyName = propertyInfo.Name;
                // Without an EditorAttribute, the last argument becomes empty. For example, no
                // attribute gives ("Selectable", old, new, ""), and with the attribute it is
                // ("Selectable", old, new, "Selectable").
                if (attributes == null || attributes.Length == 0)
                    propertyName = string.Empty;

                apiOccurrence.InvokePropertyStorageCommand(hpdInstance, propertyInfo.Name, oldValue, newValue, propertyName);
                apiOccurrence.HpdAccessEnd(hpdInstance);
            }
            catch (Exception rootException)
            {
                throw ExceptionResolver.ResolveAllExceptions(rootException, null);
            }
        }
    }
}
