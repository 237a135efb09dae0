/*
 * Places a connector generated from an RP connector definition. First a data request asks for a
 * definition through a named editor. Once input arrives, the definition is resolved to a library
 * entity, and a slave CmdD3DPlaceConnectorR is run in a command batch with that entity as its
 * library-part input. The definition comes either from the constructor or from the project
 * settings. In P8 mode the editor is always shown and the pin count is preset. The created
 * occurrence is read back from the finished subcommands.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  [CommandRecord("placeConnRP")]
  public class CmdD3DPlaceRPConnectorR : BaseRecordableOccMulticommand, ICreateOccCommand, ICommand, ICloneable, IDisposable, IUndoable
  {
    /// <summary>
    /// Type names of the editor controls: the second one is used in P8 mode, the first one
    /// otherwise.
    /// </summary>
    private const string CTRL_NAME = "QUADATO.Harness.AppCore.Settings.RPConnectorDef, QUADATO.Harness.AppCore";
    private const string P8_CRTL_NAME = "QUADATO.Harness.AppCore.Settings.RpConnectorP8Def, QUADATO.Harness.AppCore";
    /// <summary>
    /// A null value means the definition falls back to the project settings; it is set after input
    /// arrives and when the command is filled as a clone.
    /// </summary>
    private RPConnectorDefinition _def;
    private readonly bool _p8Place;
    /// <summary>
    /// This value is only read when `_p8Place` is true.
    /// </summary>
    private readonly int _rpPinCountFromP8;

    public CmdD3DPlaceRPConnectorR()
    {
    }

    public CmdD3DPlaceRPConnectorR(FlexBaseOrganizer organizer)
      : this(organizer, null)
    {
    }

    public CmdD3DPlaceRPConnectorR(
      FlexBaseOrganizer organizer,
      RPConnectorDefinition rpDefinition)
      : base(organizer)
    {
      this._def = rpDefinition;
      this._suppressSlaveCmdRender = false;
    }

    public CmdD3DPlaceRPConnectorR(FlexDesigner organizer, int pinCount)
      : this(organizer)
    {
      this._p8Place = true;
      this._rpPinCountFromP8 = pinCount;
    }

    private RPConnectorDefinition Definition
    {
      // The definition passed in takes priority over the project's RP connector definition.
      get => this._def ?? this._org.Project.Settings.RPConnectorDefinition;
    }

    protected override IEnumerable<DataRequest> CreateDataRequests()
    {
      // The definition is cloned so that edits made to the request's default value do not change
      // the stored definition.
      RPConnectorDefinition creqDef = (RPConnectorDefinition) this.Definition.Clone();
      // The editor is shown only if the definition asks for it and no explicit definition was
      // given: settings true with a passed definition give false, while settings true without one
      // stay true.
      creqDef.ShowBeforePlace &= this._def == null;
      string editorName = CTRL_NAME;
      if (this._p8Place)
      {
        creqDef.ShowBeforePlace = true;
        creqDef.PinCount.ValueHolder.NumVal = this._rpPinCountFromP8;
        editorName = P8_CRTL_NAME;
      }
      yield return new RPDefinitionRequest<RPConnectorDefinition>(this, "RPDef", new DataRequest<RPConnectorDefinition>.InputHandler(this.ProceedToConnector), new RPDefinitionRequestArgs()
      {
        EditorName = editorName,
        DefaultValue = creqDef
      });
    }

    protected override BaseRecordableCommand CreateClone()
    {
      return new CmdD3DPlaceRPConnectorR(this._org);
    }

    protected override BaseRecordableCommand FillClone(BaseRecordableCommand brc)
    {
      if (!(brc is CmdD3DPlaceRPConnectorR cloneCommand))
        return base.FillClone(brc);
      cloneCommand._def = this.Definition;
      cloneCommand._def.ShowBeforePlace = false;
      return base.FillClone(brc);
    }

    private void ProceedToConnector(RPConnectorDefinition def)
    {
      // Only when the project settings definition is in use, and not in P8 mode, is the user's
      // ShowBeforePlace choice written back to it.
      if (this._def == null && !this._p8Place)
        this.Definition.ShowBeforePlace = def.ShowBeforePlace;
      this._def = def;
      GUIDVer guidVer = this.GetEntityRpConnector(def).GuidVer;
      List<Input> preparedInputs = this.PreparedInputs;
      // The library-part input goes first, and any prepared inputs follow it for the slave
      // command.
      List<Input> inputList = new List<Input>()
      {
        new LibraryPartInput(guidVer)
      };
      inputList.AddRange(preparedInputs ?? new List<Input>());
      CommandBatch<Command> commandBatch = new CommandBatch<Command>(4);
      // The slave connector command receives null bookmarks and inherits this command's
      // treeview-update handling.
      commandBatch.AddCommand(new CmdD3DPlaceConnectorR(this._org, null)
      {
        IsSlaveCommand = true,
        HandleTreeviewUpdate = this.HandleTreeviewUpdate
      }, inputList);
      this.RunCommandBatch(commandBatch);
    }

    /// <summary>
    /// Derived commands can override this to resolve the definition to a different library entity.
    /// </summary>
    protected virtual LibEntity GetEntityRpConnector(RPConnectorDefinition def)
    {
      return this._org.FlexLibraryPool.GetEntityRPConnector(def, ConnectableObjectType.Connector);
    }

    public BaseOccurrence CreatedOccurrence
    {
      get
      {
        // This returns the first finished subcommand's created occurrence, or null when no
        // finished command implements ICreateOccCommand.
        return this._finishedCmds.EmptyIfNull<Command>().OfType<ICreateOccCommand>().Select<ICreateOccCommand, BaseOccurrence>(c => c.CreatedOccurrence).FirstOrDefault<BaseOccurrence>();
      }
    }

    public SortedOccurrences CreatedOccurrenceSorted
    {
      get
      {
        return this._finishedCmds.EmptyIfNull<Command>().OfType<ICreateOccCommand>().Select<ICreateOccCommand, SortedOccurrences>(c => c.CreatedOccurrenceSorted).FirstOrDefault<SortedOccurrences>();
      }
    }
  }
}
