/*
 * Extension methods that read and write single properties of API occurrence wrappers by casting
 * them to Occurrences.BaseOccurrence, opening the underlying project-core occurrence with
 * HpdAccessBegin, working on it, and releasing it with HpdAccessEnd. Setters read the old value
 * first, write the new one, then report the pair with its property name to
 * InvokePropertyStorageCommand; manufacturer and supplier setters instead pass list indices to
 * InvokePropertyChangeCommand. Manufacturer and supplier are refused on rapid prototypes, while
 * setters for the fields ending in _RP are refused on parts that are not rapid. In most methods
 * the body sits in a try block whose catch rethrows whatever
 * ExceptionResolver.ResolveAllExceptions returns.
 */
using System;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.Exceptions;
using Apio = QUADATO.Harness.API.Common.Enums;
using Core = QUADATO.Harness.Core;
using CoreApp = QUADATO.Harness.Core.Appearance;
using Hpd = QUADATO.Harness.ProjectCore.Occurrences;
using Hws = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using static QUADATO.Harness.API.Common.Validations;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Extensions for element properties.
    /// </summary>
    internal static class OccurrencePropertyExtension
    {
        /// <summary>
        /// Gets the manufacturer.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns></returns>
        internal static API.DataStructures.LibraryPartNumber GetManufacturer(
          this Occurrences.Interfaces.ILibraryOccurrence occurrence)
        {
            // Opens the project occurrence, refuses rapid prototypes, wraps the current
            // manufacturer in a LibraryPartNumber and releases the occurrence before returning it.
            try
            {
                // A direct cast, so an occurrence that is not a BaseOccurrence throws
                // InvalidCastException here, which the catch below hands to the resolver.
                Occurrences.BaseOccurrence apiOccurrence = (Occurrences.BaseOccurrence)occurrence;
                // Requests Full data, unlike the Common request used by the 3D property methods
                // further down.
                Hpd.BaseOccurrence occurrence1 = apiOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Full);
                // The rapid check needs the opened occurrence, so HpdAccessEnd is called before
                // the throw to release it again.
                if (occurrence1.RapidPrototype)
                {
                    apiOccurrence.HpdAccessEnd(occurrence1);
                    throw new Exceptions.NotSupportedException("This property is not supported on rapid part.");
                }
                // The value is built while access is still open, and the release comes only after
                // it.
                var value = new API.DataStructures.LibraryPartNumber(occurrence1.GetCurrentManufacturer());
                apiOccurrence.HpdAccessEnd(occurrence1);
                return value;
            }
            catch (Exception exception)
            {
                // The NotSupportedException raised above also lands here, so callers see whatever
                // the resolver makes of it, not the raw exception.
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the manufacturer.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="Exceptions.ArgumentException">Invalid manufacturer. Please select one from LibraryPart.</exception>
        internal static void SetManufacturer(this Occurrences.Interfaces.ILibraryOccurrence occurrence, API.DataStructures.LibraryPartNumber value)
        {
            // Checks value, opens the occurrence with Full data, refuses rapid prototypes, finds
            // the manufacturer provider whose Company equals the requested one, and records the
            // change as an index into the provider list.
            try
            {
				// Runs before HpdAccessBegin, so a null value is rejected while nothing is open
				// that would need releasing.
				ValidateNonNullArgument(() => new[] { value });
                Occurrences.BaseOccurrence apiOccurrence = (Occurrences.BaseOccurrence)occurrence;
                Hpd.BaseOccurrence occurrence1 = apiOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Full);
                if (occurrence1.RapidPrototype)
                {
                    apiOccurrence.HpdAccessEnd(occurrence1);
                    throw new Exceptions.NotSupportedException("This property is not supported on rapid part.");
                }
                // The list is fetched on every call, so its order when this call runs is the order
                // the stored index refers to.
                var providers = occurrence1.GetPartProvider(Core.LibEntities.Enums.PartnameType.Manufacturer);
                // When no provider matches, FirstOrDefault returns the default element, which the
                // next check detects by its null Company.
                var matchingProvider = providers.FirstOrDefault(m => m.Company == value.Company);
                // A provider whose own Company is null is also rejected here, even when
                // value.Company is null and matched it.
                if (matchingProvider.Company == null)
                {
                    apiOccurrence.HpdAccessEnd(occurrence1);
                    throw new API.Exceptions.ArgumentException("Invalid manufacturer. Please select one from LibraryPart.");
                }
                // ManufacturerID holds a position in the provider list, not a company value.
                int oldManufacturer = occurrence1.ManufacturerID;
                // Example: providers with companies A, B and C and value.Company equal to B give
                // newManufacturer 1. IndexOf returns the first equal element, so with duplicates
                // the earliest one wins.
                int newManufacturer = providers.IndexOf(matchingProvider);
                // This setter does not assign ManufacturerID itself; the property name and both
                // indices go to the static InvokePropertyChangeCommand, unlike the other setters,
                // which assign the value and then call InvokePropertyStorageCommand.
                Occurrences.BaseOccurrence.InvokePropertyChangeCommand(occurrence1, "ManufacturerID", oldManufacturer, newManufacturer);
                apiOccurrence.HpdAccessEnd(occurrence1);
            }
            catch (Exception exception)
            {
                // The ArgumentException for an unknown manufacturer passes through the resolver
                // like any other error.
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Gets the supplier.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns></returns>
        internal static API.DataStructures.LibraryPartNumber GetSupplier(
          this Occurrences.Interfaces.ILibraryOccurrence occurrence)
        {
            // Same pattern as GetManufacturer, but the LibraryPartNumber is built from
            // GetCurrentSupplier.
            try
            {
                Occurrences.BaseOccurrence apiOccurrence = (Occurrences.BaseOccurrence)occurrence;
                Hpd.BaseOccurrence occurrence1 = apiOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Full);
                // Rapid prototypes have no supplier here; access is released before the exception
                // is thrown.
                if (occurrence1.RapidPrototype)
                {
                    apiOccurrence.HpdAccessEnd(occurrence1);
                    throw new Exceptions.NotSupportedException("This property is not supported on rapid part.");
                }
                var value = new API.DataStructures.LibraryPartNumber(occurrence1.GetCurrentSupplier());
                apiOccurrence.HpdAccessEnd(occurrence1);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the supplier.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="Exceptions.ArgumentException">Invalid supplier. Please select one from LibraryPart.</exception>
        internal static void SetSupplier(this Occurrences.Interfaces.ILibraryOccurrence occurrence, API.DataStructures.LibraryPartNumber value)
        {
            // Mirrors SetManufacturer with the Supplier provider list and the SupplierID property;
            // the stored value is the matched provider's position in that list.
            try
            {
				// The null check comes before any access is opened.
				ValidateNonNullArgument(() => new[] { value });
                Occurrences.BaseOccurrence apiOccurrence = (Occurrences.BaseOccurrence)occurrence;
                Hpd.BaseOccurrence occurrence1 = apiOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Full);
                if (occurrence1.RapidPrototype)
                {
                    apiOccurrence.HpdAccessEnd(occurrence1);
                    throw new Exceptions.NotSupportedException("This property is not supported on rapid part.");
                }
                var providers = occurrence1.GetPartProvider(Core.LibEntities.Enums.PartnameType.Supplier);
                // Matching is by Company equality only; any other fields of value play no part in
                // choosing the provider.
                var matchingProvider = providers.FirstOrDefault(s => s.Company == value.Company);
                // No matching company, or a match whose Company is null, ends here with the
                // occurrence already released.
                if (matchingProvider.Company == null)
                {
                    apiOccurrence.HpdAccessEnd(occurrence1);
                    throw new API.Exceptions.ArgumentException("Invalid supplier. Please select one from LibraryPart.");
                }
                int oldSupplier = occurrence1.SupplierID;
                // Example: supplier companies X and Y with value.Company equal to Y give
                // newSupplier 1; oldSupplier is the index stored before.
                int newSupplier = providers.IndexOf(matchingProvider);
                // Only the property name and the old and new indices are passed on; SupplierID is
                // not assigned in this method.
                Occurrences.BaseOccurrence.InvokePropertyChangeCommand(occurrence1, "SupplierID", oldSupplier, newSupplier);
                apiOccurrence.HpdAccessEnd(occurrence1);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Gets the temperature.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns>Value of property.</returns>
        internal static API.ApiProperties.TemperatureProperty GetTemperature(
          this Occurrences.Interfaces.I3DOccurrence occurrence)
        {
            // Reads Temperature with a Common request; no rapid check is made, so the getter works
            // for both kinds of part.
            try
            {
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                var occurrence1 = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);

                // Reads Temperature, while SetTemperature writes Temperature_RP on the
                // designer-side occurrence.
                var value = new API.ApiProperties.TemperatureProperty(occurrence1.Temperature);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the temperature.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="NotSupportedException">
        /// Cannot set this property on non-rapid part.
        /// or
        /// Unsupported type of <paramref name="occurrence" />.
        /// </exception>
        internal static void SetTemperature(
          this Occurrences.Interfaces.I3DOccurrence occurrence,
          API.ApiProperties.TemperatureProperty value)
        {
            // Refuses parts that are not rapid, opens the occurrence as a BaseGraphOccWsp, and
            // writes Temperature_RP through reflection before recording the old and new value
            // holders.
            try
            {
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                // IsRapid.Value is cast straight to bool, so a value of another type throws
                // InvalidCastException. The check runs before HpdAccessBegin, so nothing has to be
                // released when it fails.
                if (!(bool)apiBaseOccurrence.IsRapid.Value)
                    throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");

                // The as cast yields null when the opened occurrence is not a BaseGraphOccWsp,
                // which the next check turns into a NotSupportedException.
                var occurrence1 =
                  apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common) as Hws.BaseGraphOccWsp;
                if (occurrence1 == null)
                    throw new Exceptions.NotSupportedException("Unsupported type of occurrence.");

                // The old value must be read before SetValue below; read afterwards it would equal
                // the new value and the recorded change would be empty.
                var oldTemperature = occurrence1.Temperature_RP;
                // GetValueHolder turns the API property into the stored form that Temperature_RP
                // holds.
                var newTemperature = value.GetValueHolder();

                // GetProperty finds public properties by name only; if none is named
                // Temperature_RP it returns null and SetValue throws NullReferenceException, which
                // the catch passes to the resolver.
                var property = occurrence1.GetType().GetProperty("Temperature_RP");
                property.SetValue(occurrence1, newTemperature);
                // property.Name is passed so the name given with the change is the same one used
                // for the reflective write.
                apiBaseOccurrence.InvokePropertyStorageCommand(occurrence1, property.Name, oldTemperature, newTemperature, null);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
            }
            catch (Exception exception)
            {
                // The API NotSupportedException type goes to the resolver as an extra argument,
                // unlike in the getters.
                throw ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.NotSupportedException));
            }
        }

        /// <summary>
        /// Gets the lead time.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns>Value of property.</returns>
        internal static API.ApiProperties.TimeProperty GetLeadTime(
          this Occurrences.Interfaces.I3DOccurrence occurrence)
        {
            try
            {
                // Same read pattern as GetTemperature, wrapping LeadTime in a TimeProperty.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                var occurrence1 = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);

                var value = new API.ApiProperties.TimeProperty(occurrence1.LeadTime);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the lead time.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="NotSupportedException">
        /// Cannot set this property on non-rapid part.
        /// or
        /// Unsupported type of <paramref name="occurrence" />.
        /// </exception>
        internal static void SetLeadTime(
          this Occurrences.Interfaces.I3DOccurrence occurrence,
          API.ApiProperties.TimeProperty value)
        {
            try
            {
                // Same steps as SetTemperature, applied to LeadTime_RP.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                // Non-rapid parts are refused before any access is opened.
                if (!(bool)apiBaseOccurrence.IsRapid.Value)
                    throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");

                var occurrence1 =
                  apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common) as Hws.BaseGraphOccWsp;
                if (occurrence1 == null)
                    throw new Exceptions.NotSupportedException("Unsupported type of occurrence.");

                // Captured before the write so the recorded command keeps the previous lead time.
                var oldLeadTime = occurrence1.LeadTime_RP;
                var newLeadTime = value.GetValueHolder();

                var property = occurrence1.GetType().GetProperty("LeadTime_RP");
                // Assigned through the PropertyInfo looked up by name on the runtime type of the
                // occurrence.
                property.SetValue(occurrence1, newLeadTime);
                apiBaseOccurrence.InvokePropertyStorageCommand(occurrence1, property.Name, oldLeadTime, newLeadTime, null);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
            }
            catch (Exception exception)
            {
                // Besides the API NotSupportedException type, InvalidCastException is also passed
                // to the resolver, for instance the one a non-bool IsRapid value would raise.
                throw ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.NotSupportedException), typeof(InvalidCastException));
            }
        }

        /// <summary>
        /// Gets the product color.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns>Value of property.</returns>
        internal static API.ApiProperties.TextProperty GetProductColor(
          this Occurrences.Interfaces.I3DOccurrence occurrence)
        {
            try
            {
                // Returns the text of ManufacturingColor as produced by its ToString, whatever
                // type that field has.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                var occurrence1 = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);

                // ToString on the value read, so the getter returns text while the setter takes a
                // TextProperty's value holder for ManufacturingColor_RP.
                var value = new API.ApiProperties.TextProperty(occurrence1.ManufacturingColor.ToString());

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the product color.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="NotSupportedException">
        /// Cannot set this property on non-rapid part.
        /// or
        /// Unsupported type of <paramref name="occurrence" />.
        /// </exception>
        internal static void SetProductColor(
          this Occurrences.Interfaces.I3DOccurrence occurrence,
          API.ApiProperties.TextProperty value)
        {
            try
            {
                // Same steps as SetTemperature, applied to ManufacturingColor_RP.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                if (!(bool)apiBaseOccurrence.IsRapid.Value)
                    throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");

                var occurrence1 =
                  apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common) as Hws.BaseGraphOccWsp;
                if (occurrence1 == null)
                    throw new Exceptions.NotSupportedException("Unsupported type of occurrence.");

                // The previous colour is kept for the recorded change before the reflective write
                // replaces it.
                var oldManufacturingColor = occurrence1.ManufacturingColor_RP;
                var newManufacturingColor = value.GetValueHolder();

                var property = occurrence1.GetType().GetProperty("ManufacturingColor_RP");
                property.SetValue(occurrence1, newManufacturingColor);
                apiBaseOccurrence.InvokePropertyStorageCommand(occurrence1, property.Name, oldManufacturingColor, newManufacturingColor, null);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
            }
            catch (Exception exception)
            {
                // NotSupportedException and InvalidCastException types are both passed to the
                // resolver, as in SetLeadTime.
                throw ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.NotSupportedException), typeof(InvalidCastException));
            }
        }

        /// <summary>
        /// Gets the quantity per pack.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns>Value of property.</returns>
        internal static API.ApiProperties.DecimalProperty GetQuantityPerPack(
          this Occurrences.Interfaces.I3DOccurrence occurrence)
        {
            try
            {
                // The quantity per pack is read from MinimumOrderQuantity and returned as a
                // DecimalProperty.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                var occurrence1 = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);

                // The getter reads MinimumOrderQuantity, while SetQuantityPerPack writes
                // MinimumOrderQuantity_RP.
                var value = new API.ApiProperties.DecimalProperty(occurrence1.MinimumOrderQuantity);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the quantity per pack.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="NotSupportedException">
        /// Cannot set this property on non-rapid part.
        /// or
        /// Unsupported type of <paramref name="occurrence" />.
        /// </exception>
        internal static void SetQuantityPerPack(
          this Occurrences.Interfaces.I3DOccurrence occurrence,
          API.ApiProperties.DecimalProperty value)
        {
            try
            {
                // Same steps as SetTemperature, applied to MinimumOrderQuantity_RP.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                if (!(bool)apiBaseOccurrence.IsRapid.Value)
                    throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");

                var occurrence1 =
                  apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common) as Hws.BaseGraphOccWsp;
                if (occurrence1 == null)
                    throw new Exceptions.NotSupportedException("Unsupported type of occurrence.");

                // Old value first, so the change passed to InvokePropertyStorageCommand holds
                // distinct before and after values.
                var oldMinimumOrderQuantity = occurrence1.MinimumOrderQuantity_RP;
                var newMinimumOrderQuantity = value.GetValueHolder();

                // Found by name on the runtime type, so only a type exposing a public
                // MinimumOrderQuantity_RP can be written.
                var property = occurrence1.GetType().GetProperty("MinimumOrderQuantity_RP");
                property.SetValue(occurrence1, newMinimumOrderQuantity);
                apiBaseOccurrence.InvokePropertyStorageCommand(occurrence1, property.Name, oldMinimumOrderQuantity, newMinimumOrderQuantity, null);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.NotSupportedException), typeof(InvalidCastException));
            }
        }

        /// <summary>
        /// Gets the weight per item.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns>Value of property.</returns>
        internal static API.ApiProperties.MassProperty GetWeightPerItem(
          this Occurrences.Interfaces.I3DOccurrence occurrence)
        {
            try
            {
                // Wraps WeightPerItem in a MassProperty.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                var occurrence1 = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);

                var value = new API.ApiProperties.MassProperty(occurrence1.WeightPerItem);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the weight per item.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="NotSupportedException">
        /// Cannot set this property on non-rapid part.
        /// or
        /// Unsupported type of <paramref name="occurrence" />.
        /// </exception>
        internal static void SetWeightPerItem(
          this Occurrences.Interfaces.I3DOccurrence occurrence,
          API.ApiProperties.MassProperty value)
        {
            try
            {
                // Same steps as SetTemperature, applied to WeightPerItem_RP.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                if (!(bool)apiBaseOccurrence.IsRapid.Value)
                    throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");

                var occurrence1 =
                  apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common) as Hws.BaseGraphOccWsp;
                if (occurrence1 == null)
                    throw new Exceptions.NotSupportedException("Unsupported type of occurrence.");

                // Old value is read from the _RP field that is about to be replaced.
                var oldWeightPerItem = occurrence1.WeightPerItem_RP;
                var newWeightPerItem = value.GetValueHolder();

                var property = occurrence1.GetType().GetProperty("WeightPerItem_RP");
                // The reflective write and the recorded command use the same PropertyInfo, so both
                // refer to WeightPerItem_RP.
                property.SetValue(occurrence1, newWeightPerItem);
                apiBaseOccurrence.InvokePropertyStorageCommand(occurrence1, property.Name, oldWeightPerItem, newWeightPerItem, null);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.NotSupportedException));
            }
        }

        /// <summary>
        /// Gets the weight per unit.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns>Value of property.</returns>
        internal static API.ApiProperties.LengthDensityProperty GetWeightPerUnit(
          this Occurrences.Interfaces.I3DOccurrence occurrence)
        {
            try
            {
                // Wraps WeightPerUnit in a LengthDensityProperty, a weight per length.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                var occurrence1 = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);

                var value = new API.ApiProperties.LengthDensityProperty(occurrence1.WeightPerUnit);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the weight per unit.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="NotSupportedException">
        /// Cannot set this property on non-rapid part.
        /// or
        /// Unsupported type of <paramref name="occurrence" />.
        /// </exception>
        internal static void SetWeightPerUnit(
          this Occurrences.Interfaces.I3DOccurrence occurrence,
          API.ApiProperties.LengthDensityProperty value)
        {
            try
            {
                // Same steps as SetTemperature, applied to WeightPerUnit_RP.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                if (!(bool)apiBaseOccurrence.IsRapid.Value)
                    throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");

                var occurrence1 =
                  apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common) as Hws.BaseGraphOccWsp;
                if (occurrence1 == null)
                    throw new Exceptions.NotSupportedException("Unsupported type of occurrence.");

                // Captured before the write so the recorded command can carry the prior weight per
                // unit.
                var oldWeightPerUnit = occurrence1.WeightPerUnit_RP;
                var newWeightPerUnit = value.GetValueHolder();

                var property = occurrence1.GetType().GetProperty("WeightPerUnit_RP");
                property.SetValue(occurrence1, newWeightPerUnit);
                apiBaseOccurrence.InvokePropertyStorageCommand(occurrence1, property.Name, oldWeightPerUnit, newWeightPerUnit, null);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.NotSupportedException));
            }
        }

        /// <summary>
        /// Gets the cost per item.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns>Value of property.</returns>
        internal static API.ApiProperties.CurrencyProperty GetCostPerItem(
          this Occurrences.Interfaces.I3DOccurrence occurrence)
        {
            try
            {
                // Wraps CostPerItem in a CurrencyProperty.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                var occurrence1 = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);

                var value = new API.ApiProperties.CurrencyProperty(occurrence1.CostPerItem);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the cost per item.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="NotSupportedException">
        /// Cannot set this property on non-rapid part.
        /// or
        /// Unsupported type of <paramref name="occurrence" />.
        /// </exception>
        internal static void SetCostPerItem(
          this Occurrences.Interfaces.I3DOccurrence occurrence,
          API.ApiProperties.CurrencyProperty value)
        {
            try
            {
                // Same steps as SetTemperature for CostPerItem_RP, but the opened occurrence and
                // its BaseGraphOccWsp view are kept in two variables.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                if (!(bool)apiBaseOccurrence.IsRapid.Value)
                    throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");

                // The uncast occurrence is kept so it can later be given to HpdAccessEnd and
                // SetValue.
                var occurrence1 = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);

                // occurrence3 refers to the same object as occurrence1 when the cast succeeds, so
                // either variable reaches the same instance below.
                var occurrence3 = occurrence1 as Hws.BaseGraphOccWsp;
                if (occurrence3 == null)
                    throw new Exceptions.NotSupportedException("Unsupported type of occurrence.");

                var oldCostPerItem = occurrence3.CostPerItem_RP;
                var newCostPerItem = value.GetValueHolder();

                var property = occurrence3.GetType().GetProperty("CostPerItem_RP");
                // The property comes from occurrence3's type and is set on occurrence1; both refer
                // to the same object, so the write lands on the occurrence that was cast.
                property.SetValue(occurrence1, newCostPerItem);
                apiBaseOccurrence.InvokePropertyStorageCommand(occurrence3, property.Name, oldCostPerItem, newCostPerItem, null);
                apiBaseOccurrence.HpdAccessEnd(occurrence1);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.NotSupportedException));
            }
        }

        /// <summary>
        /// Gets the cost per unit.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns>Value of property.</returns>
        internal static API.ApiProperties.CurrencyProperty GetCostPerUnit(
          this Occurrences.Interfaces.I3DOccurrence occurrence)
        {
            try
            {
                // Wraps CostPerUnit in a CurrencyProperty.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                var occurrence1 = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);

                var value = new API.ApiProperties.CurrencyProperty(occurrence1.CostPerUnit);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the cost per unit.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="NotSupportedException">
        /// Cannot set this property on non-rapid part.
        /// or
        /// Unsupported type of <paramref name="occurrence" />.
        /// </exception>
        internal static void SetCostPerUnit(
          this Occurrences.Interfaces.I3DOccurrence occurrence,
          API.ApiProperties.CurrencyProperty value)
        {
            try
            {
                // Same steps as SetTemperature, applied to CostPerUnit_RP.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                if (!(bool)apiBaseOccurrence.IsRapid.Value)
                    throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");

                var occurrence1 =
                  apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common) as Hws.BaseGraphOccWsp;
                if (occurrence1 == null)
                    throw new Exceptions.NotSupportedException("Unsupported type of occurrence.");

                // Old cost per unit is read before the write for the recorded change.
                var oldCostPerUnit = occurrence1.CostPerUnit_RP;
                var newCostPerUnit = value.GetValueHolder();

                var property = occurrence1.GetType().GetProperty("CostPerUnit_RP");
                property.SetValue(occurrence1, newCostPerUnit);
                apiBaseOccurrence.InvokePropertyStorageCommand(occurrence1, property.Name, oldCostPerUnit, newCostPerUnit, null);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.NotSupportedException));
            }
        }

        /// <summary>
        /// Gets the anchored.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns>Value of property.</returns>
        /// <exception cref="API.Exceptions.PropertyDoesNotExistException"></exception>
        internal static API.ApiProperties.BooleanProperty GetAnchored(
          this Occurrences.Interfaces.I3DOccurrence occurrence)
        {
            try
            {
                // Reads Anchored only when ShowProperty reports that the occurrence exposes it.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                var occurrence1 = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);
                // ShowProperty decides per occurrence whether Anchored applies; when it does not,
                // access is released before the exception is thrown.
                if (!occurrence1.ShowProperty("Anchored"))
                {
                    apiBaseOccurrence.HpdAccessEnd(occurrence1);
                    throw new Exceptions.PropertyDoesNotExistException("Property does not exist for this occurrence.");
                }
                var value = new API.ApiProperties.BooleanProperty(occurrence1.Anchored);
                apiBaseOccurrence.HpdAccessEnd(occurrence1);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the anchored.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        internal static void SetAnchored(
          this Occurrences.Interfaces.I3DOccurrence occurrence,
          API.ApiProperties.BooleanProperty value)
        {
            try
            {
                // Opens the occurrence, requires ShowProperty("Anchored"), then assigns the flag
                // directly and records the old and new values; no rapid check is made.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                var occurrence1 = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);

                if (!occurrence1.ShowProperty("Anchored"))
                {
                    apiBaseOccurrence.HpdAccessEnd(occurrence1);
                    // Same exception type as the getter but with a different message.
                    throw new Exceptions.PropertyDoesNotExistException("This occurrence cannot be anchored.");
                }

                var oldAnchored = occurrence1.Anchored;
                // BooleanProperty.Value is cast to bool, so a null or non-bool value throws
                // InvalidCastException or NullReferenceException, caught below.
                var newAnchored = (bool)value.Value;

                // Set directly rather than through reflection, since Anchored is available on the
                // project-core occurrence type.
                occurrence1.Anchored = newAnchored;
                apiBaseOccurrence.InvokePropertyStorageCommand(occurrence1, "Anchored", oldAnchored, newAnchored, null);

                apiBaseOccurrence.HpdAccessEnd(occurrence1);
            }
            catch (Exception exception)
            {
                // Passes the NotSupportedException type to the resolver, though this method throws
                // PropertyDoesNotExistException itself.
                throw ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.NotSupportedException));
            }
        }

        /// <summary>
        /// Gets the material.
        /// </summary>
        /// <param name="apiBundle">The API bundle.</param>
        /// <returns>Value of property.</returns>
        internal static API.DataStructures.Appearance.MaterialInfo GetMaterial(this Occurrences.Interfaces.IOccBundle apiBundle)
        {
            try
            {
                var apiBaseOccurrence = apiBundle as Occurrences.BaseOccurrence;

                var bundle = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common) as Hws.OccBundle;

                // A null material means no material is set on the bundle.
                var material = bundle.GetMaterial();
                API.DataStructures.Appearance.MaterialInfo value = null;
                if (material == null)
                {
                    // The fallback comes from Designer.Settings.DefaultBundleColor, so the getter
                    // returns a MaterialInfo in both branches.
                    value = new API.DataStructures.Appearance.MaterialInfo(CoreApp.Material.GetMaterialByColor((bundle.Designer.Settings.DefaultBundleColor)));
                }
                else
                {
                    value = new API.DataStructures.Appearance.MaterialInfo(material);
                }

                apiBaseOccurrence.HpdAccessEnd(bundle);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the material.
        /// </summary>
        /// <param name="apiBundle">The API bundle.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="PropertyIsNotEnabledException">This property can be change only for bundle without surface protection.</exception>
        /// <exception cref="Exceptions.ArgumentException"></exception>
        internal static void SetMaterial(this Occurrences.Interfaces.IOccBundle apiBundle, API.DataStructures.Appearance.MaterialInfo value)
        {
            try
            {
                // Refuses bundles with surface protection, resolves the requested material by Id,
                // and stores it as the Override of a new AppearanceEditData in Material_UI.
                var apiBaseOccurrence = apiBundle as Occurrences.BaseOccurrence;

                var bundle = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common) as Hws.OccBundle;

                // Material changes are refused while SurfaceProtection is set; access is released
                // before throwing.
                if (bundle.SurfaceProtection != null)
                {
                    apiBaseOccurrence.HpdAccessEnd(bundle);
                    throw new API.Exceptions.PropertyIsNotEnabledException("This property can be change only for bundle without surface protection.");
                }

                // The whole AppearanceEditData is kept as the old value, not just its material.
                CoreApp.AppearanceEditData oldMaterial = bundle.Material_UI;
                CoreApp.Material newMaterial;
                // A null value picks the material for the default bundle colour, the same material
                // GetMaterial shows when none is set.
                if (value == null)
                {
                    newMaterial = CoreApp.Material.GetMaterialByColor(bundle.Designer.Settings.DefaultBundleColor);
                }
                else
                {
                    // The library provider is looked up first; with no provider, the ?. operator
                    // leaves newMaterial null and the predefined list is tried next.
                    newMaterial = Core.Library.LibrarySystem.Provider?.GetAllMaterials().FirstOrDefault(m => m.Id == value.Id);
                    if (newMaterial == null)
                    {
                        // Example: an Id that is not among the library materials but is among the
                        // predefined ones resolves to the predefined material.
                        newMaterial = CoreApp.Material.GetPredefinedMaterials().FirstOrDefault(m => m.Id == value.Id);
                    }
                }
                // Reached when neither source has the Id; the occurrence is released before the
                // ArgumentException naming the material.
                if (newMaterial == null)
                {
                    apiBaseOccurrence.HpdAccessEnd(bundle);
                    throw new API.Exceptions.ArgumentException($"Material {value.Name} not found.");
                }
                // Original is left null and only Override carries the chosen material.
                CoreApp.AppearanceEditData newMaterial_UI = new CoreApp.AppearanceEditData { Original = null, Override = newMaterial };
                // The new edit data is assigned before the command is recorded with both the old
                // and new AppearanceEditData.
                bundle.Material_UI = newMaterial_UI;
                apiBaseOccurrence.InvokePropertyStorageCommand(bundle, "Material_UI", oldMaterial, newMaterial_UI, null);

                apiBaseOccurrence.HpdAccessEnd(bundle);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Gets the interpolation.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns>Value of property.</returns>
        internal static Apio.ApiPathInterpolationAlgorithm GetInterpolation(
          this Occurrences.Interfaces.I3DOccurrence occurrence)
        {
            try
            {
                // Opens the occurrence as an OccControlPath and converts its Algorithm to the API
                // enum.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                var occurrence1 = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common) as Hws.OccControlPath;
                // The enum cast keeps the underlying number: a core value whose number is n
                // becomes the API member with number n, so both enums must keep their numbers
                // aligned.
                var value = (Apio.ApiPathInterpolationAlgorithm)occurrence1.Algorithm;
                apiBaseOccurrence.HpdAccessEnd(occurrence1);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the interpolation.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        internal static void SetInterpolation(
          this Occurrences.Interfaces.I3DOccurrence occurrence,
          Apio.ApiPathInterpolationAlgorithm value)
        {
            try
            {
                // Converts the API enum to the core PathInterpolationAlg by number and writes
                // Algorithm through reflection; no rapid check is made.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;

                var controlPath = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common) as Hws.OccControlPath;

                // Old algorithm is read before the reflective write so the recorded change
                // differs.
                var oldAlgorithm = controlPath.Algorithm;
                // A number with no named member in the core enum still converts, because enum
                // casts do not validate values.
                var newAlgorithm = (Core.PathInterpolationAlg)value;

                var property = controlPath.GetType().GetProperty("Algorithm");
                property.SetValue(controlPath, newAlgorithm);
                apiBaseOccurrence.InvokePropertyStorageCommand(controlPath, property.Name, oldAlgorithm, newAlgorithm, null);

                apiBaseOccurrence.HpdAccessEnd(controlPath);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.NotSupportedException));
            }
        }

        /// <summary>
        /// Gets the cable unit validity.
        /// </summary>
        /// <param name="cableUnit">The cable unit.</param>
        /// <returns>Value of property.</returns>
        internal static bool GetCableUnitValidity(this Occurrences.Interfaces.IOccCableUnit cableUnit)
        {
            try
            {
                // Opens the cable unit as an OccCableUnit and returns IsValid directly as a plain
                // bool, not a property wrapper.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)cableUnit;
                var occCableUnit = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common) as Hws.OccCableUnit;

                bool value = occCableUnit.IsValid();

                apiBaseOccurrence.HpdAccessEnd(occCableUnit);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Gets the QUADATO exportable.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns>Value of property.</returns>
        internal static API.ApiProperties.BooleanProperty GetQuadatoExportable(this Occurrences.Interfaces.IQuadatoExportable occurrence)
        {
            try
            {
                // Reads P8Exportable with no ShowProperty check, unlike GetExportable3D.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                var occurrenceBase = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);
                var value = new API.ApiProperties.BooleanProperty(occurrenceBase.P8Exportable);
                apiBaseOccurrence.HpdAccessEnd(occurrenceBase);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the QUADATO exportable.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        internal static void SetQuadatoExportable(this Occurrences.Interfaces.IQuadatoExportable occurrence, API.ApiProperties.BooleanProperty value)
        {
            try
            {
                // Assigns P8Exportable directly and records the old and new flags; no ShowProperty
                // check or rapid check is made.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;

                var baseOccurrence = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);

                // value.Value must hold a bool; the cast throws otherwise, before anything on the
                // occurrence changes.
                var newP8Exportable = (bool)value.Value;
                // Read before the assignment below, so the recorded pair keeps the previous flag.
                bool oldP8Exportable = baseOccurrence.P8Exportable;
                baseOccurrence.P8Exportable = newP8Exportable;
                apiBaseOccurrence.InvokePropertyStorageCommand(baseOccurrence, "P8Exportable", oldP8Exportable, newP8Exportable, null);

                apiBaseOccurrence.HpdAccessEnd(baseOccurrence);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }   

        ///<summary>
        /// Gets the exportable3D property.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns>Value of property.</returns>
        internal static API.ApiProperties.BooleanProperty GetExportable3D(this Occurrences.Interfaces.IExportable3D occurrence)
        {
            try
            {
                // Reads Exportable3D only where ShowProperty reports it, otherwise releases access
                // and throws.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                var occurrenceBase = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);
                if (!occurrenceBase.ShowProperty("Exportable3D"))
                {
                    apiBaseOccurrence.HpdAccessEnd(occurrenceBase);
                    throw new Exceptions.PropertyDoesNotExistException("Property does not exist for this occurrence.");
                }
                API.ApiProperties.BooleanProperty value = new API.ApiProperties.BooleanProperty(occurrenceBase.Exportable3D);
                apiBaseOccurrence.HpdAccessEnd(occurrenceBase);
                return value;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// Sets the exportability.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        internal static void SetExportable3D(this Occurrences.Interfaces.IExportable3D occurrence, API.ApiProperties.BooleanProperty value)
        {
            try
            {
                // Requires ShowProperty("Exportable3D"), then assigns the flag directly and
                // records the change.
                var apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;

                var baseOccurrence = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);
                if (!baseOccurrence.ShowProperty("Exportable3D"))
                {
                    apiBaseOccurrence.HpdAccessEnd(baseOccurrence);
                    throw new Exceptions.PropertyDoesNotExistException("This occurrence is not exportable.");
                }
                // Cast happens after the gate, so an unsupported occurrence is reported before a
                // bad value is.
                var newP3DExportable = (bool)value.Value;
                // Old flag is captured before the assignment that follows.
                bool oldP3DExportable = baseOccurrence.Exportable3D;
                baseOccurrence.Exportable3D = newP3DExportable;
                apiBaseOccurrence.InvokePropertyStorageCommand(baseOccurrence, "Exportable3D", oldP3DExportable, newP3DExportable, null);

                apiBaseOccurrence.HpdAccessEnd(baseOccurrence);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.NotSupportedException));
            }
        }        

        /// <summary>
        /// Sets the name.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        internal static void SetName(this Occurrences.Interfaces.IOccurrence occurrence, API.ApiProperties.TextProperty value)
        {
            // Runs before the try, so an empty or null name reaches the caller as the validator
            // raises it, not through ExceptionResolver, and nothing is opened yet.
            Validations.ValidateNonNullOrEmptyArguments(() => new string[] { value.Value });

            try
            {
                // Sets Name directly on the project-core occurrence and records the old and new
                // names.
                Occurrences.BaseOccurrence apiBaseOccurrence = (Occurrences.BaseOccurrence)occurrence;
                Hpd.BaseOccurrence hpdOcc = apiBaseOccurrence.HpdAccessBegin(Apio.ApiDataReaderRequest.Common);
                string oldValue = hpdOcc.Name;
                string newValue = value.Value;
                // Assigned before the command is recorded, the same order as the other direct
                // setters.
                hpdOcc.Name = newValue;
                apiBaseOccurrence.InvokePropertyStorageCommand(hpdOcc, "Name", oldValue, newValue, null);
                apiBaseOccurrence.HpdAccessEnd(hpdOcc);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }
    }
}
