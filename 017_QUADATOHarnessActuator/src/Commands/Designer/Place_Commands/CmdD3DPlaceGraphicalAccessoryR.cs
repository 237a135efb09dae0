/*
 * Places a library part as a graphical accessory and then links it to a master occurrence that the
 * user picks. The command first asks for a library part limited to graphical accessory categories.
 * It builds the matching place command through the factory, passes on any prepared snapped
 * position and the link settings, and runs it. When that inner command finishes successfully, the
 * placed occurrences get their graphics attached and the user is asked for a master. The pick is
 * resolved to its graph representative, the accessory relation is added and the command finishes.
 * Undo, Redo and Break pass through to the inner command, which is kept in a field between these
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands
{
[CommandRecord("placeGraphicalAccessory")]

public  class CmdD3DPlaceGraphicalAccessoryR : BaseRecordableOccCommand, ICreateOccCommand
{

    /// <summary>
    /// Category filter for the library part request, built once and shared by all instances.
    /// </summary>
    private static readonly CategoryType[] CategoriesAllowed =
        CategoryTypeExtension.GetAllGraphicalAccessoryTypes().ToArray();

    private readonly BookmarkList _bookmarks;

    /// <summary>
    /// Created when a library part is selected; CreatedOccurrence and CreatedOccurrenceSorted read
    /// through it, so both are null until then.
    /// </summary>
    private ICreateOccCommand _placeCommand;
    /// <summary>
    /// Set in OnMasterOccurrenceSelected and read again by Redo and by the optional data output.
    /// </summary>
    private BaseOccurrence _masterOccurrence;

    private readonly bool _passMasterOccAsOutput;

    public BaseOccurrence CreatedOccurrence => CreatedOccurrenceSorted?.Occurrence;
    public SortedOccurrences CreatedOccurrenceSorted => _placeCommand?.CreatedOccurrenceSorted;

    private readonly LinkType _linkType;
    private readonly bool _showLinkDialog;

    //used when switching from masterRepresentative to master occ
    public CmdD3DPlaceGraphicalAccessoryR(FlexBaseOrganizer org, BookmarkList bookmarks, bool passMasterOccAsOutput = false, LinkType linkType = default(LinkType),bool showLinkDialog = false) : base(org)
    {
        _bookmarks = bookmarks;
        _passMasterOccAsOutput = passMasterOccAsOutput;
        _linkType = linkType;
        _showLinkDialog = showLinkDialog;
    }
    /// <summary>
    /// The clone gets the same constructor settings; the inner command and the chosen master are
    /// not carried over.
    /// </summary>
    protected override BaseRecordableCommand CreateClone()
    {
        return new CmdD3DPlaceGraphicalAccessoryR(_org, _bookmarks, _passMasterOccAsOutput, _linkType,_showLinkDialog);
    }

    /// <summary>
    /// Accepts an occurrence only when its graph representative meets all of these: it is a
    /// connector, leading part, part or terminal strip, or a special component while the placed
    /// accessory is not a leading part; it has no graphical accessory or accessory-tree master yet;
    /// it is not the accessory itself; and it has no master assembly.
    /// </summary>
    public bool CanSelectAsMaster(BaseOccurrence occ)
    {
        var repr = FlexBaseDesigner.GetParentGraphRepresentativeOcc(occ);

        var master = repr?.GetMasterAssembly();

        if (repr != null &&
            (repr.ObjectIs<OccConnector>() ||
             repr.ObjectIs<OccSpecialComponentBase>() && !(CreatedOccurrence is OccLeadingPart) ||
             repr.ObjectIs<OccLeadingPart>() || repr.ObjectIs<OccPart>() || repr.ObjectIs<OccTerminalStrip>()) &&
            repr.ParentOrganizer.GetMasterOccs(repr, RelationType.GraphicalAccessory).IsNullOrEmpty() &&
            repr.ParentOrganizer.GetMasterOccs(repr, RelationType.GraphicalAccessoryTrees).IsNullOrEmpty() &&
            CreatedOccurrence != repr && master == null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Single request; LibraryPartSelected continues the command once a part is chosen.
    /// </summary>
    protected override IEnumerable<DataRequest> CreateDataRequests()
    {
        var r = new GuidVerRequest(this, "PartGuidVer", LibraryPartSelected,
            new GuidVerRequest.Args { Categories = CategoriesAllowed, Bookmarks = _bookmarks });
        r.DescriptionLRSKey = "csdGuidSelectLibPart";

        yield return r;
    }

    public override void Undo()
    {
        ((IUndoable)_placeCommand)?.Undo();

        base.Undo();
    }
    /// <summary>
    /// The inner placement is replayed first, so the created occurrence exists again before the
    /// relation to the stored master is added back.
    /// </summary>
    public override void Redo()
    {
        ((IUndoable)_placeCommand)?.Redo();

        RelationsContructor.AddGraphicalAccessoryRelation(_org, _masterOccurrence, CreatedOccurrence, true);

        base.Redo();
    }
    public override void Break()
    {
        // A finished inner command has already changed the model, so it is undone; an unfinished
        // one is only broken.
        if (((ICommand)_placeCommand)?.Status == CommandStatus.FINISHED_SUCCESSFUL)
            _placeCommand.Undo();
        else
            ((ICommand)_placeCommand)?.Break();

        base.Break();
    }

    protected override IEnumerable<CommandDataOutput> CreateDataOutputs()
    {
        // Yields nothing unless the constructor asked for the master as output.
        if (_passMasterOccAsOutput)
        {
            yield return new CommandDataOutput("OccurrenceMaster").WithData(_masterOccurrence.Enumerate().GetOccsInput());
        }
    }

    private void LibraryPartSelected(GUIDVer guidver)
    {
        var ent = Organizer.FlexLibraryPool.GetEntity(guidver, true, false);
        // The entity's category picks the occurrence type, which in turn picks the place command
        // from the factory.
        var occType = StudioCMDFactory.GetOccType(ent.CategoryType);


        _placeCommand = StudioCMDFactory.GetPlaceCommandByType(occType, Organizer, _bookmarks, null, guidver, Organizer.GetRuntimeEnvironment(), false, true) as ICreateOccCommand;

        // A snapped position prepared for this command is passed on to the inner command.
        var pos = PreparedInputs?.OfType<SnappedPositionInput>().FirstOrDefault();

        if (_placeCommand is BaseRecordableCommandGraph cmdGraph && pos != null)
        {
            BaseRecordableCommandExtension.WithInput(cmdGraph , new SnappedPositionInput(pos.Position.TransformationMatrix));
        }

        // The library place command takes only the link settings. Other positioning commands get
        // translation, rotation and link settings through SetPosRot, with null vectors when no
        // position was prepared.
        if (_placeCommand is CmdD3DCreateLibPlaceOccRecordable c)
        {
            c.ShowLinkDialog = _showLinkDialog;
            c.LinkType = _linkType;
        }
        else if (_placeCommand is IPositionPlace initSetter)
        {
            initSetter.SetPosRot((Vector3?)pos?.Position.Translation.ToPoint(), (Vector3?)pos?.Position.Rotation.ToPoint(), _linkType,
                _showLinkDialog);
        }

        RedPillMod.Assert(_placeCommand != null, "dev.user",
            "Place command is not implementing ICreateOccCommand interface or there is unknown OCC_TYPE, what should we do? please run to STS. ");

        // The tree view is reloaded once in OnMasterOccurrenceSelected, after the relation exists.
        if (_placeCommand is CmdD3DPlaceLibPartBaseR cmdBaseR)
            cmdBaseR.HandleTreeviewUpdate = false;


        if (_placeCommand is BaseRecordableCommandGraph cmdGraphical)
        {
            // The inner graph command stops rendering as soon as it acquires a snapped position.
            cmdGraphical.InputProvider.InputAcquired += (requestor, input) =>
            {
                if(input is SnappedPositionInput)
                cmdGraphical.AllowRender = false;
            };
        }
        // The handler is attached before Execute, so completion of the inner command reaches
        // AfterOccurrencePlaceCommand.
        _placeCommand.AfterExecute += AfterOccurrencePlaceCommand;
        _placeCommand.Execute();
    }

    private void AfterOccurrencePlaceCommand(object sender, EventArgs e)
    {
        if (_placeCommand.Status != CommandStatus.FINISHED_SUCCESSFUL)
        {
            // Calls the base Break directly, which skips this class's override and its handling of
            // the inner command.
            base.Break();
            return;
        }

        //just for attaching graphic
        foreach (var occ in CreatedOccurrenceSorted.AllOccurrences)
        {
            // Each placed occurrence gets its graphics under ConstructionParent and raises an
            // Occ_Changed event.
            occ.ReAttachGraphics(ConstructionParent);

            Singleton<Core.Events.EventProvider>.Instance.Invoke(Core.Events.NamedEvents.Occ_Changed,_org,occ);
        }

        RenderControl();

        // Second step: a single-selection request for the master, filtered by CanSelectAsMaster
        // and issued under this command's RequestToken.
        Organizer.CommandInvoker.InputProvider.RequestInput(new OccurrenceRequest(this, "OccurrenceMaster",
            OnMasterOccurrenceSelected,
             _org,OccurrenceRequest.CreateArgs(_org, multiselect: false, canSelect: CanSelectAsMaster))
        {
            DescriptionLRSKey = REQUEST_STRING
        }, RequestToken ); // here has to be RequestToken token passed
        
    }
    private void OnMasterOccurrenceSelected(BaseOccurrence[] occs)
    {
        // Maps the pick to its graph representative, the same mapping that CanSelectAsMaster
        // checked.
        _masterOccurrence = FlexBaseDesigner.GetParentGraphRepresentativeOcc(occs.FirstOrDefault());
        RedPillMod.Assert(_masterOccurrence != null, "dev.user",
            "master occurrence is null. TUDUDUDUM. ");

        var occ = CreatedOccurrence;

        foreach (var createdOccurrence in CreatedOccurrenceSorted.AllOccurrences) //prevent graphics rerendering
        {
            createdOccurrence.ReAttachGraphics(null);
        }

        // Same relation call that Redo repeats, from the master to the main created occurrence.
        RelationsContructor.AddGraphicalAccessoryRelation(_org, _masterOccurrence, occ, true);

        // Uses this command's HandleTreeviewUpdate, since tree updates were turned off on the
        // inner command.
        Organizer.ReloadOccInTreeview(CreatedOccurrenceSorted.AllOccurrences.FirstOrDefault(), HandleTreeviewUpdate);
        Finish();
    }

    private const string REQUEST_STRING = "csdPlaceGraphicalAccessory";

}
}
