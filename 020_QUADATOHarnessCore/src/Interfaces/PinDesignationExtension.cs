// The pin ids of a pin designation, which 017 and 025 ask of their pin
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
        /// As <see cref="ComposePlatformLikeFullPinName"/>, with a connection point designation joined too, so the name
        /// tells the pin's connection points apart: the given one, else the pin's first (none: no third part).
        /// </summary>
        public static string ComposePlatformLikeFullPinNameUnique(this IPinDesignation pin, string fullPinNameSeparator, string connectionPointDesignation)
        {
            var cpd = connectionPointDesignation ?? pin.ConnectionPointDesignations?.FirstOrDefault();
            return PinInfo.ComposePlatformLikePinName(pin.PlugDT, pin.PinDesignation, cpd, fullPinNameSeparator);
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
