/*
 * Asks for a connector definition and then places a cable for the given cable line, either as a
 * flat or as a round cable. The definition starts as a clone of the project setting with
 * ShowBeforePlace turned on. The flat path marks the line's first article as flat and builds a new
 * flat cable library entity sized to the line's wire count. It then runs a dynamic flat cable
 * placement between the control points at the ends of the first wire. The round path runs a forked
 * cable placement for the given cable's part. Each path runs its single command as a batch, and
 * the created occurrence is read from the finished sub-commands.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;

public class CmdD3DPlaceRPUndefinedCableR : BaseRecordableOccMulticommand, ICreateOccCommand
{
	/// <summary>
	/// Clone of the project's connector definition; ShowBeforePlace is changed on this copy only.
	/// </summary>
	private RPConnectorDefinition _connectorDef;

	/// <summary>
	/// Replaced by a new flat cable on the flat path; the round path uses its GuidVer.
	/// </summary>
	private CableBase _cable;

	private readonly CableLine _model;

    private readonly PlatformDataSearcher _dataSearcher;

    public CmdD3DPlaceRPUndefinedCableR(FlexDesigner organizer, CableBase cable, CableLine model, PlatformDataSearcher dataSearcher)
        : base(organizer)
    {
        _suppressSlaveCmdRender = false;
        _cable = cable;
        _model = model;
        _dataSearcher = dataSearcher;
    }

    protected override IEnumerable<DataRequest> CreateDataRequests()
    {
        _connectorDef = (RPConnectorDefinition)_org.Project.Settings.RPConnectorDefinition.Clone();
        _connectorDef.ShowBeforePlace = true;
        // The editor named by CTRL_NAME shows the definition, and ProceedToNextSpet receives the
        // edited result.
        yield return new RPDefinitionRequest<RPConnectorDefinition>(this, "RPDef", ProceedToNextSpet, new RPDefinitionRequestArgs
        {
            EditorName = CTRL_NAME,
            DefaultValue = _connectorDef
        });
    }
    private void ProceedToNextSpet(RPConnectorDefinition def)
    {
        // The Flat flag chooses the path, and Finish is called right after that path has started
        // its batch.
        if (def.Flat)
        {
            CreateFlatCable();
        }
        else
        {
            CreateRoundCable();
        }

        Finish();
    }
    private void CreateFlatCable()
    {
        // The model's article is marked flat before the library entity is built.
        ChangeCableToFlatInP8Model();

        _cable = GetNewFlatCableFromLibPool();
        // Ends are resolved for every child wire, but only the first wire's source and target
        // control points anchor the placement.
        List<WireEnds> list = (from a in _model.ChildrenWires
            select PlatformSearchHelper.GetWireEnds(a, _dataSearcher)).ToList();
        // A line without child wires breaks the command instead of placing a cable.
        if (list.IsEmpty())
        {
            Break();
            return;
        }
        ControlPointReference sourceCp = new ControlPointReference(list[0].SourceConnectablePartCp);
        ControlPointReference targetCp = new ControlPointReference(list[0].TargetConnectablePartCp);
        // Uses the new library cable's GUID and no link.
        Command cmd = new CmdD3DPlaceRpFlatCableDynamic((FlexDesigner)_org, _cable as FlatCable, sourceCp, targetCp, LinkType.None, _cable.GUID, _model, _dataSearcher);
        CommandBatch<Command> batch = new CommandBatch<Command>(4);
        batch.AddCommand(cmd, Enumerable.Empty<Core.Commands.Recordable.Recorder.Serializer.Input>());
        RunCommandBatch(batch);
    }

    private void CreateRoundCable()
    {
        // The forked path control opens on the left side, and a form for connecting the cable
        // wires is created for the same command.
        var userControl = _org.CurrentView.UserControlFactory_Create<CmdD3DPlaceCableForked.IForkedCableControl>(Core.UIFactory.UIObject.ctrl_Designer_ForkedPathPlace, OccCablesSubpartGraph.SIDE.Left);
        var cableExtensionControl = _org.CurrentView.UserControlFactory_Create<CmdD3DPlaceCableBase.IfrmConnectWires>(Core.UIFactory.UIObject.frm_Designer_ConnectCableWires);
        // The forked placement uses the given cable's part version and ignores mapped connectors.
        Command cmd = new CmdD3DPlaceCableForkedAH((FlexDesigner)_org, null, cableExtensionControl, userControl, _org.GetRuntimeEnvironment())
        {
            PartGuidVer = _cable.GuidVer,
            IgnoreMappedConnectors = true
        };
        CommandBatch<Command> batch = new CommandBatch<Command>(4);
        batch.AddCommand(cmd, Enumerable.Empty<Core.Commands.Recordable.Recorder.Serializer.Input>());
        RunCommandBatch(batch);
    }

    private FlatCable GetNewFlatCableFromLibPool()
	{
		RPFlatCableDefinition rPFlatCableDefinition = (RPFlatCableDefinition)_org.Project.Settings.RPFlatCableDefinition.Clone();
		// The wire count follows the model; for example, a line with 6 child wires gives a 6-wire
		// flat cable definition.
		rPFlatCableDefinition.WireCount.ValueHolder = new ValueHolder(_model.ChildrenWires.Count);
		rPFlatCableDefinition.ShowBeforePlace = false;
		// A fresh GUID at version 1 gives the cable its own library identity. ShowBeforePlace is
		// off, so no definition dialog opens.
		rPFlatCableDefinition.ID = new GUIDVer(QUADATO.Harness.MathLib.Utils.GuidUtils.GenerateGUID(), 1);
		return _org.FlexLibraryPool.GetEntityRPFlatCable(rPFlatCableDefinition) as FlatCable;
	}

	private void ChangeCableToFlatInP8Model()
	{
		// Only the first article of the model's data object is changed; with no data object or no
		// article nothing changes.
		Article article = _model.GetDataObject()?.Articles.FirstOrDefault();
		if (article != null)
		{
			article.ProductSubGroup = ProductSubGroups.Flat;
		}
	}

	/// <summary>
	/// Taken from the first finished sub-command that implements ICreateOccCommand, and null until
	/// one has finished.
	/// </summary>
	public BaseOccurrence CreatedOccurrence => _finishedCmds.EmptyIfNull().OfType<ICreateOccCommand>().Select((ICreateOccCommand c) => c.CreatedOccurrence).FirstOrDefault();

	public SortedOccurrences CreatedOccurrenceSorted => _finishedCmds.EmptyIfNull().OfType<ICreateOccCommand>().Select((ICreateOccCommand c) => c.CreatedOccurrenceSorted).FirstOrDefault();

	private const string CTRL_NAME = "QUADATO.Harness.AppCore.Settings.RpCableP8Def, QUADATO.Harness.AppCore";
}
