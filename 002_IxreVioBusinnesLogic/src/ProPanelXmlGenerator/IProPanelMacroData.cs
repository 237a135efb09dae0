/*
 * Describes one ProPanel macro entry: its row, absolute path, variant, layout space name and
 * description, removal value and placement options, plus lists of mounting points, rails and
 * variables. Every simple value except Row is a string.
 */
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public interface IProPanelMacroData
    {
        int Row { get; set; }
        string AbsPath { get; set; }
        string Variant { get; set; }
        string LayoutSpaceName { get; set; }
        string LayoutSpaceDesc { get; set; }
        string Remove { get; set; }
        IPropanelPlacementOptionsData PlacementOption { get; set; }

        List<MountingPoint> MountingPoints { get; set; }

        List<Rail> Rails { get; set; }

        List<Variable> Variables { get; set; }
    }
}
