/*
 * Specializes the part-replace command for backshells. Both constructors defer to the part-replace
 * base and then call InitCmd, which limits the library choice to the backshell category and sets
 * the step-zero guide key. Clone returns null.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace;

public class CmdD3DReplaceBackShell : CmdD3DReplacePart
{
    public CmdD3DReplaceBackShell(FlexBaseOrganizer org, BookmarkList bmk)
        : base(org, bmk)
    {
        InitCmd();
    }

    public CmdD3DReplaceBackShell(FlexBaseOrganizer org, BookmarkList bmk, OccPart partToReplace)
        : base(org, bmk, partToReplace)
    {
        InitCmd();
    }

    private void InitCmd()
    {
        _category = [CategoryType.Backshell];

        _zeroStepMessage = "csdGuidReplaceBackShell";
    }

    public override object? Clone()
    {
        return null;
    }
}
