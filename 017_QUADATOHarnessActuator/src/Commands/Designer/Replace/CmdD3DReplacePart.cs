/*
 * Replace command for whole parts. A selection is accepted when it is a part or a sub-part, and a
 * sub-part is resolved to its parent part, which is what gets replaced. Each constructor sets the
 * step-zero guide key, and Clone returns null.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace;

public class CmdD3DReplacePart : CmdD3DRePlacePartDynamic
{
    public CmdD3DReplacePart(FlexBaseOrganizer org, BookmarkList bmk)
        : base(org, bmk)
    {
        InitCmd();
    }

    public CmdD3DReplacePart(FlexBaseOrganizer org, BookmarkList bmk, OccPart partToReplace)
        : base(org, partToReplace)
    {
        InitCmd();
    }

    private void InitCmd()
    {
        _zeroStepMessage = "csdGuidReplacePart";
    }

    protected override bool TestOcc(BaseOccurrence what)
    {
        return what is OccPart || what is OccSubPart;
    }

    protected override OccPart GetItemFromSeleSet(BaseOccurrence occ)
    {
        if (occ is OccPart)
        {
            return occ as OccPart;
        }

        if (occ is OccSubPart)
        {
            // A sub-part stands for its parent part. If that parent is not an OccPart, the as-cast
            // yields null.
            return (occ as OccSubPart).GetParentPart() as OccPart;
        }

        return null;
    }

    public override object? Clone()
    {
        return null;
    }
}
