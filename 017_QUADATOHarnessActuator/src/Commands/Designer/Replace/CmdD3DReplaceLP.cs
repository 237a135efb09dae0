/*
 * Defines replace commands for leading parts, clips and grommets on one generic base. Each passes
 * its category to the base, sets its own message key for the zero step, and answers IsReplaceble
 * the same way. It resolves the new part from the library pool by GUID and version, casts it to
 * its own library type, records the requested GUID and version, and lets the base's TestOcc judge
 * the old occurrence.
 */
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    public class CmdD3DReplaceLP : CmdD3DReplaceLPBase<OccLeadingPart, LeadingPart>
    {
        public CmdD3DReplaceLP(FlexBaseOrganizer org, BookmarkList bmk)
            : base(org, bmk, (CategoryType.LeadingPart))
        {
            InitCmd();
        }

        public CmdD3DReplaceLP(FlexBaseOrganizer org, BookmarkList bmk, OccLeadingPart partToReplace)
            : base(org, bmk, partToReplace, (CategoryType.LeadingPart))
        {
            InitCmd();
        }

        private void InitCmd()
        {
            _zeroStepMessage = "csdGuidReplaceLeadingPart";
        }

        public override object Clone()
        {
            return null;
        }

        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            // The as cast yields null when the pool returns an entity of another type; _libCn and
            // PartGuidVer are set even when the test then returns false.
            _libCn = _organizer.LibraryPool.GetEntity(newPart, true, false) as LeadingPart;
            PartGuidVer = newPart;
            return TestOcc(oldOccurrence);
        }
    }

    public class CmdD3DReplaceCLIP : CmdD3DReplaceLPBase<OccClip, Clip>
    {
        public CmdD3DReplaceCLIP(FlexBaseOrganizer org, BookmarkList bmk)
            : base(org, bmk, CategoryType.Clip)
        {
            InitCmd();
        }

        public CmdD3DReplaceCLIP(FlexBaseOrganizer org, BookmarkList bmk, OccClip partToReplace)
            : base(org, bmk, partToReplace, CategoryType.Clip)
        {
            InitCmd();
        }

        private void InitCmd()
        {
            _zeroStepMessage = "csdGuidReplaceClip";
        }

        public override object Clone()
        {
            return null;
        }

        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            // Resolves the same way as the leading-part command, but the entity must be a Clip.
            _libCn = _organizer.LibraryPool.GetEntity(newPart, true, false) as Clip;
            PartGuidVer = newPart;
            return TestOcc(oldOccurrence);
        }
    }
    public class CmdD3DReplaceGrommet : CmdD3DReplaceLPBase<OccGrommet, Grommet_LD>
    {
        public CmdD3DReplaceGrommet(FlexBaseOrganizer org, BookmarkList bmk)
             : base(org, bmk, CategoryType.Grommet)
        {
            InitCmd();
        }

        public CmdD3DReplaceGrommet(FlexBaseOrganizer org, BookmarkList bmk,OccGrommet partToReplace)
            : base(org, bmk, partToReplace, CategoryType.Grommet)
        {
            InitCmd();
        }

        private void InitCmd()
        {
            _zeroStepMessage = "csdGuidReplaceGrommet";
        }

        public override object Clone()
        {
            return null;
        }

        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            // Resolves the same way, but the entity must be a Grommet_LD.
            _libCn = _organizer.LibraryPool.GetEntity(newPart, true, false) as Grommet_LD;
            PartGuidVer = newPart;
            return TestOcc(oldOccurrence);
        }
    }
}
