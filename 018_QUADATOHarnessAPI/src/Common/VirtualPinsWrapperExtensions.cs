#region

using System;
using System.Linq;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;

#endregion

namespace QUADATO.Harness.API.Common
{
    #region Internal Methods

    /// <summary>
    /// Extension helpers that add and remove auxiliary virtual pins on a pin that owns virtual
    /// pins.
    /// </summary>
    internal static class VirtualPinsWrapperExtensions
    {
        /// <summary>
        /// Adds an auxiliary virtual pin to the pin with virtual pins.
        /// </summary>
        /// <param name="pinWithVirtualPins">Pin with virtual pins.</param>
        /// <returns>The auxiliary virtual pin that has been created.</returns>
        internal static IOccAuxiliaryVirtualPin AddAuxiliaryVirtualPinImplementation(this IVirtualPinsWrapper pinWithVirtualPins)
        {
            IOccAuxiliaryVirtualPin auxiliaryVirtualPin;
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)pinWithVirtualPins;
                ProjectCore.Occurrences.BaseOccurrence documentOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Full);
                ProjectCore.FlexBaseOrganizer organizer = documentOccurrence.ParentOrganizer;
                // The new pin is created in the same organizer as the owning pin, so both live in
                // one document.
                var dummyPinVirtual = new OccDummyPinVirtual(organizer);
                // Copies the generated name into the pin info, which is otherwise left without a
                // name.
                dummyPinVirtual.PinInfo.Name = dummyPinVirtual.Name;  // without this the dummy auxiliary pins have no name
                RelationsContructor.AddVirtualPins(organizer, documentOccurrence, new[] { dummyPinVirtual });

                apiOccurrence.HpdAccessEnd(documentOccurrence);
                // The API wrapper is looked up after access ends, through the same factory as the
                // owning occurrence.
                auxiliaryVirtualPin = apiOccurrence._occFactory.GetApiOccurrence(dummyPinVirtual) as IOccAuxiliaryVirtualPin;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }

            return auxiliaryVirtualPin;
        }

        /// <summary>
        /// Removes an auxiliary virtual pin from the pin with virtual pins.
        /// </summary>
        /// <param name="pinWithVirtualPins">Pin with virtual pins.</param>
        /// <param name="auxiliaryVirtualPin">Auxiliary virtual pin to be removed.</param>
        internal static void RemoveAuxiliaryVirtualPinImplementation(this IVirtualPinsWrapper pinWithVirtualPins, IOccAuxiliaryVirtualPin auxiliaryVirtualPin)
        {
            try
            {
                // Checked before access begins, so a null pin needs no access end.
                Validations.ValidateNonNullArguments(() => new object[] { auxiliaryVirtualPin });

                BaseOccurrence apiOccurrence = (BaseOccurrence)pinWithVirtualPins;
                ProjectCore.Occurrences.BaseOccurrence documentOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Full);
                ProjectCore.FlexBaseOrganizer organizer = documentOccurrence.ParentOrganizer;

                // Pins not found in this organizer, or of another type, are ignored without error.
                if (!(organizer.GetOccurrenceByID(auxiliaryVirtualPin.ID) is OccDummyPinVirtual dummyPinVirtual))
                {
                    // There is no dummy pin virtual with the given ID.
                    apiOccurrence.HpdAccessEnd(documentOccurrence);
                    return;
                }

                // A pin that is not a slave of this owner is ignored, so pins of other owners are
                // never removed.
                if (!documentOccurrence.GetSlaveOccs().Any(o => o.ID == auxiliaryVirtualPin.ID))
                {
                    // Pin virtual with id is not a slave.
                    apiOccurrence.HpdAccessEnd(documentOccurrence);
                    return;
                }

                // Access is ended after removal; the two early returns end it before leaving.
                organizer.RemoveOccurrence(dummyPinVirtual);
                apiOccurrence.HpdAccessEnd(documentOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }
    }
    #endregion
}
