/*
 * Defines the clip occurrence, a leading part that both constructors set up the same way: clip
 * type, independent, and included in the bill of materials; the workspace constructor also hands
 * the workspace to the base.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [SerializedClass("o3_clipLP")]
    public class OccClip : OccLeadingPart, IUVPDOccClip
    {
        public OccClip()
        {
            _type = OCC_TYPE.wCLIP;
            _independent = true;
            _inBom = true;
        }

        public OccClip(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            _type = OCC_TYPE.wCLIP;
            _independent = true;
            _inBom = true;
        }
    }
}
