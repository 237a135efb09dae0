/*
 * Recorded as "PlaceCustAttPart", this variant of the attached-part command offers only library
 * parts in the CustomAttached category.
 */
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  [CommandRecord("PlaceCustAttPart")]
  public class CmdD3DPlaceCustomAttachedR
  : CmdD3DPlaceAttachedPartsR
  {
    public CmdD3DPlaceCustomAttachedR()
    {

    }
    public CmdD3DPlaceCustomAttachedR(FlexBaseOrganizer org, BookmarkList bookmarks, bool ignorePlacingValidation = false ) : base(org, bookmarks, new CategoryType[] { CategoryType.CustomAttached }, ignorePlacingValidation)
    {
    }

    /// <summary>
    /// The clone is built without the ignore flag, so the copy gets the default false; PartGuidVer
    /// is still copied by the inherited FillClone.
    /// </summary>
    protected override BaseRecordableCommand CreateClone()
      => new CmdD3DPlaceCustomAttachedR(_org, _bookmarks);
  }
}
