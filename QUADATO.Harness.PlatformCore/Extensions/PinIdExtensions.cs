// How an accessory on a pin names its pin in the exchange file (017 ConverterBase:
// the HarnessGuid of the article).
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.PlatformCore.Extensions
{
    public static class PinIdExtensions
    {
        public const char GuidSeparator = '#';

        /// <summary>
        /// The pin's unique name after the guid of the occurrence that carries it.
        /// </summary>
        public static string ToPinIdStringWithGuid(this PinID pinId, string guid) =>
            (guid ?? string.Empty) + GuidSeparator + pinId.ComposePinNameAsUniqueString();
    }
}
