/*
 * Extension methods that read and write pin attributes of an API pin occurrence. Each one opens
 * the underlying project occurrence with HpdAccessBegin and closes it with HpdAccessEnd on the
 * same object. The getters for extra length, cavity size, coating and stripping length accept a
 * virtual pin or an ordinary pin, but their setters accept only a virtual pin flagged
 * RapidPrototype. Contact coil index works on any occurrence with a pin designation whose pin type
 * supports that property. Every setter saves the old value, assigns the new one through reflection
 * and passes both to InvokePropertyStorageCommand, and every exception goes through
 * ExceptionResolver.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Reflection;
using NotSupportedException = QUADATO.Harness.API.Exceptions.NotSupportedException;

namespace QUADATO.Harness.API.Common
{
    internal static class OccPinExtension
    {
        /// <summary>
        /// Returns AddOnLength wrapped in a LengthProperty. The virtual pin case is tested before
        /// the ordinary pin case, and any other content type raises NotSupportedException.
        /// </summary>
        internal static LengthProperty GetFixedExtraLength(this IPinBase occurrence)
        {
            LengthProperty lengthProperty;
            try
            {
                // The cast assumes every IPinBase passed here is an API BaseOccurrence; any other
                // implementation throws InvalidCastException, which the catch below hands to the
                // resolver.
                BaseOccurrence baseOccurrence = (BaseOccurrence)occurrence;
                ProjectCore.Occurrences.BaseOccurrence content = baseOccurrence.HpdAccessBegin();
                if (content is OccVirtualPin occVirtualPin)
                {
                    lengthProperty = new LengthProperty(occVirtualPin.AddOnLength);
                    // HpdAccessEnd receives the same object HpdAccessBegin returned, and only
                    // after the value has been wrapped in the result.
                    baseOccurrence.HpdAccessEnd(occVirtualPin);
                }
                else if (!(content is OccPin occPin))
                {
                    throw new NotSupportedException("This property is supported on virtual pin.");
                }
                else
                {
                    lengthProperty = new LengthProperty(occPin.AddOnLength);
                    baseOccurrence.HpdAccessEnd(occPin);
                }
            }
            catch (Exception ex)
            {
                // Both the NotSupportedException thrown above and any other failure reach
                // ExceptionResolver together with the API NotSupportedException type; the
                // exception it returns is what the caller sees.
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
            return lengthProperty;
        }

        /// <summary>
        /// Writes AddOnLength only on a virtual pin whose RapidPrototype flag is set. An ordinary
        /// pin fails the first check and a non-rapid virtual pin fails the second, both with
        /// NotSupportedException.
        /// </summary>
        internal static void SetFixedExtraLength(this IPinBase occurrence, LengthProperty value)
        {
            try
            {
                BaseOccurrence baseOccurrence = (BaseOccurrence)occurrence;
                if (!(baseOccurrence.HpdAccessBegin() is OccVirtualPin occVirtualPin))
                {
                    throw new NotSupportedException("This property is supported on a virtual pin.");
                }
                if (!occVirtualPin.RapidPrototype)
                {
                    throw new NotSupportedException("Cannot set this property on non-rapid part.");
                }
                // The previous holder is captured before the assignment so that the storage
                // command receives both the old and the new value.
                ValueHolder addOnLength = occVirtualPin.AddOnLength;
                ValueHolder valueHolder = value.GetValueHolder();
                // The property is looked up by name on the runtime type of the virtual pin, and
                // property.Name then supplies that same name to the storage command.
                PropertyInfo property = occVirtualPin.GetType().GetProperty("AddOnLength");
                property.SetValue(occVirtualPin, valueHolder);
                // By the time the storage command is given the occurrence, the property name and
                // the old and new holders, the property already holds the new value.
                baseOccurrence.InvokePropertyStorageCommand(occVirtualPin, property.Name, addOnLength, valueHolder);
                baseOccurrence.HpdAccessEnd(occVirtualPin);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
        }

        /// <summary>
        /// Follows the same pattern as GetFixedExtraLength but reads CavitySize: virtual pin first,
        /// then ordinary pin, otherwise NotSupportedException.
        /// </summary>
        internal static LengthProperty GetCavitySize(this IPinBase occurrence)
        {
            LengthProperty lengthProperty;
            try
            {
                BaseOccurrence baseOccurrence = (BaseOccurrence)occurrence;
                ProjectCore.Occurrences.BaseOccurrence content = baseOccurrence.HpdAccessBegin();
                if (content is OccVirtualPin occVirtualPin)
                {
                    lengthProperty = new LengthProperty(occVirtualPin.CavitySize);
                    baseOccurrence.HpdAccessEnd(occVirtualPin);
                }
                else if (!(content is OccPin occPin))
                {
                    throw new NotSupportedException("This property is supported on virtual pin.");
                }
                else
                {
                    lengthProperty = new LengthProperty(occPin.CavitySize);
                    baseOccurrence.HpdAccessEnd(occPin);
                }
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
            return lengthProperty;
        }

        /// <summary>
        /// Applies the same virtual-pin and RapidPrototype checks as SetFixedExtraLength, then
        /// writes CavitySize by reflection and reports old and new holders to the storage command.
        /// </summary>
        internal static void SetCavitySize(this IPinBase occurrence, LengthProperty value)
        {
            try
            {
                BaseOccurrence baseOccurrence = (BaseOccurrence)occurrence;
                if (!(baseOccurrence.HpdAccessBegin() is OccVirtualPin occVirtualPin))
                {
                    throw new NotSupportedException("Setting of this property is supported only on virtual pin.");
                }
                if (!occVirtualPin.RapidPrototype)
                {
                    throw new NotSupportedException("Cannot set this property on non-rapid part.");
                }
                ValueHolder cavitySize = occVirtualPin.CavitySize;
                ValueHolder valueHolder = value.GetValueHolder();
                PropertyInfo property = occVirtualPin.GetType().GetProperty("CavitySize");
                property.SetValue(occVirtualPin, valueHolder);
                baseOccurrence.InvokePropertyStorageCommand(occVirtualPin, property.Name, cavitySize, valueHolder);
                baseOccurrence.HpdAccessEnd(occVirtualPin);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
        }

        /// <summary>
        /// Returns PreferedPlating as a TextProperty, taken from a virtual pin first and otherwise
        /// from an ordinary pin.
        /// </summary>
        internal static TextProperty GetPreferredCoating(this IPinBase occurrence)
        {
            TextProperty textProperty;
            try
            {
                BaseOccurrence baseOccurrence = (BaseOccurrence)occurrence;
                ProjectCore.Occurrences.BaseOccurrence content = baseOccurrence.HpdAccessBegin();
                if (content is OccVirtualPin occVirtualPin)
                {
                    textProperty = new TextProperty(occVirtualPin.PreferedPlating);
                    baseOccurrence.HpdAccessEnd(occVirtualPin);
                }
                else if (!(content is OccPin occPin))
                {
                    throw new NotSupportedException("This property is supported on virtual pin.");
                }
                else
                {
                    textProperty = new TextProperty(occPin.PreferedPlating);
                    baseOccurrence.HpdAccessEnd(occPin);
                }
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
            return textProperty;
        }

        /// <summary>
        /// Writes PreferedPlating only on a rapid-prototype virtual pin, using plain strings
        /// instead of value holders.
        /// </summary>
        internal static void SetPreferredCoating(this IPinBase occurrence, TextProperty value)
        {
            try
            {
                BaseOccurrence baseOccurrence = (BaseOccurrence)occurrence;
                if (!(baseOccurrence.HpdAccessBegin() is OccVirtualPin occVirtualPin))
                {
                    throw new NotSupportedException("This property is supported only on virtual pin.");
                }
                if (!occVirtualPin.RapidPrototype)
                {
                    throw new NotSupportedException("Cannot set this property on non-rapid part.");
                }
                string preferedPlating = occVirtualPin.PreferedPlating;
                // The value must be non-null and its Value must be a string or null; any other
                // type throws InvalidCastException, which reaches the resolver below.
                string newPlating = (string)value.Value;
                PropertyInfo property = occVirtualPin.GetType().GetProperty("PreferedPlating");
                property.SetValue(occVirtualPin, newPlating);
                baseOccurrence.InvokePropertyStorageCommand(occVirtualPin, property.Name, preferedPlating, newPlating);
                baseOccurrence.HpdAccessEnd(occVirtualPin);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
        }

        /// <summary>
        /// Reads StripLength into a LengthProperty with the same virtual-pin-then-pin order as the
        /// other getters.
        /// </summary>
        internal static LengthProperty GetStrippingLength(this IPinBase occurrence)
        {
            LengthProperty lengthProperty;
            try
            {
                BaseOccurrence baseOccurrence = (BaseOccurrence)occurrence;
                ProjectCore.Occurrences.BaseOccurrence content = baseOccurrence.HpdAccessBegin();
                if (content is OccVirtualPin occVirtualPin)
                {
                    lengthProperty = new LengthProperty(occVirtualPin.StripLength);
                    baseOccurrence.HpdAccessEnd(occVirtualPin);
                }
                else if (!(content is OccPin occPin))
                {
                    throw new NotSupportedException("This property is supported on virtual pin.");
                }
                else
                {
                    lengthProperty = new LengthProperty(occPin.StripLength);
                    baseOccurrence.HpdAccessEnd(occPin);
                }
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
            return lengthProperty;
        }

        /// <summary>
        /// Writes StripLength under the same virtual-pin and RapidPrototype conditions as the other
        /// setters, so an ordinary pin is rejected here too.
        /// </summary>
        internal static void SetStrippingLength(this IPinBase occurrence, LengthProperty value)
        {
            try
            {
                BaseOccurrence baseOccurrence = (BaseOccurrence)occurrence;
                if (!(baseOccurrence.HpdAccessBegin() is OccVirtualPin occVirtualPin))
                {
                    throw new NotSupportedException("This property is supported only on pin.");
                }
                if (!occVirtualPin.RapidPrototype)
                {
                    throw new NotSupportedException("Cannot set this property on non-rapid part.");
                }
                ValueHolder stripLength = occVirtualPin.StripLength;
                ValueHolder valueHolder = value.GetValueHolder();
                PropertyInfo property = occVirtualPin.GetType().GetProperty("StripLength");
                property.SetValue(occVirtualPin, valueHolder);
                baseOccurrence.InvokePropertyStorageCommand(occVirtualPin, property.Name, stripLength, valueHolder);
                baseOccurrence.HpdAccessEnd(occVirtualPin);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
        }

        /// <summary>
        /// Reads ContactCoilIndex from any underlying occurrence that implements
        /// IOccPinDesignation, not only from the pin classes used above. A missing PinInfo, or a
        /// pin type that does not support ContactCoilIndex, gives PropertyDoesNotExistException.
        /// </summary>
        internal static TextProperty GetContactCoilIndex(this IPinBase occurrence)
        {
            TextProperty result;
            try
            {
                BaseOccurrence baseOccurrence = (BaseOccurrence)occurrence;
                if (!(baseOccurrence.HpdAccessBegin() is IOccPinDesignation occPinDesignation))
                {
                    throw new NotSupportedException("This property is supported only on pin.");
                }
                // PinInfo is tested for null first, so the support query is never made on a
                // missing PinInfo.
                if (occPinDesignation.PinInfo == null || !occPinDesignation.PinInfo.IsPropertySupportedWithPinType(PinProperty.ContactCoilIndex))
                {
                    throw new PropertyDoesNotExistException("This property is supported only for pins of ContactCoilPin pin type.");
                }
                result = new TextProperty(occPinDesignation.ContactCoilIndex);
                // The designation is cast back to the project occurrence type because HpdAccessEnd
                // takes that type rather than the interface.
                baseOccurrence.HpdAccessEnd(occPinDesignation as ProjectCore.Occurrences.BaseOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
            return result;
        }

        /// <summary>
        /// Applies the same designation and pin-type checks as the getter before writing, so a pin
        /// whose type lacks a contact coil index cannot be given one.
        /// </summary>
        internal static void SetContactCoilIndex(this IPinBase occurrence, TextProperty value)
        {
            try
            {
                BaseOccurrence baseOccurrence = (BaseOccurrence)occurrence;
                if (!(baseOccurrence.HpdAccessBegin() is IOccPinDesignation occPinDesignation))
                {
                    throw new NotSupportedException("This property is supported only on pin.");
                }
                if (occPinDesignation.PinInfo == null || !occPinDesignation.PinInfo.IsPropertySupportedWithPinType(PinProperty.ContactCoilIndex))
                {
                    throw new PropertyDoesNotExistException("This property is supported only for pins of ContactCoilPin pin type.");
                }
                string contactCoilIndex = occPinDesignation.ContactCoilIndex;
                // The value's Value must be a string or null, otherwise the cast throws and the
                // resolver handles it.
                string newIndex = (string)value.Value;
                // Reflection looks up ContactCoilIndex on the concrete runtime type of the
                // designation, not on the interface.
                PropertyInfo property = occPinDesignation.GetType().GetProperty("ContactCoilIndex");
                property.SetValue(occPinDesignation, newIndex);
                baseOccurrence.InvokePropertyStorageCommand(occPinDesignation as ProjectCore.Occurrences.BaseOccurrence, property.Name, contactCoilIndex, newIndex);
                baseOccurrence.HpdAccessEnd(occPinDesignation as ProjectCore.Occurrences.BaseOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
        }
    }
}
