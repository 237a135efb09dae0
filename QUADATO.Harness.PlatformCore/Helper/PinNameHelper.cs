// The key by which pins of a part are matched with the connection points of the
// platform's pattern (017 Cmd3DUpdateConnectionPointPatternFromP8): designation, plug and level.
using System.Linq;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Platform;

namespace QUADATO.Harness.PlatformCore.Helper
{
    public static class PinNameHelper
    {
        private const char Separator = '|';

        public static string CreatePinKey(PinInfo pinInfo)
        {
            var pinId = pinInfo?.GetPinIDs(true).FirstOrDefault();
            return pinId == null ? string.Empty : CreatePinKey(pinId.TerminalPinDesignation, pinId.PlugDt, pinId.Level);
        }

        public static string CreatePinKey(ConnectorPinPatternItem connectionPoint) =>
            connectionPoint == null ? string.Empty : CreatePinKey(connectionPoint.ConnectionPointDesignation, connectionPoint.PlugDesignation, connectionPoint.Level.ToString());

        /// <summary>
        /// No level counts as level 0; the parts are compared without surrounding blanks.
        /// </summary>
        private static string CreatePinKey(string designation, string plug, string level)
        {
            level = string.IsNullOrWhiteSpace(level) ? "0" : level.Trim();
            return (designation ?? string.Empty).Trim() + Separator + (plug ?? string.Empty).Trim() + Separator + level;
        }
    }
}
