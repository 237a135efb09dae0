// The separators of the platform's names as this program writes and reads them in
// the exchange (017 converters, 025 occurrences): the values the user set in the global settings
// (020 GlobalSettings.P8ProjectSeparators), their defaults when none are set.
using System.Linq;
using CoreSeparators = QUADATO.Harness.Core.Platform.P8Separators;

namespace QUADATO.Harness.PlatformCore
{
    public static class P8Separators
    {
        /// <summary>
        /// The marks that start a project structure level of a device tag (function, location).
        /// </summary>
        private static readonly char[] StructureMarks = { '=', '+' };

        private static CoreSeparators Current => Core.Settings.Settings.Global?.P8ProjectSeparators ?? new CoreSeparators();

        /// <summary>
        /// Between device tag and pin (e.g. "T1:1").
        /// </summary>
        public static string BetweenDeviceAndPin => Current.SeparatorBetweenDeviceAndPin;

        /// <summary>
        /// Between a full device tag (with more than the device) and the pin (e.g. "T1+T1:1").
        /// </summary>
        public static string InFullPinName => Current.SeparatorInFullPinName;

        /// <summary>
        /// Between the pins named in one connection point designation.
        /// </summary>
        public static string InConnectionDesignationProperty => Current.SeparatorInConnectionDesignationProperty;

        public static string BeforeDevice => Current.BeforeDevice;

        /// <summary>
        /// The device tag without its project structure: from the device mark after the last structure
        /// level on ("=A1+B2-X1" gives "-X1"). A name without structure stays as it is.
        /// </summary>
        public static string GetNameWithoutStructure(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            int lastStructure = name.LastIndexOfAny(StructureMarks);
            if (lastStructure < 0)
                return name;
            string beforeDevice = BeforeDevice;
            int device = string.IsNullOrEmpty(beforeDevice) ? -1 : name.IndexOf(beforeDevice, lastStructure + 1, System.StringComparison.Ordinal);
            return device < 0 ? name : name.Substring(device);
        }
    }
}
