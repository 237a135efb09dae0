/*
 * Adds the node at which a control path ends, and that node is required. IsStart and IsEnd test
 * the node's type, so a node of neither type yields false for both.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Organization.EndingInfos
{
    public class OrientedPathEndingInfo : ControlPathEndingInfo
    {
        private readonly OccNode _node;

        public OrientedPathEndingInfo(IControlPathBase controlPath, OccNode node, OccControlPoint endPoint) : base(controlPath, endPoint)
        {
            RedPillMod.Assert(node != null, "dev.owner", "ConductivePathEndingInfo: Node can't be null !");
            _node = node;
        }

        public OccNode Node => _node;

        public bool IsStart => _node is OccNodeStart;
        public bool IsEnd => _node is OccNodeEnd;
    }
}
