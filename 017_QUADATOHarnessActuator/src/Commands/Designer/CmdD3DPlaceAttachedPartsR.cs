/*
 * Places a library part as an attached part on occurrences the user picks. Selection goes through
 * CanSelect, which by default is the static CanSelectForAttached type filter. For each selectable
 * pick, PlaceParts queues one CmdD3DPlaceAttachedPartsDynamic. Its recorded inputs are the part's
 * PartGuidVer and the occurrences from GetAdditionalPartsToAssignAttachedPartTo, and the whole
 * batch then runs. Subclasses adjust the selection rules, the related selector and the assigned
 * occurrences through the virtual members.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using static QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer.Input;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  public class CmdD3DPlaceAttachedPartsR
  : CmdD3DCreateLibMulticmdBaseR
  {
    /// <summary>
    /// Set only by the constructor; subclass CanSelect overrides can use it to accept any
    /// occurrence.
    /// </summary>
    protected bool _ignorePlacingValidation;
    /// <summary>
    /// These three settings are copied onto every dynamic command built in PlaceParts. Their
    /// defaults are: not encapsulated, a mandatory link, and the link dialog shown.
    /// </summary>
    protected bool _encapsulatedParts;
    protected Core.LibEntities.Enums.LinkType _linkType = Core.LibEntities.Enums.LinkType.Mandatory;
    protected bool _showLinkDialog = true;

    /// <summary>
    /// The parameterless constructors of the subclasses chain here and leave every field at its
    /// default.
    /// </summary>
    protected CmdD3DPlaceAttachedPartsR()
    {

    }
    public CmdD3DPlaceAttachedPartsR(FlexBaseOrganizer org, BookmarkList bookmarks, CategoryType[] categories, bool ignorePlacingValidation) : base(org, bookmarks, categories)
    {
      _ignorePlacingValidation = ignorePlacingValidation;
    }

    public override BaseOccurrence OccToReplace { get; set; }

    /// <summary>
    /// The clone keeps _ignorePlacingValidation, and FillClone adds PartGuidVer.
    /// </summary>
    protected override BaseRecordableCommand CreateClone()
      => new CmdD3DPlaceAttachedPartsR(_org, _bookmarks, _cats, _ignorePlacingValidation);

    protected override BaseRecordableCommand FillClone(BaseRecordableCommand brc)
    {
      if (brc is CmdD3DPlaceAttachedPartsR cmd)
        cmd.PartGuidVer = PartGuidVer;

      return base.FillClone(brc);
    }

    /// <summary>
    /// CanSelect fills both predicate slots. The related selector comes from the virtual property,
    /// which is null here.
    /// </summary>
    protected override OccurrenceRequest.Args CreateSelectArgs()
      => OccurrenceRequest.CreateArgs(_org, false, false, CanSelect, CanSelect, RelatedSelector);

    protected virtual OccurrenceRequest.ArgsDiag.RelatedSelector RelatedSelector => null;

    protected override void PlaceParts(IEnumerable<BaseOccurrence> selected)
    {
      // Without a valid part guid and version, nothing is queued or run.
      if (!PartGuidVer.isValid())
        return;

      var cb = new CommandBatch<Command>(4);

      // The sequence is turned into an array only if it is not one already. Every pick that passes
      // CanSelect gets its own command in the batch.
      foreach (var b in (selected as BaseOccurrence[] ?? selected.ToArray()).Where(CanSelect))
      {
        var pts = GetAdditionalPartsToAssignAttachedPartTo(b).ToList();
        var cmd = new CmdD3DPlaceAttachedPartsDynamic(_org, _bookmarks, _cats)
        {
          PlaceEncapsulated = _encapsulatedParts,
          LinkType = _linkType,
          ShowLinkDialog = _showLinkDialog
        };
        // The occurrences are recorded under "OccurrenceMaster", the same name the dynamic
        // command's request reads.
        cb.AddCommand(cmd, new Input[] { new LibraryPartInput(PartGuidVer),
           RecordableCommandsUtil.GetOccsInput(pts, "OccurrenceMaster") });
      }

      RunCommandBatch(cb);
    }

    /// <summary>
    /// By default the attached part is assigned only to the picked occurrence itself.
    /// </summary>
    protected virtual IEnumerable<BaseOccurrence> GetAdditionalPartsToAssignAttachedPartTo(BaseOccurrence occ)
      => new List<BaseOccurrence> { occ };

    public override bool CanSelect(BaseOccurrence b)
    {
      return CanSelectForAttached(b);
    }

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, a tie is accepted even if it also matches one of
    /// the excluded types. Any other occurrence is accepted only when it matches none of them.
    /// </summary>
    public static bool CanSelectForAttached(BaseOccurrence b)
    {
      return !Utils.ObjectIs<BaseEnvOccWsp>(b)
        && !Utils.ObjectIs<OccActiveDimensionBase>(b)
        && !Utils.ObjectIs<OccActiveDimensionStyle>(b)
        && !Utils.ObjectIs<OccEndPoint>(b)
        && !Utils.ObjectIs<OccNonOrientedControlPoint>(b)
        && !Utils.ObjectIs<OccSharedPoint>(b)
        && !Utils.ObjectIs<OccFlatPoint>(b)
        && !Utils.ObjectIs<OccDummyPin>(b)
        && !Utils.ObjectIs<OccDummyPinVirtual>(b)
        && !Utils.ObjectIs<OccSuperPin>(b)
        && !Utils.ObjectIs<OccSubPart>(b)
        && !Utils.ObjectIs<BaseEncapsulatedOcc>(b)
        && !Utils.ObjectIs<BaseOccConstraint>(b)
        && !Utils.ObjectIs<OccAttachedPart>(b)
        && !Utils.ObjectIs<OccVirtualLeadingPath>(b)
        && !Utils.ObjectIs<OccCoordinateSystemBase>(b)
        && !Utils.ObjectIs<OccSupportPattern>(b)
        && !Utils.ObjectIs<OccComplexEntity>(b)
        && !Utils.ObjectIs<OccActiveDimensionBase>(b)
        && !Utils.ObjectIs<OccPointLeadingPart>(b)
        && !Utils.ObjectIs<OccSupportControlPoint>(b)
        && !Utils.ObjectIs<OccAnnotation>(b)
        && !Utils.ObjectIs<OccSupportBaseWithPoints>(b)
        && !Utils.ObjectIs<OccImage>(b)
        && !Utils.ObjectIs<OccVectorSymbol>(b)
        || Utils.ObjectIs<OccTie>(b);
    }

    public virtual bool CanSelectSimplified(BaseOccurrence bo)
      => CanSelect(bo);

    /// <summary>
    /// Maps an occurrence to the nodes or pins it stands for. A wire gives its nodes, and a cable
    /// gives the nodes of all its sub-entities, so two sub-entities with two nodes each give four.
    /// A connection pin gives its associated pins, and a super pin or special component gives its
    /// virtual pins. A node or other pin gives itself, and anything else gives an empty list. The
    /// checks run in this order, so the connection pin and super pin cases are taken before the
    /// general pin case.
    /// </summary>
    public static List<BaseOccurrence> GetListFromOcc(BaseOccurrence b)
    {
      if (b is IOccWire occCablesSubpart)
      {
        return occCablesSubpart.GetNodes().Cast<BaseOccurrence>().ToList();
      }
      if (b is OccCable occCable)
      {
        return occCable
          .GetAllSubEntities()
          .SelectMany(c => c.GetNodes())
          .Cast<BaseOccurrence>()
          .ToList();
      }
      if (b is OccConnectionPin pin)
      {
        return pin.GetAssociatedPins();
      }
      if (b is OccSuperPin occSuperPin)
      {
        return occSuperPin.GetVirtualPins().OfType<BaseOccurrence>().ToList();
      }
      if (b is OccSpecialComponentBase occShortComp)
      {
        return occShortComp.GetVirtualPins().OfType<BaseOccurrence>().ToList();
      }
      if (b is OccNode || b is IOccPin)
      {
        return new List<BaseOccurrence> { b };
      }

      return new List<BaseOccurrence>(0);
    }

    /// <summary>
    /// Filtering uses the current class's CanSelect, so a subclass override also changes which
    /// related occurrences are offered.
    /// </summary>
    protected IEnumerable<BaseOccurrence> GetRelatedOccs(BaseOccurrence b)
      => GetListFromOcc(b).Where(CanSelect);

    protected override string CsdGuidVer => "csdGuidPlaceAttachedPart";

    protected override string CsdOccSel => "attached_select";
  }
}
