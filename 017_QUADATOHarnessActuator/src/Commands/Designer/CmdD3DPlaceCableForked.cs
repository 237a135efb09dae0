using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.UIFactory;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    ///  Command to Place Forked Cable.
    /// </summary>
    public class CmdD3DPlaceCableForked : CmdD3DPlaceCableBase
    {
        /// <summary>
        /// Defines a delegate for handling entity changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="activeSubpart">The active subpart of the cable that has changed.</param>
        public delegate void EntityChanged(object sender, IOccCablesSubpart activeSubpart);

        /// <summary>
        /// Interface representing a forked cable control with various properties and events.
        /// </summary>
        public interface IForkedCableControl : IFlexDynamicControl
        {
            /// <summary>
            /// Creates a new instance of <see cref="IForkedCableControl"/>.
            /// </summary>
            /// <returns>A new instance of <see cref="IForkedCableControl"/>.</returns>
            IForkedCableControl CreateNew();

            /// <summary>
            /// Gets or sets the side of the forked cable.
            /// </summary>
            /// <value>The side of the forked cable.</value>
            OccCablesSubpartGraph.SIDE Side { get; set; }

            /// <summary>
            /// Gets or sets the active subpart of the forked cable.
            /// </summary>
            /// <value>The active subpart of the forked cable.</value>
            IOccCablesSubpart ActiveEntity { get; set; }

            /// <summary>
            /// Occurs when the active entity has changed.
            /// </summary>
            event EntityChanged ActiveEntityChanged;

            /// <summary>
            /// Occurs when the side has changed.
            /// </summary>
            event System.EventHandler SideChanged;

            /// <summary>
            /// Initializes the <see cref="IForkedCableControl"/> with tracking data and a root subpart.
            /// </summary>
            /// <param name="data">Dictionary mapping each occurrence that is dependent on other occurrences to a list of depending occurrences.</param>
            /// <param name="root">The root subpart of the forked cable.</param>
            void FillData(Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>> data, IOccCablesSubpart root);

            /// <summary>
            /// Clears the tree structure of the forked cable.
            /// </summary>
            void ClearTree();

            /// <summary>
            /// Enables or disables the nodes based on the given dictionary.
            /// </summary>
            /// <param name="enabled">A dictionary indicating which subparts are enabled or disabled.</param>
            void EnableNodes(Dictionary<IOccCablesSubpart, bool> enabled);

            /// <summary>
            /// Gets or sets the values of enabled sides.
            /// </summary>
            /// <value>The values of enabled sides.</value>
            OccCablesSubpartGraph.SIDE EnabledSides { get; set; }

            /// <summary>
            /// Changes the icons on the specified side of the forked cable.
            /// </summary>
            /// <param name="side">The side on which to change the icons.</param>
            /// <param name="icon">The type of icon to change to.</param>
            void ChangeIcons(OccCablesSubpartGraph.SIDE side, IconType icon);
        }


        /// <summary>
        /// Enumeration representing the allowed icons for the specified side.
        /// </summary>
        public enum IconType
        {
            /// <summary>
            /// Represents a node icon.
            /// </summary>
            Node = 1,

            /// <summary>
            /// Represents a connector icon.
            /// </summary>
            Connector = 2,

            /// <summary>
            /// Represents a dummy pin icon.
            /// </summary>
            DummyPin = 3
        }

        private const int StageBrowse = 0;
        private const int StageSubparts = 1;
        private const int StagePath = 2;
        private const int StageConnectWires = 3;
        private const int StageFinish = 4;

        private List<IOccCablesSubpart> _subParts;

        private Dictionary<IOccCablesSubpart, int> _spIndices;

        private IOccCablesSubpart _activeEntity;

        /// <summary>
        /// Control for viewing and specifying additional information for a cable, allowing selection from a tree structure of its subparts.
        /// </summary>
        protected IForkedCableControl _actCtrl;
        private IPropertyBarControl _algorithmControl;

        private bool _breaking = false;
        private bool _sideChange = false;


        /// <summary>
        /// A dictionary mapping each subpart and side to its corresponding renderable checked cylinder, identifying processed parts of the forked cable.
        /// </summary>
        internal static Dictionary<SubpartSidePair, R3DPolycylinderBendChecking> _doneParts;

        private readonly Dictionary<IOccCablesSubpart, SortedOccsCableSubpart> _sortedSubparts;

        /// <summary>
        /// Creates instance of <see cref="CmdD3DPlaceCableForked"/> command.
        /// </summary>
        /// <param name="wsp">Workspace instance to pass to the <see cref="CmdD3DPlaceCableBase"/>.</param>
        /// <param name="bookmarks">Bookmark list to pass to the <see cref="CmdD3DPlaceCableBase"/>.</param>
        /// <param name="connectForm">Form to pass to the <see cref="CmdD3DPlaceCableBase"/>.</param>
        /// <param name="actionPanelControl">Initial <see cref="IForkedCableControl"/> instance.</param>
        /// <param name="environment">The runtime environment in which the command operates.</param>
        public CmdD3DPlaceCableForked(FlexDesigner wsp, BookmarkList bookmarks, IfrmConnectWires connectForm, IForkedCableControl actionPanelControl, CmdRunEnv environment) : base(wsp, bookmarks, connectForm)
        {
            _actCtrl = actionPanelControl;
            // Created only once, because the dictionary is static and a cloned command must see
            // the parts already routed by the earlier instance.
            if (_doneParts == null) _doneParts = new Dictionary<SubpartSidePair, R3DPolycylinderBendChecking>();
            _sortedSubparts = new Dictionary<IOccCablesSubpart, SortedOccsCableSubpart>();
        }

        /// <summary>
        /// The current instance of <see cref="OccCableForked"/> that represents the forked cable being edited.
        /// </summary>
        public OccCableForked CableForked => Cable as OccCableForked;

        /// <summary>
        /// All parts that do not have a parent entity. This collection represents the top-level subparts of a cable.
        /// </summary>
        public List<OccCablesSubpartGraph> TopParts
        {
            get
            {
                // The list holds at most one entry, the first graph slaved to the cable. A missing
                // graph leaves it empty.
                List<OccCablesSubpartGraph> res = new List<OccCablesSubpartGraph>() { _organizer.GetSlavedOccsFirstIs<OccCablesSubpartGraph>(Cable) as OccCablesSubpartGraph };
                res.RemoveAll((ocsp) => ocsp == null);
                return res;
            }
        }


        /// <summary>
        /// Represents the side of the forked cable, which can indicate either the beginning (START) or the ending (END) of the forked cable.
        /// </summary>
        public OccCablesSubpartGraph.SIDE Side
        {
            get => _actCtrl != null ? _actCtrl.Side : 0;
            set
            {
                if (_actCtrl != null)
                {
                    _actCtrl.Side = value;
                }
            }
        }

        private OccCablesSubpartGraph.SIDE OpositeSide => GetOposite(Side);

        /// <summary>
        /// The offset between the faces of a multi-segment cable.
        /// </summary>
        protected override float FaceOffset
        {
            get => _faceOffset;
            set
            {
                _faceOffset = value;
                // Only the running constructor receives the offset; finished ones keep theirs.
                if (_cmdCC.Count > 0 && _cmdCC[_cmdCC.Count - 1] is CmdD3DCableConstructor)
                {
                    (_cmdCC[_cmdCC.Count - 1] as CmdD3DCableConstructor).FaceOffset = value;
                }
            }
        }


        /// <summary>
        /// Gets a value indicating whether construction dimensions are allowed.
        /// </summary>
        /// <returns>
        /// True if construction dimensions are allowed and the active command is a <see cref="CmdD3DCableConstructor"/>; otherwise, false.
        /// </returns>
        protected override bool AllowConstructionDimensions => ActiveCommand.ObjectIs<CmdD3DCableConstructor>() && base.AllowConstructionDimensions;

        /// <summary>
        /// Gets a value indicating whether relative input is allowed for the current command.
        /// </summary>
        /// <returns>True if relative input is allowed; otherwise, false.</returns>
        protected override bool AllowRelativeInput => base.AllowRelativeInput && ActiveCommand.ObjectIs<CmdD3DCableConstructor>() && (ActiveCommand as CmdD3DCableConstructor).CreatedRnd != null
                && ((CmdD3DCableConstructor)ActiveCommand).CreatedRnd.Count > (UseWYSIWYG ? 2 : 1);

        /// <summary>
        /// Gets the category type of the cable.
        /// </summary>
        /// <returns>The category type <see cref="CategoryType.Cable"/> of the cable.</returns>
        protected override CategoryType CableType => CategoryType.Cable;

        internal bool GetAllowRelativeInput()
        {
            return AllowRelativeInput;
        }

        /// <summary>
        /// Gets the <see cref="OccControlPath"/> object for commands creating a cylindrical path.
        /// </summary>
        protected OccControlPath CreatedPath => ActiveCommandPlaceCylindricalPath?.CreatedPath;

        /// <summary>
        /// Gets the active command for placing cylindrical paths.
        /// </summary>
        /// <returns>
        /// The active command if it is an instance of <see cref="CmdD3DPlaceCylindricalPathBase"/>; otherwise, null.
        /// </returns>
        protected CmdD3DPlaceCylindricalPathBase ActiveCommandPlaceCylindricalPath => ActiveCommand as CmdD3DPlaceCylindricalPathBase;

        /// <summary>
        /// Executes the command by calling the base class's Execute method.
        /// </summary>
        protected void BaseExecute()
        {
            base.Execute();
        }

        /// <summary>
        /// Executes the command by calling the base class's Execute method and setting the stage to 0.
        /// </summary>
        public override void Execute()
        {
            BaseExecute();
            SetStage(0);

        }

        /// <summary>
        /// Breaks the command execution loop by clearing the tree view and setting flags to false.
        /// </summary>
        public override void Break()
        {
            // _breaking stops AfterCmdExecute from calling Break again when the base break cancels
            // the running sub-command.
            _breaking = true;
            DisableTreeViewUpdate();
            CleanUpActionControl();
            base.Break();
            base.EnableTreeViewUpdate();
            _breaking = false;
        }

        /// <summary>
        /// Finishes the current operation by performing various operations on the cable and its parts, including replacing conductive shields and updating occurrences.
        /// </summary>
        public override void Finish()
        {
            // A shield is treated as non-conductive when neither end reaches a pin, including
            // through its shield wire. This must run before the update below, which rebuilds
            // dimensions and roots from the replaced occurrences.
            ReplaceConductiveShieldToNonConductive(CableForked, _sortedSubparts, (SortedOccsCable)_sortedOccs, (cableShield) => GetTerminationRecursive<IOccPin>(cableShield, OccCablesSubpartGraph.SIDE.Left, true, false) == null && GetTerminationRecursive<IOccPin>(cableShield, OccCablesSubpartGraph.SIDE.Right, true, false) == null, _cmdCC);
            UpdateOccurrenceAfterReplaceConductive(CableForked, Designer, ParentRenderable, _sortedOccs, HandleTreeviewUpdate);

            CableForked.InitColor(false);
            base.Finish();
        }

        /// <summary>
        /// Disposes the resources used by the class, including the action control, valid subparts dictionary, and done parts dictionary, and clears the subparts list.
        /// </summary>
        public override void Dispose()
        {
            if (_spIndices != null)
            {
                _spIndices.Clear();
                _spIndices = null;
            }
            if (_actCtrl is Control)
            {
                (_actCtrl as Control).Dispose();
                _actCtrl = null;
            }

            // The static dictionary is rebuilt without this command's subparts. Their occurrences
            // are disposed only when the command was undone; otherwise the placed geometry stays
            // while its entries are removed.
            Dictionary<SubpartSidePair, R3DPolycylinderBendChecking> valid = new Dictionary<SubpartSidePair, R3DPolycylinderBendChecking>();
            foreach (KeyValuePair<SubpartSidePair, R3DPolycylinderBendChecking> pair in _doneParts)
            {
                if (_subParts != null && _subParts.Contains(pair.Key.Subpart))
                {
                    if (_unDone) ((SelfControler<BaseOccurrence>)pair.Key.Subpart).Dispose();
                }
                else
                {
                    valid.Add(pair.Key, pair.Value);
                }
            }
            _doneParts.Clear();
            _doneParts = valid;
            valid = null;
            if (_subParts != null)
            {
                _subParts.Clear();
                _subParts = null;
            }
            _activeEntity = null;
            base.Dispose();
        }

        /// <summary>
        /// Clones command by invoking the constructor of <see cref="CmdD3DPlaceCableForked"/>.
        /// </summary>
        /// <returns>Instance of <see cref="CmdD3DPlaceCableForked"/>, which is clone of this command.</returns>
        protected override CmdD3DBaseWithOp CloneCommand()
        {
            // A clone skips browsing and starts from the other side.
            return new CmdD3DPlaceCableForked(_organizer as FlexDesigner, _bookmarks, _frm.CreateNew(), _actCtrl.CreateNew(), RuntimeEnvironment) { _browseForPart = false, _partGuidVer = _partGuidVer, Side = OpositeSide, HelperType = this.HelperType };
        }

        /// <summary>
        /// Disables treeview updates, then calls base <see cref="Undo"/> and then enables treeview updates again.
        /// </summary>
        public override void Undo()
        {
            DisableTreeViewUpdate();
            base.Undo();
            EnableTreeViewUpdate();
        }

        /// <summary>
        /// Disables treeview updates, then calls base <see cref="Redo"/> and then enables treeview updates again.
        /// </summary>
        public override void Redo()
        {
            DisableTreeViewUpdate();
            base.Redo();
            EnableTreeViewUpdate();
        }

        /// <summary>
        /// Creates a list of <see cref="ActionControlBase"/> instances that are exposed to the action's user.
        /// </summary>
        /// <returns>List of <see cref="ActionControlBase"/> objects for the action.</returns>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            // No panels are shown before the subparts are set up, because _actCtrl and the path
            // are not ready yet.
            if (Stage < StageSubparts)
                return new List<ActionControlBase>();

            List<ActionControlBase> actionControlBases = base.CreateExposedActionList();
            actionControlBases.Add(new QUADATO.Harness.Primitives.ActionControls.ActionControlCustom("stringid", _actCtrl as Control));
            actionControlBases.Add(new QUADATO.Harness.Primitives.ActionControls.ActionControlCustom("aLen", "AlgControl", (Control)CreateAndSetupInterpolationAlgorithmControl()));
            return actionControlBases;
        }

        /// <summary>
        /// Updates the current command's description based on the current stage.
        /// </summary>
        protected override void UpdateDescription()
        {
            string description = String.Empty;
            switch (Stage)
            {
                case StagePath:
                    if (_cmdCC.Count > 0 && _cmdCC[_cmdCC.Count - 1].IsWorking) description = ((ICableSubcmdDescription)_cmdCC[_cmdCC.Count - 1]).GetDescription(_activeEntity.IsTopEntity() ? OccCablesSubpartGraph.SIDE.Both : Side);
                    break;
                case StageConnectWires:
                    description = QUADATO.Harness.Common.Singleton<LRS>.Instance["Commands", "csdForkedConnectWires", "csdForkedConnectWires"];
                    break;
            }
            this.SetDescription(description);
        }
  #pragma warning disable CS0672 // Member overrides obsolete member
        protected override Operators.Lib3D.Base3DOper CreateOperator()
  #pragma warning restore CS0672 // Member overrides obsolete member
        {
            return null;
        }

        /// <summary>
        /// Handles the event when the connection form is closed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="OK">True if the form is closed with OK result; otherwise, false.</param>
        protected override void _frm_FormClosed(object sender, bool OK)
        {
            if (OK)
            {
                SetStage(StageFinish);
            }
            else
            {
                CleanUpConnectForm();
                Break();
            }
        }

        /// <summary>
        /// Gets the wires termination as a dictionary mapping subparts to their input and output pins.
        /// </summary>
        /// <returns>Dictionary mapping <see cref="IOccCablesSubpart"/> instances to another dictionary mapping the side of the wire to an instance of <see cref="IOccPin"/>.</returns>
        protected override Dictionary<IOccCablesSubpart, Dictionary<OccCablesSubpartGraph.SIDE, IOccPin>> GetWiresTermination()
        {
            // Only wires with a pin on at least one end are returned. Unterminated wires are left
            // out.
            Dictionary<IOccCablesSubpart, Dictionary<OccCablesSubpartGraph.SIDE, IOccPin>> res = new Dictionary<IOccCablesSubpart, Dictionary<OccCablesSubpartGraph.SIDE, IOccPin>>();
            foreach (IOccWire wire in Cable.GetWires())
            {
                res.Add(wire, new Dictionary<OccCablesSubpartGraph.SIDE, IOccPin>());
                res[wire].Add(OccCablesSubpartGraph.SIDE.Left, GetTerminationRecursive<IOccPin>(wire, OccCablesSubpartGraph.SIDE.Left, true, false));
                res[wire].Add(OccCablesSubpartGraph.SIDE.Right, GetTerminationRecursive<IOccPin>(wire, OccCablesSubpartGraph.SIDE.Right, true, false));
                if (res[wire][OccCablesSubpartGraph.SIDE.Left] == null && res[wire][OccCablesSubpartGraph.SIDE.Right] == null) res.Remove(wire);
            }
            return res;
        }

        /// <summary>
        /// Handles the input point for a 3D cable constructor, adding a point to the command and its associated entities.
        /// </summary>
        /// <param name="point">The 3D point to add to the command and its associated entities.</param>
        protected override void HandlePointInput(Point3 point)
        {
            if (ActiveCommand is CmdD3DCableConstructor cmd)
            {
                cmd.AddPointFromCmdPanel(point);
            }
        }

        /// <summary>
        /// Determines whether the connector shape is acceptable based on the sorted occurrences of the connector.
        /// </summary>
        /// <param name="mappedOccurrences">The sorted occurrences of the connector to be checked.</param>
        /// <returns>
        /// True if the connector shape is acceptable (either has a simple pin or a rounded super pin), otherwise false.
        /// </returns>
        protected override bool IsConnectorShapeAcceptable(SortedOccsConnector mappedOccurrences)
        {
            return mappedOccurrences.HasSimplePins || mappedOccurrences.HasRoundedSuperpin;
        }

        /// <summary>
        /// Retrieves a array of three <see cref="Point3"/> objects used for dimension helper calculations.
        /// </summary>
        /// <returns>An array of three <see cref="Point3"/> objects, or null if the active command is invalid.</returns>
        protected override Point3[] Get3PointsForDimHelper()
        {
            if (ActiveCommand.ObjectIs<CmdD3DCableConstructor>())
            {
                return ((CmdD3DCableConstructor)ActiveCommand).Get3PointsForDimHelper_internal();
            }
            return null;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the construction is relative to its base.
        /// </summary>
        /// <value>True if the construction is relative to its base; otherwise, false.</value>
        internal override bool RelativeConstruction
        {
            get => ActiveCommand.ObjectIs<CmdD3DCableConstructor>() ? ((CmdD3DCableConstructor)ActiveCommand).RelativeConstruction : base.RelativeConstruction;
            set
            {
                if (ActiveCommand.ObjectIs<CmdD3DCableConstructor>())
                {
                    ((CmdD3DCableConstructor)ActiveCommand).RelativeConstruction = value;
                }
            }
        }

        /// <summary>
        /// Sets up and runs a command based on the current stage of a forked cable design process.
        /// </summary>
        protected override void SetUpAndRunCommand()
        {
            Command cmd = null;

            // A connector mapped to this side that has not yet been placed is placed before any
            // routing.
            if (IsConnMappedToSide(Side) && !IsConnPlaced(Side) && !_ignoreMappedConnectors)
            {
                cmd = GetCableMappingPlaceCommand(Side);
            }
            else
            {
                IOccCablesSubpart current = _activeEntity;
                OccControlPoint cp = GetActiveControlPoint(current.GetParentEntity(), current.IsTopEntity() ? OccCablesSubpartGraph.SIDE.Both : Side);
                if (CanAutoFinish(current, Side))
                {
                    cmd = CreateCmdAutoFinish(current, cp, Side);
                }
                else
                {
                    cmd = CreateCmdCreateCable(current, cp, Side);
                }
                HighlightPoint(cp);
            }

            RunCommand(cmd);
        }

        /// <summary>
        /// Creates a command to create a cable between a given subpart and control point.
        /// </summary>
        /// <param name="subpart">The subpart of the cable.</param>
        /// <param name="cp">The control point of the cable.</param>
        /// <param name="side">The side of the cable (<see cref="OccCablesSubpartGraph.SIDE.Left"/> or <see cref="OccCablesSubpartGraph.SIDE.Right"/>).</param>
        /// <returns>A <see cref="BaseActionCmd"/> instance representing the created cable.</returns>
        private BaseActionCmd CreateCmdCreateCable(IOccCablesSubpart subpart, OccControlPoint cp, OccCablesSubpartGraph.SIDE side)
        {
            CmdD3DCableConstructor cmdCC;
            bool isConnPart = false;
            // A mapped connector affects the top entity from either side, because the top entity
            // spans both ends.
            if (IsConnMappedToSide(Side) || (subpart.IsTopEntity() && IsConnMappedToSide(OpositeSide)))
            {
                if (!_ignoreMappedConnectors)
                {
                    // A wire mapped as not connected gets a dummy pin end, shown by the DummyPin
                    // icon.
                    isConnPart = IsWireNotConnected(subpart, Side);
                    cmdCC = new CmdD3DCableConstructor(_organizer as FlexDesigner, _sortedSubparts[subpart], cp, CanHighlightOcc, isConnPart, Side, RuntimeEnvironment);
                }
                else
                {
                    cmdCC = new CmdD3DCableConstructor(_organizer as FlexDesigner, _sortedSubparts[subpart], cp, null, false, Side, RuntimeEnvironment);
                }
            }
            else
            {
                cmdCC = new CmdD3DCableConstructor(_organizer as FlexDesigner, _sortedSubparts[subpart], cp, null, false, Side, RuntimeEnvironment);
            }
            if (isConnPart)
                _actCtrl.ChangeIcons(Side, IconType.DummyPin);
            else
                _actCtrl.ChangeIcons(Side, IconType.Node);
            _faceOffset = subpart.Radius;
            cmdCC.FaceOffset = FaceOffset;
            cmdCC.HelperType = this.HelperType;
            // Routing the top entity from END inserts points at the end side.
            if (_activeEntity.IsTopEntity() && Side == OccCablesSubpartGraph.SIDE.Right)
                cmdCC._InsertPoints = true;
            cmdCC.__masterCmd = this;
            return cmdCC;
        }

        /// <summary>
        /// Creates a command to automatically finish a <see cref="IOccCablesSubpart"/> control point.
        /// </summary>
        /// <param name="subpart">The subpart of the occurrence to be finished.</param>
        /// <param name="cp">The control point of the occurrence.</param>
        /// <param name="side">The side of the occurrence (start or end).</param>
        /// <returns>
        /// A <see cref="BaseActionCmd"/> object representing the command to automatically finish an control point.
        /// </returns>
        private BaseActionCmd CreateCmdAutoFinish(IOccCablesSubpart subpart, OccControlPoint cp, OccCablesSubpartGraph.SIDE side)
        {
            return new CmdD3DAutoFinishSubpart(Designer, _sortedSubparts[subpart], cp, GetMapping(subpart, side), side, RuntimeEnvironment);
        }

        /// <summary>
        /// Performs post-command processing after a command has been executed.
        /// </summary>
        /// <param name="cmd">
        /// The <see cref="Command"/> object that was executed.
        /// </param>
        protected override void AfterCmdExecute(Command cmd)
        {
            if (cmd.IsFinished)
            {
                if (cmd is CmdD3DCableConstructor cc)
                {
                    // A finished constructor records its cylinder so that later lookups treat this
                    // subpart and side as done. Top entities are keyed under BOTH.
                    _doneParts.Add(new SubpartSidePair(_activeEntity, _activeEntity.IsTopEntity() ? OccCablesSubpartGraph.SIDE.Both : Side), cc.CreatedRnd);
                    if (cc.MultiLayerPoint != null)
                    {
                        // A multi-layer point created by this step replaces its ancestor point in
                        // every constructor of this command, so earlier branches stay attached to
                        // the shared point.
                        foreach (CmdD3DCableConstructor cmdCC in _cmdCC.OfType<CmdD3DCableConstructor>())
                        {
                            cmdCC.ChangePoints(cc.MultiLayerPtAncestor, cc.MultiLayerPoint);
                        }
                        HighlightPoint(cc.MultiLayerPoint);
                    }
                    // Once the top entity is routed, work continues from the other end.
                    if (_activeEntity.IsTopEntity()) Side = OpositeSide;
                }

                IOccCablesSubpart next = GetNextSubpart(Side, _activeEntity);
                // No more work on this side: the side just finished is disabled and routing
                // restarts from the beginning of the opposite side.
                if (next == null && _actCtrl.EnabledSides.TestFlag(OpositeSide))
                {
                    _actCtrl.EnabledSides &= ~(_activeEntity.IsTopEntity() ? OpositeSide : Side);
                    Side = OpositeSide;
                    next = GetNextSubpart(Side, null);
                }

                // A top entity already terminated at a pin on the far side leaves nothing to route
                // there.
                if (_activeEntity.IsTopEntity() && GetTerminationRecursive<IOccPin>(_activeEntity, OpositeSide) != null)
                    _actCtrl.EnabledSides &= ~OpositeSide;

                _actCtrl.EnableNodes(AreSubpartsDone(Side));

                // Order of fallbacks: next subpart, then placing a mapped connector on this side,
                // then on the opposite side, and only then the wire connection dialog.
                if (next != null)
                {
                    _actCtrl.ActiveEntity = next;
                    _activeEntity = next;
                    SetStage(StagePath);
                }
                else if (IsConnMappedToSide(Side) && !IsConnPlaced(Side))
                {
                    SetStage(StagePath);
                }
                else if (IsConnMappedToSide(OpositeSide) && !IsConnPlaced(OpositeSide))
                {
                    Side = OpositeSide;
                    SetStage(StagePath);
                }
                else
                {
                    SetStage(StageConnectWires);
                }
            }
            else
            {
                // A constructor that did not finish is dropped. A side switch restarts the current
                // stage, and any other cancel breaks the whole command unless a break is already
                // running.
                _cmdCC.RemoveAt(_cmdCC.Count - 1);
                _actCtrl.EnableNodes(AreSubpartsDone(Side));
                if (!_breaking)
                {
                    if (_sideChange)
                        SetStage(Stage);
                    else
                        Break();
                }
            }
        }

        /// <summary>
        /// Sets the stage of the placement process.
        /// </summary>
        /// <param name="stage">The new stage to set.</param>
        protected void SetStage(int stage)
        {
            Stage = stage;
            switch (stage)
            {
                case StageBrowse:
                    if (!BrowseForCable())
                    {
                        Break();
                        break;
                    }
                    else
                    {
                        RelationsContructor.SetupCable(_organizer, (SortedOccsCable)_sortedOccs, false);
                    }
                    // A cable without a top subpart has nothing to route.
                    if (TopParts.Count == 0)
                    {
                        FlexMessageBox.Info(FlexMessageBox.Buttons.OK, "Commands", "errEmptyCableNotSupported");
                        Break();
                    }
                    else
                    {
                        SetUpActionControl();
                        SetStage(StageSubparts);
                    }
                    break;
                case StageSubparts:
                    _cmdCC.Clear();
                    GenerateSubpartsOrder(out _subParts, out _spIndices);
                    (_sortedOccs as SortedOccsCableSubpartBase)?.GeneratedSortedSubPartsDict(_sortedSubparts);
                    if (_subParts == null || _subParts.Count == 0)
                    {
                        Break();
                    }
                    else
                    {
                        _activeEntity = _subParts[0];
                        _actCtrl.ActiveEntity = _activeEntity;
                        SetStage(StagePath);
                    }
                    break;
                case StagePath:
                    SetUpAndRunCommand();
                    break;
                case StageConnectWires:
                    CleanUpActionControl();
                    if (!SetUpConnectForm())
                    {
                        SetStage(StageFinish);
                    }
                    // Returns without reloading the actions, since the dialog now owns
                    // interaction; StageFinish is reached from its OK.
                    return;
                case StageFinish:
                    CleanUpConnectForm();
                    // Dummy pins are added to the organizer before their relations are built.
                    ForeachDummyPin(_frm.CreatedDummyPins, DP_OrgAdd);
                    ForeachDummyPin(_frm.CreatedDummyPins, DP_CreateRelations);
                    ConnectAssignedWires(_frm.AssignedWires);
                    CreateNodeRelations(_subParts.ConvertAll(Core.Utils.Utils.ConvertAs<BaseOccurrence>));
                    Finish();
                    break;
            }
            // Skipped during a side switch, since the stage is re-entered at once, and after
            // disposal.
            if (!_disposed && IsWorking && !_sideChange)
                ReloadActions();
        }

        // Virtual method to be overridden in derived class.
        protected virtual void GenerateSubpartsOrder(out List<IOccCablesSubpart> list, out Dictionary<IOccCablesSubpart, int> dict)
        {
            GenerateSubpartsOrderDFS(out list, out dict);
        }

        /// <summary>
        /// Each top part is added first, followed by all its descendants, so index 0 is always a
        /// top entity.
        /// </summary>
        private void GenerateSubpartsOrderDFS(out List<IOccCablesSubpart> list, out Dictionary<IOccCablesSubpart, int> dict)
        {
            list = new List<IOccCablesSubpart>();
            dict = new Dictionary<IOccCablesSubpart, int>();
            Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>> cableStruct = CableForked.GetSubpartsStructure();
            foreach (OccCablesSubpartGraph top in TopParts)
            {
                AddSubpartRec(ref list, ref dict, top, cableStruct);
            }
        }
        /// <summary>
        /// Pre-order DFS: each subpart's index in the list is stored in dict. cableStruct must hold
        /// an entry for every subpart, including leaves, or the indexer throws. A subpart reached
        /// twice would throw in dict.Add.
        /// </summary>
        private void AddSubpartRec(ref List<IOccCablesSubpart> list, ref Dictionary<IOccCablesSubpart, int> dict, IOccCablesSubpart subpart, Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>> cableStruct)
        {
            dict.Add(subpart, list.Count);
            list.Add(subpart);
            foreach (IOccCablesSubpart child in cableStruct[subpart])
            {
                AddSubpartRec(ref list, ref dict, child, cableStruct);
            }
        }

        /// <summary>
        /// Scans _subParts in DFS order from beginWith, or from 0 when beginWith is null or
        /// unknown. It returns the first subpart not yet routed on this side whose parent is
        /// top-level or already routed or terminated there, so children always come after their
        /// parent.
        /// </summary>
        private IOccCablesSubpart GetNextSubpart(OccCablesSubpartGraph.SIDE side, IOccCablesSubpart beginWith)
        {
            int start = 0;
            if (beginWith != null && _spIndices.ContainsKey(beginWith)) start = _spIndices[beginWith];
            if (_subParts != null)
            {
                for (int i = start; i < _subParts.Count; i++)
                {
                    IOccCablesSubpart subpart = _subParts[i];
                    if (!SubpartDonePartialy(subpart, side))
                    {
                        if (subpart.GetParentEntity() == null || SubpartDonePartialy(subpart.GetParentEntity() as OccCablesSubpartGraph, side))
                        {
                            return subpart;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A subpart counts as done on a side if it has a cylinder there, or if its parent already
        /// ends at a pin on that side, since then nothing is left to route.
        /// </summary>
        private bool SubpartDonePartialy(IOccCablesSubpart subpart, OccCablesSubpartGraph.SIDE side)
        {
            if (IsDoneDict(subpart, side)) return true;
            IOccCablesSubpart parent = subpart.GetParentEntity();
            if (parent == null) return false;
            return GetTerminationRecursive<IOccPin>(parent, side) != null;
        }

        /// <summary>
        /// Top entities are recorded under BOTH, so either side counts as done once the top
        /// cylinder exists.
        /// </summary>
        private bool IsDoneDict(IOccCablesSubpart subpart, OccCablesSubpartGraph.SIDE side) => IsInDict(subpart, side) || (subpart.IsTopEntity() && IsInDict(subpart, OccCablesSubpartGraph.SIDE.Both));

        private Dictionary<IOccCablesSubpart, bool> AreSubpartsDone(OccCablesSubpartGraph.SIDE side)
        {
            Dictionary<IOccCablesSubpart, bool> res = new Dictionary<IOccCablesSubpart, bool>();
            if (_subParts != null)
            {
                foreach (IOccCablesSubpart subpart in _subParts)
                {
                    res.Add(subpart, SubpartDonePartialy(subpart, side));
                }
            }
            return res;
        }

        /// <summary>
        /// Determines whether a subpart has a cylinder on the specified side.
        /// </summary>
        /// <param name="subpart">The subpart to check.</param>
        /// <param name="side">The side to check (start or end).</param>
        /// <returns>True if the subpart has a cylinder on the specified side, false otherwise.</returns>
        public bool HasSideCylinder(IOccCablesSubpart subpart, OccCablesSubpartGraph.SIDE side)
        {
            return GetCylinder(subpart, side) != null;
        }

        /// <summary>
        /// Climbs towards the root until an ancestor has a cylinder on this side, and returns its
        /// end point as the start for the next routing. It returns null when no ancestor is routed
        /// yet.
        /// </summary>
        private OccControlPoint GetActiveControlPoint(IOccCablesSubpart subpart, OccCablesSubpartGraph.SIDE side)
        {
            if (subpart == null) return null;
            R3DPolycylinderBendChecking cb = GetCylinder(subpart, side);
            if (cb != null)
                return GetCylPoint(subpart, cb, !subpart.IsTopEntity() || side == OccCablesSubpartGraph.SIDE.Right);
            else
                return GetActiveControlPoint(subpart.GetParentEntity(), side);
        }

        private void SetUpActionControl()
        {
            _actCtrl.ClearTree();
            foreach (OccCablesSubpartGraph top in TopParts)
            {
                _actCtrl.FillData(CableForked.GetSubpartsStructure(), top);
            }
            _actCtrl.SideChanged += _actCtrl_SideChanged;
            OccCablesSubpartGraph.SIDE enabled = 0;
            if (IsConnMappedToSide(OccCablesSubpartGraph.SIDE.Left)) enabled |= OccCablesSubpartGraph.SIDE.Left;
            if (IsConnMappedToSide(OccCablesSubpartGraph.SIDE.Right)) enabled |= OccCablesSubpartGraph.SIDE.Right;
            if (enabled != 0)
            {
                _actCtrl.ChangeIcons(enabled, IconType.Connector);
            }
        }

        private void CleanUpActionControl()
        {
            _actCtrl.SideChanged -= _actCtrl_SideChanged;
            _actCtrl.ClearTree();
        }

        /// <summary>
        /// Switching sides moves the active entity to the next subpart after the first routed
        /// ancestor on the new side, or to the first routable one. _sideChange makes
        /// AfterCmdExecute restart the stage instead of breaking.
        /// </summary>
        private void _actCtrl_SideChanged(object sender, EventArgs e)
        {
            IOccCablesSubpart current = _activeEntity;
            if (!_activeEntity.IsTopEntity())
            {
                while (current != null)
                {
                    if (HasSideCylinder(current, Side) && !current.IsTopEntity())
                    {
                        current = GetNextSubpart(Side, current);
                        break;
                    }
                    current = current.GetParentEntity() as OccCablesSubpartGraph;
                }
                if (current == null)
                    current = GetNextSubpart(Side, null);

                _activeEntity = current;
                _actCtrl.ActiveEntity = _activeEntity;
            }


            _sideChange = true;
            // Assumes a sub-command is running, so _cmdCC is not empty here.
            Command cc = _cmdCC[_cmdCC.Count - 1];
            if (cc is CmdD3DPlaceConnectorWithoutBrowse) ((CmdD3DPlaceConnectorWithoutBrowse)cc).Break(true);
            else cc.Break();
            _sideChange = false;

            RenderControl();
        }

        protected override bool CanHighlightOcc(BaseOccurrence occ)
        {
            // For a top entity that already has control points, highlighting targets the opposite
            // end.
            OccCablesSubpartGraph.SIDE side = _activeEntity.IsTopEntity() && ((OccControlPath)_activeEntity).CPCount > 0 ? OpositeSide : Side;
            if (!IsConnMappedToSide(side)) //Cylinder to Connector
            {
                // Without a mapped connector, any valid target is allowed except the connector on
                // the other end.
                return CmdD3DCableConstructor.IsHighlightableOcc(Designer, _activeEntity, occ) && !GetConnOccs(GetOposite(side)).Contains(occ);
            }

            List<BaseOccurrence> allowed = new List<BaseOccurrence>(GetConnOccs(side));

            allowed.RemoveAll((bo) => !(bo is OccConnector || bo is OccPin));
            if (!allowed.Contains(occ))
                return false;

            BaseOccurrence mapping = GetMapping(_activeEntity, side);

            if (mapping == null)
            {
                if (IsWireNotConnected(_activeEntity, side)) return false;
                if (occ is OccPin asPin && !(asPin is OccFlatSuperPin))
                {
                    // An unmapped wire may end on any non-flat pin of an allowed connector, or on
                    // a free connection pin.
                    if (allowed.Contains(asPin.Connector) || (asPin.Connector == null && asPin is OccConnectionPin)) mapping = occ;
                }
                if (mapping == null)
                    return false;
            }

            if (mapping.GetType() == typeof(OccPin))
            {
                // Exactly OccPin, not a subclass: the pin itself, or its connector when that
                // connector has exactly one pin, is accepted only for wire-like subparts.
                if (mapping == occ || (_organizer.GetMasterOccsFirstIs<OccConnector>(mapping) == occ && _organizer.GetSlavedOccsIs<OccPin>(occ).CountIs(1)))
                    return CmdD3DCableConstructor.IsAsWire(_activeEntity as BaseOccurrence);
            }
            if (mapping != occ)
            {
                if (mapping is IOccPin asMapPin)
                {
                    // The mapping may point to a pin while the click hits its super pin or its
                    // connector.
                    return asMapPin.SuperPin == occ || asMapPin.Connector == occ; //Mapped pin is occurrence.
                }
                return false;
            }
            return true;
        }

        private bool IsWireNotConnected(IOccCablesSubpart subpart, OccCablesSubpartGraph.SIDE side)
        {
            return CmdD3DCableConstructor.IsWire(subpart as BaseOccurrence) && _connMappings.ContainsKey(subpart.LibID) && _connMappings[subpart.LibID].ContainsKey(side) && _connMappings[subpart.LibID][side] == MAP_NC;
        }

        private BaseOccurrence GetMapping(IOccCablesSubpart subpart, OccCablesSubpartGraph.SIDE side)
        {
            if (subpart is OccWireBase)
            {
                if (_connMappings.ContainsKey(subpart.LibID) && _connMappings[subpart.LibID].ContainsKey(side))
                {
                    SortedOccurrencesCS connOccs = GetConnOccs(side);
                    List<SortedOccsConnector> allConnectors;
                    if (connOccs is SortedOccsAssembly asAssembly)
                        allConnectors = asAssembly.Connectors;
                    else
                        allConnectors = new List<SortedOccsConnector>() { connOccs as SortedOccsConnector };
                    foreach (SortedOccsConnector conn in allConnectors)
                    {
                        BaseOccurrence connector = conn.Occurrence;
                        foreach (BaseOccurrence pin in conn) //All connector's pins
                        {
                            if (pin is IOccPin asPin && asPin.PinInfo != null && CableConnectorMappingHelper.CheckMappingByID(_connMappings[subpart.LibID][side], asPin.PinInfo.ID, connector.__OriginalRendID) //The cable part is mapped to the exact pin.
                                || pin is OccDummyPinVirtual && CableConnectorMappingHelper.CheckMappingByID(_connMappings[subpart.LibID][side], pin.ID, connector.__OriginalRendID))
                            {
                                return pin;
                            }
                        }
                    }
                }
                return null;
            }
            OccSuperPin mapping = null;
            // A non-wire subpart maps to a super pin only when every child maps to a virtual pin
            // of that same super pin. It returns null otherwise, and also when there are no
            // children.
            foreach (IOccCablesSubpart subSubp in _organizer.GetSlavedOccsIs<IOccCablesSubpart, IOccCablesSubpart>(subpart as BaseOccurrence))
            {
                BaseOccurrence cur = GetMapping(subSubp, side);
                if (!(cur is OccVirtualPin)) return null;
                if (mapping == null)
                    mapping = (cur as IOccPin).SuperPin;
                else if (mapping != (cur as IOccPin).SuperPin)
                    return null;
            }
            return mapping;
        }

        /// <summary>
        /// Automatic finishing needs a placed, mapped connector and a pin resolved for this
        /// subpart.
        /// </summary>
        private bool CanAutoFinish(IOccCablesSubpart subpart, OccCablesSubpartGraph.SIDE side)
        {
            return IsConnMappedToSide(side) && IsConnPlaced(side) && CmdD3DCableConstructor.IsAsWire(subpart as BaseOccurrence) && GetMapping(subpart, side) != null;
        }

        private IPropertyBarControl CreateAndSetupInterpolationAlgorithmControl()
        {
            // The control is loaded by type name, so this assembly does not reference the designer
            // assembly.
            string controlType = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlPathInterpolationAlgorithm, QUADATO.Harness.Designer"; //Prevent the designer dependency.
            _algorithmControl = BaseActionCmd.CreateControlByName(controlType);

            if (CreatedPath != null)
            {
                ActiveCommandPlaceCylindricalPath.LoadInterpolationAlgorithm();
                _algorithmControl.SetValue(new object[] { CreatedPath.PathInterpolationAlgUI }, new object[] { CreatedPath });
            }
            _algorithmControl.ValueChanged += OnAlgorithmControlValueChanged;

            return _algorithmControl;
        }

        private void OnAlgorithmControlValueChanged(object sender, EventArgs eventArgs)
        {
            if (!(_organizer is FlexDesigner designer))
                return;

            if (CreatedPath == null)
                return;

            if (_algorithmControl?.PrepareValueForSetToObj(CreatedPath.PathInterpolationAlgUI) is PathInterpolationAlgorithm value)
            {
                CreatedPath.SetInterpolationAlgorithm(value, true);
                // The chosen algorithm is also stored as the designer default.
                designer.Settings.PathInterpolationAlg = value.Algorithm;

                ReloadActions();
            }

        }

        /// <summary>
        /// Calculates the opposite side of the provided cable subpart side.
        /// </summary>
        /// <param name="side">The given cable subpart side.</param>
        /// <returns>The opposite side of the provided cable subpart.</returns>
        public static OccCablesSubpartGraph.SIDE GetOposite(OccCablesSubpartGraph.SIDE side)
        {
            // SIDE is used as flags: XOR with BOTH flips START and END, so if BOTH is START|END,
            // GetOposite(START) is END and GetOposite(BOTH) is 0. A side of 0 stays BOTH after the
            // flip, so callers should pass a single side.
            return side ^ OccCablesSubpartGraph.SIDE.Both;
        }

        /// <summary>
        /// Retrieves the side of the given subpart.
        /// </summary>
        /// <param name="subpart">The subpart whose side is retrieved.</param>
        /// <param name="side">The side wanted.</param>
        /// <param name="getCylinderByCP">Whether to get the cylinder by control point.</param>
        /// <returns>The <see cref="R3DPolycylinderBendChecking"/> object representing the side of the subpart, or null if it does not exist.</returns>
        public static R3DPolycylinderBendChecking GetCylinder(IOccCablesSubpart subpart, OccCablesSubpartGraph.SIDE side, bool getCylinderByCP = false)
        {
            // Top entities have one cylinder shared by both sides, so any side is looked up as
            // BOTH.
            if (subpart.IsTopEntity()) side = OccCablesSubpartGraph.SIDE.Both; //Top entity
            if (getCylinderByCP)
            {
                // Lookup by control point applies only to a single side of a control path.
                // Otherwise it falls through to the _doneParts lookup.
                if (subpart is OccControlPath occp && side != OccCablesSubpartGraph.SIDE.Both)
                {
                    return occp.GetCylinderbyControlPoint(OccNode.GetPoint(occp, GetNodeBySide(subpart as BaseOccurrence, side)));
                }
            }

            if (IsInDict(subpart, side))
            {
                return _doneParts[new SubpartSidePair(subpart, side)];
            }
            else
                return null;
        }

        /// <summary>
        /// Checks if the given <paramref name="subpart"/> associated with the specified <paramref name="side"/> is present in the dictionary of done parts.
        /// </summary>
        /// <param name="subpart">The <see cref="IOccCablesSubpart"/> to check.</param>
        /// <param name="side">The OccCablesSubpartGraph.SIDE to check.</param>
        /// <returns>True if the parameters are found in the dictionary, false otherwise.</returns>
        public static bool IsInDict(IOccCablesSubpart subpart, OccCablesSubpartGraph.SIDE side)
        {
            return _doneParts?.ContainsKey(new SubpartSidePair(subpart, side)) ?? false;
        }

        /// <summary>
        /// Gets a <see cref="OccControlPoint"/> of a subpart's cylinder.
        /// </summary>
        /// <param name="subpart">The <see cref="IOccCablesSubpart"/> instance.</param>
        /// <param name="cyl">The <see cref="R3DPolycylinderBendChecking"/> instance.</param>
        /// <param name="last"><see langword="true"/> if called for "END" side, <see langword="false"/> if "START" side.</param>
        /// <returns>A <see cref="OccControlPoint"/> object of the cylinder, null if there are no points.</returns>
        public static OccControlPoint GetCylPoint(IOccCablesSubpart subpart, R3DPolycylinderBendChecking cyl, bool last)
        {
            List<OccControlPoint> points = (subpart as OccControlPath).GetControlPoints(cyl.ID);
            // Returns null when the cylinder has no control points. last picks the END point and
            // false picks the START point.
            return points.Count > 0 ? points[last ? points.Count - 1 : 0] : null;
        }

        /// <summary>
        /// Creates a new instance of the form used to connect the wires of a forked cable.
        /// </summary>
        /// <param name="dsg">Instance of <see cref="FlexDesigner"/> where to get the implementation.</param>
        /// <returns>An instance of <see cref="CmdD3DPlaceCableBase.IfrmConnectWires"/> implementation.</returns>
        public static CmdD3DPlaceCableBase.IfrmConnectWires GetConnectionForm(FlexDesigner dsg)
        {
            return dsg.CurrentView.UserControlFactory_Create<CmdD3DPlaceCableBase.IfrmConnectWires>(UIObject.frm_Designer_ConnectCableWires);
        }

        /// <summary>
        /// Gets a new control used by for forked cables.
        /// </summary>
        /// <param name="dsg">Active designer.</param>
        /// <param name="side">Side the control is for.</param>
        /// <returns>Control to be shown in the action.</returns>
        public static IForkedCableControl GetFCableControl(FlexDesigner dsg, OccCablesSubpartGraph.SIDE side)
        {
            return dsg.CurrentView.UserControlFactory_Create<IForkedCableControl>(UIObject.ctrl_Designer_ForkedPathPlace, side);
        }

        /// <summary>
        /// Retrieves the termination of a cable subpart for a given side and optionally retrieves the deepest pin recursively.
        /// </summary>
        /// <typeparam name="T">The type of termination to retrieve.</typeparam>
        /// <param name="subpart">The cable subpart.</param>
        /// <param name="side">The side of the termination.</param>
        /// <param name="preferNodePin">Indicates if preferring node pins.</param>
        /// <param name="ignoreSpecialTermination">Indicates if ignoring special terminations.</param>
        /// <param name="getCylinderByCP">Indicates if getting cylinders by control point.</param>
        /// <returns>The termination object if found; otherwise, null.</returns>
        public static T GetTermination<T>(IOccCablesSubpart subpart, OccCablesSubpartGraph.SIDE side, bool preferNodePin = true, bool ignoreSpecialTermination = true, bool getCylinderByCP = false) where T : class
        {
            if (subpart == null) return default(T);
            R3DPolycylinderBendChecking cyl = GetCylinder(subpart, side, getCylinderByCP);
            // A top entity with no cylinder recorded in _doneParts falls back to its first
            // polycylinder, so it can still give a control point before it is routed.
            if (cyl == null && subpart.IsTopEntity()) cyl = ((OccControlPath)subpart).GetPolycylinders().FirstOrDefault(); //If no termination, take first occurence in the list.
            if (cyl == null) return GetSpecialTermination();

            T result = null;
            if (preferNodePin)
            {
                OccNode node = GetNodeBySide(subpart as BaseOccurrence, side);
                if (node != null)
                {
                    result = node.GetConnectedPin(false) as T;
                }
            }
            // Order of preference: the pin connected at the node, then the shield wire's
            // termination, then the first or last control point of the cylinder. The last point is
            // used for non-top subparts and for the END side of a top entity.
            return result ?? GetSpecialTermination() ?? GetCylPoint(subpart, cyl, !subpart.IsTopEntity() || side == OccCablesSubpartGraph.SIDE.Right) as T;

            T GetSpecialTermination()
            {
                if (!ignoreSpecialTermination)
                {
                    // For a conductive shield, the termination of its shield wire is used, so a
                    // shield counts as terminated if its wire is.
                    if (subpart is OccCablesShieldGraphCond cond && cond.ShieldWire is OccShieldWire shield)
                    {
                        return GetTermination<T>(shield, side, preferNodePin, true);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Retrieves the termination of a cable subpart recursively for a given side.
        /// </summary>
        /// <typeparam name="T">The type of termination to retrieve.</typeparam>
        /// <param name="subpart">The cable subpart.</param>
        /// <param name="side">The side of the termination.</param>
        /// <param name="preferNodePin">Indicates if preferring node pins.</param>
        /// <param name="ignoreSpecialTermination">Indicates if ignoring special terminations.</param>
        /// <param name="getCylinderByCP">Indicates if getting cylinders by control point.</param>
        /// <returns>The termination if found recursively; otherwise, null.</returns>
        public static T GetTerminationRecursive<T>(IOccCablesSubpart subpart, OccCablesSubpartGraph.SIDE side, bool preferNodePin = true, bool ignoreSpecialTermination = true, bool getCylinderByCP = false) where T : class
        {
            T res = null;
            // Walks from the subpart up through its parents until a termination is found. Only the
            // first level may use the special shield termination; every parent is checked with
            // ignoreSpecialTermination forced to true.
            while (subpart != null && res == null)
            {
                res = GetTermination<T>(subpart, side, preferNodePin, ignoreSpecialTermination, getCylinderByCP);
                subpart = subpart.GetParentEntity();
                // Set after the first lookup, so a shield wire is consulted only for the subpart
                // that was asked about, never for its ancestors.
                ignoreSpecialTermination = true;
            }
            return res;
        }

        /// <summary>
        /// Replaces conductive shield with a non-conductive shield in a cable based on certain criteria.
        /// </summary>
        /// <param name="cable">The cable occurrence.</param>
        /// <param name="sortedSubparts">A dictionary mapping IOccCablesSubpart to SortedOccsCableSubpart.</param>
        /// <param name="sortedOccs">Sorted occurrences of the cable.</param>
        /// <param name="isNotConductive">A function to determine if a shield is not conductive.</param>
        /// <param name="cmdCC">A list of CmdD3DCableConstructor commands.</param>
        public static void ReplaceConductiveShieldToNonConductive(OccCableForked cable, Dictionary<IOccCablesSubpart, SortedOccsCableSubpart> sortedSubparts, SortedOccsCable sortedOccs, Func<OccCablesShieldGraphCond, bool> isNotConductive, List<Command> cmdCC = null)
        {
            // Gathers shields from the child lists only, so a shield that is itself a top part is
            // not considered.
            List<OccCablesShieldGraphCond> nonConductive = cable.GetSubpartsStructure().Values.SelectMany((l) => l).OfType<OccCablesShieldGraphCond>().Where(isNotConductive).ToList();

            if (nonConductive.Count > 0)
            {
                Dictionary<IOccCablesSubpart, List<CmdD3DCableConstructor>> validCmds = new Dictionary<IOccCablesSubpart, List<CmdD3DCableConstructor>>();
                if (cmdCC != null)
                {
                    foreach (Command cmd in cmdCC)
                    {
                        if (cmd is CmdD3DCableConstructor ccCmd)
                        {
                            if ((ccCmd.SubPart is OccCablesShieldGraphCond ocsgc && nonConductive.Contains(ocsgc)) || (ccCmd.SubPart is OccShieldWire os && nonConductive.Contains(os.ParentShield)))
                            {
                                if (!validCmds.ContainsKey(ccCmd.SubPart))
                                    validCmds.Add(ccCmd.SubPart, new List<CmdD3DCableConstructor>());
                                validCmds[ccCmd.SubPart].Add(ccCmd);
                            }
                        }
                    }
                }
                // Constructors for shield wires are removed from cmdCC because those wires are
                // disposed below. Constructors for the shield itself are kept and switched to the
                // new non-conductive occurrence.
                var sourceList = validCmds.Keys.OfType<OccShieldWire>().ToList();
                foreach (var shield in sourceList)
                {
                    foreach (var validcmd in validCmds[shield])
                    {
                        cmdCC.Remove(validcmd);
                    }
                }

                foreach (OccCablesShieldGraphCond ocsgc in nonConductive)
                {
                    if (ocsgc.ShieldWire is OccShieldWire shield)
                    {
                        // Disposes the shield wire together with its nodes, its slave occurrences
                        // other than pins, points and nodes, and only those control points that
                        // the shield does not share.
                        List<BaseOccurrence> toRemove = new List<BaseOccurrence>() { sortedSubparts[shield].EndNode.Occurrence, sortedSubparts[shield].StartNode.Occurrence };
                        IEnumerable<BaseOccurrence> cpToRemove = sortedSubparts[shield].ControlPoints.EmptyIfNull().WhereNot((cp) => sortedSubparts[ocsgc].ControlPoints.Any((pcp) => pcp.Occurrence.ID == cp.Occurrence.ID)).Select(so => so.Occurrence).EmptyIfNull();
                        toRemove.AddRange(shield.GetSlaveOccs().WhereNot((occ) => occ is IOccPin || occ is OccControlPoint || occ is OccNode));
                        toRemove.AddRange(cpToRemove);
                        toRemove.Add(shield);
                        sortedSubparts.Remove(shield);
                        sortedOccs.RemoveOccurrenceRec(shield);
                        toRemove.ForEach((occ) =>
                        {
                            if (occ != null)
                                occ.Dispose();
                        });
                    }
                    OccCablesShieldGraph newNonCond = ocsgc.ToNonConductive(true);
                    // Executes point conversions after the replacement so that end points match
                    // the new layering, and updates the sorted tree to the converted points.
                    foreach (var cmd in GetConvertPointCommandsForNonConductive(newNonCond))
                    {
                        cmd.Execute();
                        sortedOccs.ReplaceControlPointRec(new SortedOccsControlPoint() { Occurrence = (cmd as CmdD3DConvertPoint<OccEndPoint, R3DEndPoint>)?.PointFrom ?? (cmd as CmdD3DConvertPoint<OccMultiLayerEndPoint, R3DEndPoint>)?.PointFrom }, new SortedOccsControlPoint() { Occurrence = (cmd as CmdD3DConvertPoint<OccEndPoint, R3DEndPoint>)?.PointTarget ?? (cmd as CmdD3DConvertPoint<OccMultiLayerEndPoint, R3DEndPoint>)?.PointTarget });
                    }
                    if (validCmds.ContainsKey(ocsgc))
                    {
                        foreach (var validcmd in validCmds[ocsgc])
                        {
                            validcmd.SubPart = newNonCond;
                        }
                    }

                    // The sorted entry is moved to the new key before the old shield is disposed,
                    // so lookups by the new occurrence keep working.
                    sortedSubparts[ocsgc].Occurrence = newNonCond;

                    sortedSubparts.Add(newNonCond, sortedSubparts[ocsgc]);
                    sortedSubparts.Remove(ocsgc);
                    ocsgc.Dispose();
                }
            }
        }

        /// <summary>
        /// Retrieves the commands for converting points for a non-conductive shield occurrence.
        /// </summary>
        /// <param name="shieldOccurrence">The shield occurrence.</param>
        /// <returns>List of commands for converting points.</returns>
        public static List<IUndoable> GetConvertPointCommandsForNonConductive(OccCablesShieldGraph shieldOccurrence)
        {
            List<IUndoable> res = new List<IUndoable>();
            var endPoints = shieldOccurrence.ParentOrganizer.GetSlavedOccsIs<OccControlPoint>(shieldOccurrence).OfType<OccEndPoint>().Where(shieldOccurrence.IsMasterBundleOnPoint);
            IOccCablesSubpart[] subLayers = shieldOccurrence.GetSubparts(false).ToArray();
            FlexDesigner designer = shieldOccurrence.ParentOrganizer as FlexDesigner;
            foreach (OccEndPoint occEndPoint in endPoints)
            {
                // An end point is a branch or multi-layer point depending on whether a non-wire
                // sub-layer ends there, or whether some sub-path does not contain it.
                OccCableForked.CablePointType type = OccCableForked.GetCablePointType(occEndPoint, ocp => subLayers.WhereNotIsType(typeof(OccWire)).WhereNotNull().Any(sl => sl.OuterPoint1 == occEndPoint || sl.OuterPoint2 == occEndPoint) || subLayers.OfType<OccControlPath>().Any(sl => !sl.HasControlPoint(ocp.ID)));
                // Only points whose kind no longer matches their type are converted: a multi-layer
                // point to a plain end point, or a plain point on a branch to a multi-layer one.
                if (type == OccCableForked.CablePointType.MultiLayer && occEndPoint is OccMultiLayerEndPoint)
                {
                    CmdD3DConvertPoint<OccEndPoint, R3DEndPoint> cv = new CmdD3DConvertPoint<OccEndPoint, R3DEndPoint>(designer, occEndPoint.ID, true);
                    res.Add(cv);
                }
                else if (type == OccCableForked.CablePointType.MultiLayer && !(occEndPoint is OccMultiLayerEndPoint))
                {
                    CmdD3DConvertPoint<OccMultiLayerEndPoint, R3DEndPoint> cv = new CmdD3DConvertPoint<OccMultiLayerEndPoint, R3DEndPoint>(designer, occEndPoint.ID, true);
                    res.Add(cv);
                }
            }
            return res;
        }

        /// <summary>
        /// Updates dimensions, roots of occurrences in the sorted occurrences after replacing conductive shield.
        /// </summary>
        /// <param name="cable">The cable occurrence.</param>
        /// <param name="organizer">The flex base organizer.</param>
        /// <param name="parentRenderable">The parent renderable.</param>
        /// <param name="sortedOccs">The sorted occurrences.</param>
        /// <param name="updateTreeview">Whether the treeview should be updated.</param>
        public static void UpdateOccurrenceAfterReplaceConductive(OccCableForked cable, FlexBaseOrganizer organizer, IRenderable parentRenderable, SortedOccurrences sortedOccs, bool updateTreeview)
        {
            RelationsContructor rc = new RelationsContructor(organizer, true);
            rc.BeginUpdate();
            rc.CreateUpdateDimensionsRec(sortedOccs as SortedOccsControlPath);
            rc.EndUpdate();

            cable.CreateRoot(parentRenderable);
            sortedOccs.AllOccurrences.OfType<OccControlPath>().ForEach(cp => cp.CreateRoot(parentRenderable));

            organizer.ReloadOccInTreeview(cable, updateTreeview);
            (cable.GetTopCableEntity() as OccCablesSubpartGraph)?.ResetOuterPointsRecursive();
        }
        protected override OccControlPoint GetTerminationRecursive(BaseOccurrence subpart, OccCablesSubpartGraph.SIDE side)
        {
            return GetTerminationRecursive<OccControlPoint>(subpart as IOccCablesSubpart, side, false);
        }

        private static OccNode GetNodeBySide(BaseOccurrence subpart, OccCablesSubpartGraph.SIDE side)
        {
            return CmdD3DCableConstructor.GetNodeBySide(subpart.ParentOrganizer as FlexDesigner, subpart as OccControlPath, side);
        }

        /// <summary>
        /// Key of _doneParts. Being a struct, it compares by field values, so a new pair built from
        /// the same subpart and side finds the stored entry. Top entities are stored only under
        /// SIDE.BOTH.
        /// </summary>
        internal struct SubpartSidePair
        {
            public IOccCablesSubpart Subpart;
            public OccCablesSubpartGraph.SIDE Side;

            public SubpartSidePair(IOccCablesSubpart subpart, OccCablesSubpartGraph.SIDE side)
            {
                Subpart = subpart; Side = side;
            }
        }

    }
}
