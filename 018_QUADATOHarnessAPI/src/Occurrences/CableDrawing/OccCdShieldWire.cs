/*
 * Wraps a cable shield wire for API callers, finding the core OccCCableShieldWire through the
 * inherited HpdAccessBegin and HpdAccessEnd on each access. It goes up to the first parent shield
 * and down to the child pins, mapping core objects to API objects through _occFactory. Every read
 * and write of user-defined properties is refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public class OccCdShieldWire : BaseCdOccurrence
    {
        internal OccCdShieldWire(string id)
            : base(id)
        {
        }

        public OccCdShield ConductiveShield
        {
            get
            {
                try
                {
                    var wire = HpdAccessBegin(ApiDataReaderRequest.Common) as OccCCableShieldWire;
                    // Only the first parent that is an OccCShield is used. Having no such parent
                    // is reported as an error, not returned as null.
                    var shield = wire.Parents.OfType<OccCShield>().FirstOrDefault();
                    if (shield == null)
                    {
                        throw new ObjectInvalidException("Parent conductive shield not found.");
                    }

                    // This is a direct cast, so a factory result of another type throws
                    // InvalidCastException, which the catch below passes to ExceptionResolver.
                    OccCdShield conductiveShield = (OccCdShield)_occFactory.GetApiOccurrence(shield);

                    HpdAccessEnd(wire);

                    return conductiveShield;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Both accessors throw on every call, so code that handles cable-drawing occurrences
            // in general must expect this exception for shield wires.
            get => throw ExceptionResolver.ResolveAllExceptions(
                new PropertyIsNotEnabledException("Property is not enabled for editing at this moment."));
            set => throw ExceptionResolver.ResolveAllExceptions(
                new PropertyIsNotEnabledException("Property is not enabled for editing at this moment."));
        }

        public IEnumerable<OccCdPin> GetConnectedPins()
        {
            try
            {
                var wire = HpdAccessBegin(ApiDataReaderRequest.Common) as OccCCableShieldWire;
                // If the accessed object is not an OccCCableShieldWire, the null-conditional makes
                // the result null rather than empty. Otherwise the pin mapping is deferred until
                // the caller enumerates.
                var connectedPins = wire?.Children.OfType<OccCPin>().Select(p => _occFactory.GetApiOccurrence(p) as OccCdPin);
                HpdAccessEnd(wire);

                return connectedPins;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Return cable drawing pin class from hpd class object
        /// </summary>
        /// <param name="p">hpd class of pin</param>
        /// <returns>cable drawing pin</returns>
        private OccCdPin duf(OccCPin p)
        {
            // The as cast turns a factory object of another type into null instead of throwing.
            return _occFactory.GetApiOccurrence(p) as OccCdPin;
        }
    }
}
