/*
 * Base record of one end of a control path: the path and the control point where it ends, both
 * fixed at construction. The path must be set. A missing endpoint is allowed only when the path is
 * an OccShieldWire.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Organization.EndingInfos
{
    public class ControlPathEndingInfo
    {

        private readonly IControlPathBase _controlPath;
        private readonly OccControlPoint _endPoint;

        public ControlPathEndingInfo(IControlPathBase controlPath, OccControlPoint endPoint)
        {
            RedPillMod.Assert(controlPath != null, "dev.owner", "ConductivePathEndingInfo: Control Path can't be null !");
            RedPillMod.Assert( endPoint != null || controlPath is OccShieldWire, "dev.owner", "ConductivePathEndingInfo: Endpoint can't be null !");
            _endPoint = endPoint;
            _controlPath = controlPath;
        }

        public IControlPathBase ControlPath => _controlPath;

        public OccControlPoint EndPoint => _endPoint;
    }
}
