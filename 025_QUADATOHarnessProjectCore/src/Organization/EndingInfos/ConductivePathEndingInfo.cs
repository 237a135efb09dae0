/*
 * Ending info for a conductive path that also carries the electrical pin at that end. When no pin
 * is passed, the graph control point is used if it implements IOccPin; otherwise the assert fails.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Organization.EndingInfos
{
    public class ConductivePathEndingInfo : OrientedPathEndingInfo
    {
        private readonly IOccPin _electricalPin;

        public ConductivePathEndingInfo(IControlPathBase controlPath, OccNode node, OccControlPoint graphPin, IOccPin electricalPin = null) : base(controlPath, node, graphPin)
        {
            _electricalPin = electricalPin ?? graphPin as IOccPin;
            RedPillMod.Assert(_electricalPin != null, "dev.owner", "ConductivePathEndingInfo: Electrical pin can't be null !");
        }

        public IOccPin ElectricalPin => _electricalPin;


    }
}
