/*
 * Records and replays placement of encapsulated, non-graphical parts under the record name
 * PlaceEncapsPart. It reuses the attached-parts placement command with the category types limited
 * to all non-graphical ones, and both constructors set _encapsulatedParts.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  [CommandRecord("PlaceEncapsPart")]
  public class CmdD3DPlaceNonGraphPartR : CmdD3DPlaceAttachedPartsR
  {
    /// <summary>
    /// Computed once for the class and shared by all instances.
    /// </summary>
    private static readonly CategoryType[] CatTypes = CategoryTypeExtension.GetAllNonGraphicalTypes().ToArray();

    public CmdD3DPlaceNonGraphPartR() : base() => _encapsulatedParts = true;

    public CmdD3DPlaceNonGraphPartR(FlexBaseOrganizer organizer, BookmarkList bookmarks, bool ignorePlacingValidation = false)
        : base(organizer, bookmarks, CatTypes, ignorePlacingValidation) => _encapsulatedParts = true;

    /// <summary>
    /// Clones keep the organizer and bookmarks but always pass false, so a clone never skips
    /// placing validation.
    /// </summary>
    protected override BaseRecordableCommand CreateClone() =>
        new CmdD3DPlaceNonGraphPartR(_org, _bookmarks, false);

    protected override string CsdGuidVer => "csdGuidPlaceNonGraphPart";
  }
}
