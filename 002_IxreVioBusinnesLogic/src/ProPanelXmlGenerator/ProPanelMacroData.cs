/*
 * Plain data for one generated layout space; the converter writes the scalar values as attributes
 * and skips any list or placement options left null, so those members are optional.
 */
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public class ProPanelMacroData : IProPanelMacroData
    {
        public int Row { get; set; }
        public string AbsPath { get; set; }
        public string Variant { get; set; }
        public string LayoutSpaceName { get; set; }
        public string LayoutSpaceDesc { get; set; }
        public string Remove { get; set; }
        public IPropanelPlacementOptionsData PlacementOption { get; set; }
        public List<MountingPoint> MountingPoints { get; set; }
        public List<Rail> Rails { get; set; }
        public List<Variable> Variables { get; set; }
    }
}
