// New file (not in the first commit): the pin ids of a pin designation, which 017 and 025 ask of their pin
// occurrences (IPinDesignation); built as PinInfo.GetPinIDs builds them from a library pin. Also its platform-like
// full pin name (017 P8 export, PinConverter.GetPinFullName): the plug designation and the pin designation joined
// by the given separator, as PinInfo.ComposePlatformLikePinName joins them (the connection point designations
// are exported apart).
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Core.Interfaces
{
    public static class PinDesignationExtension
    {
        public static string ComposePlatformLikeFullPinName(this IPinDesignation pin, string fullPinNameSeparator)
        {
            return PinInfo.ComposePlatformLikePinName(pin.PlugDT, pin.PinDesignation, null, fullPinNameSeparator);
        }

        /// <summary>
        /// One PinID per connection point designation, or a single PinID with an empty one when the pin has
        /// none or withCPD is false.
        /// </summary>
        public static IEnumerable<PinID> GetPinIDs(this IPinDesignation pin, bool withCPD = true)
        {
            if (withCPD && pin.ConnectionPointDesignations != null && pin.ConnectionPointDesignations.Count > 0)
            {
                return pin.ConnectionPointDesignations
                    .Select(cpd => new PinID(
                        terminalPinDesignation: pin.PinDesignation,
                        plugDt: pin.PlugDT,
                        contactCoilIndex: pin.ContactCoilIndex,
                        level: pin.Level,
                        connectionPointDesignations: cpd))
                    .ToList();
            }

            return new List<PinID>
            {
                new PinID(
                    terminalPinDesignation: pin.PinDesignation,
                    plugDt: pin.PlugDT,
                    contactCoilIndex: pin.ContactCoilIndex,
                    level: pin.Level,
                    connectionPointDesignations: "")
            };
        }
    }
}
