/*
 * Forwards connector table and connector symbol requests to the controlling fan point's fan
 * support, which lays out all of that point's tables or symbols in one call. Nothing happens when
 * the controlling point or its fan support is missing.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers
{
    internal static class FanPointArranger
    {
        public static void ArrangeConnectorTable(OccNConnectorTable connTable, IFanPointBase controllingOcc)
        {
            if (controllingOcc == null || controllingOcc.FanSupport == null)
                return;

            // The fan support needs the FlexNailboard itself, so any other organizer type is
            // skipped.
            var nailboard = controllingOcc.ParentOrganizer as FlexNailboard;
            if (nailboard == null)
                return;

            controllingOcc.FanSupport.ArrangeFanConnectorTables(controllingOcc, nailboard);
        }

        public static void ArrangeConnectorSymbol(OccNConnectorSymbol connSymbol, IFanPointBase controllingOcc)
        {
            if (controllingOcc == null || controllingOcc.FanSupport == null)
                return;

            var nailboard = controllingOcc.ParentOrganizer as FlexNailboard;
            if (nailboard == null)
                return;

            controllingOcc.FanSupport.ArrangeFanConnectorSymbols(controllingOcc, nailboard);
        }
    }
}
