/*
 * Picks the converter that exports a project occurrence to the platform format. The lookup key is
 * the occurrence's OCC_TYPE, which indexes a static table of factory delegates. GetPxfConverter
 * derives the key, finds the delegate, builds the converter and then gives it the accessory list.
 * HasPxfConverter runs the same key lookup but builds nothing. Connectors are split further by
 * their connectable object type, and cable subparts by whether they conduct, so a key found in the
 * table can still yield null. The table is only read after initialization, and every successful
 * build creates a new converter instance.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    internal static class ConverterFactory
    {
        /// <summary>
        /// Only converters derived from ConverterWithAccessory store accessories; any other
        /// converter, including null, is returned unchanged, so the call can always be chained.
        /// </summary>
        internal static IPxfConverter WithAccessories(this IPxfConverter converter, IEnumerable<BaseOccurrence> accessories)
        {
            if (converter is ConverterWithAccessory crv)
            {
                // Clearing before AddRange replaces the previous list, so calling this twice on
                // one converter does not duplicate entries.
                crv.Accessories.Clear();
                crv.Accessories.AddRange(accessories.EmptyIfNull());
            }

            return converter;
        }

        private static IPxfConverter GetCOConverter(OccConnector conn)
        {
            if (conn == null)
            {
                return null;
            }

            switch (conn.ConnectableObjectType)
            {
                case ConnectableObjectType.Terminal:
                    return new ConnectableObjectConverter(conn);
                case ConnectableObjectType.Connector:
                    return new ConnectorConverter(conn);
                case ConnectableObjectType.TerminalStrip:
                    return new TerminalConverter(conn);
                case ConnectableObjectType.SensorSwitchPushbutton:
                    return new SensorSwitchPushbuttonConverter(conn);
                case ConnectableObjectType.RelayContactor:
                    return new RelayContactorConverter(conn);
                case ConnectableObjectType.SignalDevice:
                    return new SignalDeviceConverter(conn);
                // Connectable object types outside these six cases get no converter, and the
                // caller receives null without any failure report.
                default:
                    return null;
            }
        }

        private static IPxfConverter GetCableSubPartConverter(BaseOccurrence subPart)
        {
            // Only conductive shield subparts are exported; every other cable subpart maps to
            // null.
            if (subPart is OccCablesShieldGraphCond occ && occ.IsConductive())
            {
                return new ShieldConverter(occ);
            }

            return null;
        }

        /// <summary>
        /// Types missing here have no converter, and GetPxfConverter reports them as a failure.
        /// UNKNOWN (the key of encapsulations) is deliberately absent, so encapsulations never get a converter.
        /// </summary>
        private static readonly Dictionary<OCC_TYPE, Func<BaseOccurrence, IPxfConverter>> ConverterFactoryCore = new Dictionary<OCC_TYPE, Func<BaseOccurrence, IPxfConverter>>
        {
            {OCC_TYPE.wCONNECTOR, (occ) => GetCOConverter(occ as OccConnector)},
            {OCC_TYPE.wCABLESUBPART, GetCableSubPartConverter},
            {OCC_TYPE.wWIRE, (occ) => new WireConverter(occ)},
            {OCC_TYPE.wVIRTUAL_WIRE, (occ) => new VirtualWireConverter(occ)},
            {OCC_TYPE.wSPLICE, (occ) => new SpecialComponentConverter<OccSplice>(occ)},
            {OCC_TYPE.wLight, (occ) => new SpecialComponentConverter<OccLight>(occ)},
            {OCC_TYPE.wCapacitor, (occ) => new SpecialComponentConverter<OccCapacitor>(occ)},
            {OCC_TYPE.wFuse, (occ) => new SpecialComponentConverter<OccFuse>(occ)},
            {OCC_TYPE.wResistor, (occ) => new SpecialComponentConverter<OccResistor>(occ)},

            {OCC_TYPE.wASSEMBLY, (occ) => new AssemblyConverter(occ)},
            {OCC_TYPE.wDEVICE, (occ) => new AssemblyConverter(occ)},
            {OCC_TYPE.wTerminalStrip, (occ) => new TerminalStripConverter(occ)},
            {OCC_TYPE.wFLATCABLE, (occ) => new FlatCableConverter(occ)},
            {OCC_TYPE.wCABLE, (occ) => new CableConverter(occ)},
            {OCC_TYPE.wHARNESS, (occ) => new HarnessConverter(occ)},
        };
       
        public static IPxfConverter GetPxfConverter(this BaseOccurrence occurrence, IEnumerable<BaseOccurrence> accessories)
        {
            var key = GetPxfConverterKey(occurrence);
            var factoryMethod = ConverterFactoryCore.TryGet(key);
            // A null lookup result is treated as a type missing from the table; the failure is
            // reported and the caller gets null.
            if (factoryMethod == null)
            {
                RedPillMod.FailByPET("Failed to get Converter (Platform export) for '{0}'".FormatMe(key));
                return null;
            }
            // The delegate itself may return null, for example for a connector whose object type
            // is not in GetCOConverter's switch; WithAccessories then passes that null back
            // unchanged.
            var result = factoryMethod(occurrence);
            return result.WithAccessories(accessories);
        }

        /// <summary>
        /// This checks only the table, so it can return true for a connector or cable subpart for
        /// which GetPxfConverter still yields null.
        /// </summary>
        public static bool HasPxfConverter(this BaseOccurrence occurrence)
        {
            var key = GetPxfConverterKey(occurrence);
            var factory = ConverterFactoryCore.TryGet(key);
            return factory != null;
        }

        /// <summary>
        /// Encapsulated items and a null occurrence both map to UNKNOWN, so they fall into the
        /// "no converter" path rather than throwing.
        /// </summary>
        private static OCC_TYPE GetPxfConverterKey(BaseOccurrence occurrence)
        {
            // This is checked before Type is read, so encapsulated occurrences map to UNKNOWN
            // whatever their own Type holds.
            if (occurrence is BaseEncapsulatedOcc)
            {
                return OCC_TYPE.UNKNOWN; //virtual occurrence for encapsulations
            }

            return occurrence?.Type ?? OCC_TYPE.UNKNOWN;
        }


    }
}
