/*
 * Exposes connector properties of harness occurrences by reading and writing the core occurrence
 * behind an API BaseOccurrence. Each member opens the core object with HpdAccessBegin, casts it to
 * the expected core type, reads or changes it, then closes it with HpdAccessEnd, and rethrows any
 * failure through ExceptionResolver. Core objects become API objects through an occurrence
 * factory. Writes set the core property by reflection and then record the change with a
 * property-change or property-storage command. The seal and terminal setters also record the
 * paired flag, which the first write may have changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.LibEntities.Enums;
using CoreProps = QUADATO.Harness.ProjectCore.Occurrences;
using ExceptionInfo = QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.Common
{
    using Designer = QUADATO.Harness.ProjectCore.Occurrences.Designer; // here, not at the top: 021's namespace QUADATO.Harness.Designer would hide it
    internal static class OccConnectorExtension
    {
        /// <summary>
        /// Accepts three core kinds (designer connector, nailboard connector, cable-drawing
        /// connectable object) and reads ConnectableObjectType by name on the runtime type, so each
        /// kind only needs a property with that name. The value is unboxed as int and cast to
        /// ApiConnectableObjectType, so the result keeps the core numeric value. The resolver also
        /// receives typeof NotSupportedException alongside the caught exception.
        /// </summary>
        internal static ApiConnectableObjectType GetConnectableObjectType(this IConnectableObjectBase occurrence)
        {
            try
            {
                var apiOccurrence = (BaseOccurrence)occurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                // The non-short-circuit & evaluates all three type tests; the branch throws only
                // when the object is none of the three kinds.
                if (!(hpdOccurrence is Designer.OccConnector) & !(hpdOccurrence is CoreProps.Nailboard.OccNConnector) & !(hpdOccurrence is CoreProps.CableDrawing.OccCConnectableObject))
                {
                    throw new ExceptionInfo.NotSupportedException("This property is supported only on connector related objects.");
                }
                var type = (int)hpdOccurrence.GetType().GetProperty("ConnectableObjectType").GetValue(hpdOccurrence);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
                return (ApiConnectableObjectType)type;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(ExceptionInfo.NotSupportedException));
            }
        }

        /// <summary>
        /// Accessory variant: the core object is taken as a designer OccConnectorEC, and its
        /// ConnectableObjectType is converted to the API enum by numeric value.
        /// </summary>
        internal static ApiConnectableObjectType GetConnectableObjectType(this IOccConnectorAccessory occurrence)
        {
            try
            {
                var apiOccurrence = (BaseOccurrence)occurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as Designer.OccConnectorEC;
                var type = hpdOccurrence.ConnectableObjectType;
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
                return (ApiConnectableObjectType)type;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Changes the type only on a designer OccConnector that is a rapid prototype. Each
        /// rejection calls HpdAccessEnd before it throws, so the core object is closed and left
        /// unchanged.
        /// </summary>
        internal static void SetConnectableObjectType(this IConnectableObjectBase occurrence, ApiConnectableObjectType connectableObjectType)
        {
            try
            {
                var apiOccurrence = (BaseOccurrence)occurrence;
                var hpdObject = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                var hpdOccurrence = hpdObject as Designer.OccConnector;
                if (hpdOccurrence is null)
                {
                    apiOccurrence.HpdAccessEnd(hpdObject);
                    throw new ExceptionInfo.NotSupportedException("This property is supported only on connector related objects.");
                }
                if (!hpdOccurrence.RapidPrototype)
                {
                    apiOccurrence.HpdAccessEnd(hpdOccurrence);
                    throw new ExceptionInfo.NotSupportedException("Cannot set this property on non-rapid part.");
                }

                // Only these six API values are accepted; any other value raises ArgumentException
                // before anything is written.
                var apiCompatibleType = new[]
                {
                    ApiConnectableObjectType.ConnectableObject,
                    ApiConnectableObjectType.Connector,
                    ApiConnectableObjectType.Terminal,
                    ApiConnectableObjectType.SensorSwitchPushbutton,
                    ApiConnectableObjectType.RelayContactor,
                    ApiConnectableObjectType.SignalDevice
                };

                // Captured before SetValue so that the storage command receives the old type.
                var currentType = hpdOccurrence.ConnectableObjectType;

                var newApiType = (int)connectableObjectType;
                if (!apiCompatibleType.Contains(connectableObjectType))
                {
                    apiOccurrence.HpdAccessEnd(hpdOccurrence);
                    throw new ExceptionInfo.ArgumentException($"Invalid connectable object type {connectableObjectType}.");
                }
                // API and core enums are matched by numeric value: for example, the int behind
                // ApiConnectableObjectType.Terminal becomes the core ConnectableObjectType with
                // the same int.
                var type = (ConnectableObjectType) newApiType;

                var propertyInfo = hpdOccurrence.GetType().GetProperty(nameof(hpdOccurrence.ConnectableObjectType));
                // The property is set by reflection and then recorded by
                // InvokePropertyStorageCommand with its old and new type; the last argument is
                // passed as null.
                propertyInfo.SetValue(hpdOccurrence, type);
                apiOccurrence.InvokePropertyStorageCommand(hpdOccurrence, propertyInfo.Name, currentType, type, null);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Returns the API wrapper of the connector's parent cable unit. A member that is not a
        /// BaseOccurrence, or a core object that is not a designer OccConnector, gives
        /// NotSupportedException, and so does a flat (ribbon) connector. The factory comes from the
        /// occurrence itself, and the result is null when the wrapped object is not an
        /// IOccCableUnit.
        /// </summary>
        internal static IOccCableUnit GetCableUnit(this IOccConnector occurrence)
        {
            try
            {
                var apiOccurrence = occurrence as BaseOccurrence;
                var hpdOccurrence = (occurrence as BaseOccurrence)?.HpdAccessBegin(ApiDataReaderRequest.Common) as Designer.OccConnector;
                if (hpdOccurrence is null)
                {
                    throw new ExceptionInfo.NotSupportedException("This property is supported only on connector related objects.");
                }
                if (hpdOccurrence.IsFlatConnector)
                {
                    throw new ExceptionInfo.NotSupportedException("This property is not-supported on a ribbon (flat) connector.");
                }
                var cableUnit = hpdOccurrence.GetParentCableUnit();
                var occ = BaseOccsFactory.GetOccFactory(occurrence).GetApiOccurrence(cableUnit) as IOccCableUnit;
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
                return occ;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(ExceptionInfo.NotSupportedException));
            }
        }

        /// <summary>
        /// Returns the API object for the connector's SuperPin, made by the occurrence's own
        /// factory; the as-cast yields null when that object is not an IPinBase.
        /// </summary>
        internal static IPinBase GetGroupedPin(this IConnectableObjectBase occ)
        {
            IPinBase result = null;
            try
            {
                var apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as Designer.OccConnector;
                result = apiOccurrence._occFactory.GetApiOccurrence(hpdOccurrence.SuperPin) as IPinBase;
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return result;
        }

        /// <summary>
        /// Each core pin becomes an API pin in the order of Pins; an item that the factory does not
        /// map to an IPinBase appears as null in the list.
        /// </summary>
        internal static IEnumerable<IPinBase> GetPins(this IConnectableObjectBase occ)
        {
            IEnumerable<IPinBase> result = null;
            try
            {
                var apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as Designer.OccConnector;
                // The pins are wrapped and materialised here, before HpdAccessEnd runs.
                result = hpdOccurrence.Pins.Select(p => apiOccurrence._occFactory.GetApiOccurrence(p as CoreProps.BaseOccurrence) as IPinBase).ToList();
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return result;
        }

        /// <summary>
        /// Wraps MultiplePinSealRequired of the designer OccConnector in a new BooleanProperty.
        /// </summary>
        internal static BooleanProperty GetMultipleSealRequired(this IConnectableObjectBase occ)
        {
            BooleanProperty result = null;
            try
            {
                var apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as Designer.OccConnector;
                result = new BooleanProperty(hpdOccurrence.MultiplePinSealRequired);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return result;
        }

        /// <summary>
        /// Sets MultiplePinSealRequired, then records SealRequired as well.
        /// </summary>
        internal static void SetMultipleSealRequired(this IConnectableObjectBase occ, BooleanProperty value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                var apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as Designer.OccConnector;
                var oldMultiPinSealRequired = hpdOccurrence.MultiplePinSealRequired;
                var multiPinSealRequired = (bool) value.Value;

                // SealRequired is read here and again after the first write. If setting
                // MultiplePinSealRequired also changes SealRequired, the second command records
                // its real old and new values; if it does not, the command is still issued, with
                // equal old and new values.
                var oldSealRequired = hpdOccurrence.SealRequired;

                InvokePropGridActions(nameof(hpdOccurrence.MultiplePinSealRequired), hpdOccurrence, oldMultiPinSealRequired, multiPinSealRequired);

                var sealRequired = hpdOccurrence.SealRequired;

                InvokePropGridActions(nameof(hpdOccurrence.SealRequired), hpdOccurrence, oldSealRequired, sealRequired);

                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Wraps SealRequired of the designer OccConnector in a new BooleanProperty;
        /// SetCavitySealRequired writes the same property.
        /// </summary>
        internal static BooleanProperty GetCavitySealRequired(this IConnectableObjectBase occ)
        {
            BooleanProperty result = null;
            try
            {
                var apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as Designer.OccConnector;
                result = new BooleanProperty(hpdOccurrence.SealRequired);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return result;
        }


        /// <summary>
        /// Mirror of SetMultipleSealRequired. SealRequired is written first, then
        /// MultiplePinSealRequired is recorded from its values before and after that write.
        /// </summary>
        internal static void SetCavitySealRequired(this IConnectableObjectBase occ, BooleanProperty value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                var apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as Designer.OccConnector;

                var oldSealRequired = hpdOccurrence.SealRequired;
                var sealRequired = (bool)value.Value;

                var oldMultiPinSealRequired = hpdOccurrence.MultiplePinSealRequired;

                InvokePropGridActions(nameof(hpdOccurrence.SealRequired), hpdOccurrence, oldSealRequired, sealRequired);

                var multiPinSealRequired = hpdOccurrence.MultiplePinSealRequired;

                // Example: setting true where SealRequired was false and MultiplePinSealRequired
                // stays true issues SealRequired false→true, then MultiplePinSealRequired
                // true→true.
                InvokePropGridActions(nameof(hpdOccurrence.MultiplePinSealRequired), hpdOccurrence, oldMultiPinSealRequired, multiPinSealRequired);

                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }


        /// <summary>
        /// Reads WireTerminalRequired, the flag paired with TerminalOnPinRequired in the setters
        /// below.
        /// </summary>
        internal static BooleanProperty GetWireTerminalRequired(this IConnectableObjectBase occ)
        {
            BooleanProperty result = null;
            try
            {
                var apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as Designer.OccConnector;
                result = new BooleanProperty(hpdOccurrence.WireTerminalRequired);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return result;
        }

        /// <summary>
        /// Writes WireTerminalRequired, then records TerminalOnPinRequired from its values before
        /// and after that write, with the same pairing as the seal setters.
        /// </summary>
        internal static void SetWireTerminalRequired(this IConnectableObjectBase occ, BooleanProperty value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                var apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as Designer.OccConnector;

                var oldWireTermReq = hpdOccurrence.WireTerminalRequired;
                var wireTermReq = (bool)value.Value;

                var oldTerminalOnPinReq = hpdOccurrence.TerminalOnPinRequired;

                InvokePropGridActions(nameof(hpdOccurrence.WireTerminalRequired), hpdOccurrence, oldWireTermReq, wireTermReq);

                var TerminalOnPinReq = hpdOccurrence.TerminalOnPinRequired;

                InvokePropGridActions(nameof(hpdOccurrence.TerminalOnPinRequired), hpdOccurrence, oldTerminalOnPinReq, TerminalOnPinReq);

                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Reads TerminalOnPinRequired, the flag written by SetWireTerminalOnPinRequired.
        /// </summary>
        internal static BooleanProperty GetWireTerminalOnPinRequired(this IConnectableObjectBase occ)
        {
            BooleanProperty result = null;
            try
            {
                var apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as Designer.OccConnector;
                result = new BooleanProperty(hpdOccurrence.TerminalOnPinRequired);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return result;
        }

        /// <summary>
        /// Mirror of SetWireTerminalRequired with the two flags swapped: TerminalOnPinRequired is
        /// written, and WireTerminalRequired is recorded afterwards.
        /// </summary>
        internal static void SetWireTerminalOnPinRequired(this IConnectableObjectBase occ, BooleanProperty value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                var apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as Designer.OccConnector;

                var oldTerminalOnPinReq = hpdOccurrence.TerminalOnPinRequired;
                var terminalOnPinReq = (bool)value.Value;

                var oldWireTermReq = hpdOccurrence.WireTerminalRequired;

                InvokePropGridActions(nameof(hpdOccurrence.TerminalOnPinRequired), hpdOccurrence, oldTerminalOnPinReq, terminalOnPinReq);

                var wireTermReq = hpdOccurrence.WireTerminalRequired;

                InvokePropGridActions(nameof(hpdOccurrence.WireTerminalRequired), hpdOccurrence, oldWireTermReq, wireTermReq);

                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets a bool property by name on the core object's runtime type, then issues a change
        /// command with the old and new value. For the paired flag, newValue is the value already
        /// present, so SetValue writes it back unchanged and only the command reports it.
        /// </summary>
        private static void InvokePropGridActions(string propName, Designer.OccConnector hpdObject, bool oldValue, bool newValue)
        {
            var propertyInfo = hpdObject.GetType().GetProperty(propName);
            propertyInfo.SetValue(hpdObject, newValue);
            BaseOccurrence.InvokePropertyChangeCommand(hpdObject, propertyInfo.Name, oldValue, newValue);
        }
    }
}
