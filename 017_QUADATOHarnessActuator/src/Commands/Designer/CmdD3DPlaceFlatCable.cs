/*
 * Places a flat cable from a library part by running a chain of sub-commands. First any mapped
 * start or end connector that is not yet placed is placed, then a single
 * CmdD3DFlatCableConstructor collects the path points, and last the connect form is shown.
 * SetUpAndRunCommand picks the next step. AfterCmdExecute calls it again after every finished
 * sub-command, or drops the newest entry of _cmdCC when that sub-command did not finish.
 * FaceOffset, RelativeConstruction, point input and the dimension helper forward to the
 * constructor when it is the active or newest sub-command. Finish adds dummy pins, connects the
 * assigned wires and relates wire nodes, while Break undoes everything created so far.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System.Windows.Forms;
using Panel = QUADATO.Harness.Graphics.Renderables.Lib3D.Panel;
using R3DFlatPath = QUADATO.Harness.Graphics.Renderables.Lib3D.R3DFlatPath;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceFlatCable : CmdD3DPlaceCableBase
    {
        public delegate void FoldRequested(object sender, int foldCount);
        public delegate void FoldTypeRequested(object sender, bool foldUp);
        public delegate void SplitCountChanged(object sender, int splitCount);
        public delegate void HighlightPoint_CallBack(OccControlPoint cp);

        /// <summary>
        /// Dispose casts this panel to a Windows Forms Control, so any non-null implementation must
        /// be one.
        /// </summary>
        protected IFlatCableControl _actCtrl;
        /// <summary>
        /// When set, Execute runs only the base setup and skips choosing a cable and starting the
        /// sub-command chain.
        /// </summary>
        protected bool __skipLoadOnExec;

        public CmdD3DPlaceFlatCable(FlexDesigner wsp, Core.Common.BookmarkList bookmarks = null, IfrmConnectWires connectForm = null, IFlatCableControl actionPanelControl = null) : base(wsp, bookmarks, connectForm) 
        {
            _actCtrl = actionPanelControl;
        }

        protected override CategoryType CableType => CategoryType.FlatCable;

        public override void Execute()
        {
            base.Execute();

            if (!__skipLoadOnExec)
            {
                // If no cable is chosen, the command is broken off and nothing else is set up.
                if (!BrowseForCable())
                { // no kabel chosen
                    Break();
                    return;
                }

                // offset is based on flatCable dimensions
                FaceOffset = 0.5f * FlatPathOcc.Height;

                // Starts the chain. From here on AfterCmdExecute drives the following steps.
                SetUpAndRunCommand();
            }
        }

        // disables the default operator that used to pick up the points
        // the CableConstructor will proviade the necessary operator
        protected override Operators.Lib3D.Base3DOper CreateOperator()
        {
            return null;
        }

        public override void Finish()
        {
            // All created dummy pins are added to the organizer in one pass before any of their
            // relations are created in a second pass.
            ForeachDummyPin(_frm.CreatedDummyPins, DP_OrgAdd);
            ForeachDummyPin(_frm.CreatedDummyPins, DP_CreateRelations);

            ConnectAssignedWires(_frm.AssignedWires);

            // Relates the nodes of every wire of the placed flat cable, so FlatPathOcc must be set
            // by this point.
            CreateNodeRelations(FlatPathOcc.Wires.Cast<BaseOccurrence>());
            base.Finish();
        }

        public override void Break()
        {
            // Tree view updates stay off while the connect form is cleaned up and all created
            // objects are undone, and they are turned back on only after the base Break.
            base.DisableTreeViewUpdate();
            CleanUpConnectForm();
            base.Undo();
            base.Break();
            base.EnableTreeViewUpdate();
        }

        protected override BaseCommands.CmdD3DBaseWithOp CloneCommand()
        {
            // The clone gets new connect form and panel instances from CreateNew, so _frm and
            // _actCtrl must be non-null here. It reuses the designer, the bookmarks and the part
            // GUID.
            var clone = new CmdD3DPlaceFlatCable(this.Designer, _bookmarks, _frm.CreateNew(), _actCtrl.CreateNew())
            { // the user does not need to select the part again
                _browseForPart = false,
                _partGuidVer = _partGuidVer
            };

            return clone;
        }
        
        public override void Undo()
        {
            base.DisableTreeViewUpdate();
            base.Undo();
            base.EnableTreeViewUpdate();
        }

        public override void Redo()
        {
            base.DisableTreeViewUpdate();
            base.Redo();
            base.EnableTreeViewUpdate();
        }

        public override void Dispose()
        {
            if (_actCtrl != null)
            {
                ((Control)_actCtrl).Dispose();
            }
            base.Dispose();
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            if (Stage < 1)
            { // should not happend
                return new List<ActionControlBase>();
            }

            // Check whether there are flatpoints placed
            _allowFaceHelper = FlatPathOcc != null && _organizer != null && _organizer.GetSlavedOccsIs<IFlatPoint>(FlatPathOcc).Any();

            // The custom flat cable panel is offered only while the newest sub-command is the
            // constructor. During connector placement only the base actions appear.
            List<ActionControlBase> exposedActions = base.CreateExposedActionList();

            if (_cmdCC.Count > 0 && _cmdCC[_cmdCC.Count - 1].ObjectIs<CmdD3DFlatCableConstructor>()) {
                exposedActions.Add(new ActionControlCustom("stringid", _actCtrl as Control)); 
            }

            return exposedActions;
        }

        /// <summary>
        /// OK on the connect form builds the cable from the placed points. Any other close breaks
        /// the whole command off.
        /// </summary>
        protected override void _frm_FormClosed(object sender, bool OK)
        {
            if (OK)
            { // create cable at placed points
                Finish();
            }
            else
            {
                this.Break();
            }
        }

        protected override bool AfterBrowseForCable()
        {
            bool ret = base.AfterBrowseForCable();
            // Uses the same half height as Execute, for example height 2.0 gives offset 1.0. It
            // writes the field directly, so nothing is forwarded to a constructor.
            _faceOffset = FlatPathOcc.Height * 0.5f;
            return ret;
        }

        protected override void AfterCmdExecute(Core.Commands.Command cmd)
        {
            // After a finished constructor, its occurrences are merged in, skipping those already
            // held (Except also drops duplicates), and then the next step is chosen.
            if (cmd.IsFinished)
            {
                if (cmd.ObjectIs<CmdD3DFlatCableConstructor>())
                {
                    _occurrences.AddRange(((CmdD3DFlatCableConstructor)cmd).Occurrences.Except(_occurrences));
                }

                SetUpAndRunCommand();
            }
            else
            {
                // Removing an unfinished sub-command means a cancelled constructor no longer
                // counts in the constructor check of SetUpAndRunCommand.
                if (_cmdCC.Count > 0) _cmdCC.RemoveAt(_cmdCC.Count - 1);
            }
        }

        protected override void SetUpAndRunCommand()
        {
            // Order of steps: an unplaced mapped left connector, then an unplaced mapped right
            // connector, then a constructor if none is in _cmdCC yet, otherwise the connect form.
            // For example, with both sides mapped and unplaced, successive calls place left, then
            // right, then construct the path, then show the form. _ignoreMappedConnectors skips
            // both connector steps.
            bool hasStartConn = IsConnMappedToSide(OccCablesSubpartGraph.SIDE.Left);
            bool hasEndConn   = IsConnMappedToSide(OccCablesSubpartGraph.SIDE.Right);

            Core.Commands.Command cmd;
            // check if at least one connection is placed without flatpath
            if (hasStartConn
                && !IsConnPlaced(OccCablesSubpartGraph.SIDE.Left)
                && !_ignoreMappedConnectors)
            {
                cmd = GetCableMappingPlaceCommand(OccCablesSubpartGraph.SIDE.Left);
            }
            else if (hasEndConn
                && !IsConnPlaced(OccCablesSubpartGraph.SIDE.Right)
                && !_ignoreMappedConnectors)
            {
                cmd = GetCableMappingPlaceCommand(OccCablesSubpartGraph.SIDE.Right);
            }
            else if (_cmdCC.FindAll(Utils.IsTypeof<CmdD3DFlatCableConstructor>).Count == 0)
            {
                // Either end may be null when nothing is connected there or the connected object
                // is not an OccConnector.
                OccConnector conn_start = GetConnectedObject(OccCablesSubpartGraph.SIDE.Left) as OccConnector;
                OccConnector conn_end = GetConnectedObject(OccCablesSubpartGraph.SIDE.Right) as OccConnector;
                // The constructor receives the panel and the highlight callback. __masterCmd lets
                // it reach this command, and the current face offset is handed over at creation.
                cmd = new CmdD3DFlatCableConstructor(Designer, _sortedOccs, conn_start, conn_end, _actCtrl, HighlightPoint, !hasEndConn)
                {
                    __masterCmd = this,
                    FaceOffset = FaceOffset
                };
            }
            else
            { // no create command needed -> form can be shown
                // Clears any highlighted point. If SetUpConnectForm returns false, the cable is
                // finished without showing the form.
                HighlightPoint(null);
                if (!SetUpConnectForm())
                {
                    Finish();
                }
                return;
            }

            // Stage is set to 1 after the sub-command starts, so that ReloadActions passes the
            // Stage check in CreateExposedActionList.
            RunCommand(cmd);
            Stage = 1;
            ReloadActions();
        }

        protected override Dictionary<IOccCablesSubpart, Dictionary<OccCablesSubpartGraph.SIDE, IOccPin>> GetWiresTermination()
        {
            // Reads only the newest sub-command, so _cmdCC must not be empty. If the newest entry
            // is not the constructor, an empty map is returned.
            CmdD3DFlatCableConstructor createCmd = _cmdCC[_cmdCC.Count - 1] as CmdD3DFlatCableConstructor;
            if (createCmd != null)
                return createCmd.GetWiresTermination();
            
            // should never happen
            return new Dictionary<IOccCablesSubpart, Dictionary<OccCablesSubpartGraph.SIDE, IOccPin>>();
        }

        protected override OccControlPoint GetTerminationRecursive(BaseOccurrence subpart, OccCablesSubpartGraph.SIDE side)
        {
            // Searches the whole list for the first constructor. The left side always ends at the
            // constructor's start point, and the right side ends at the pin the constructor holds
            // for that wire.
            CmdD3DFlatCableConstructor createCmd = _cmdCC.Find(Utils.IsTypeof<CmdD3DFlatCableConstructor>) as CmdD3DFlatCableConstructor;
            if (createCmd == null) 
                return null;

            if (side == OccCablesSubpartGraph.SIDE.Left)
            {
                return createCmd.PointStart;
            }

            return createCmd.GetEndingPinForWire(subpart as IOccWire);
        }

        protected override void UpdateDescription()
        {
            string desc = "";

            // A description is built only while the newest sub-command is still working; otherwise
            // the description is cleared.
            if (Stage >= 1 && _cmdCC.Count > 0 && _cmdCC[_cmdCC.Count - 1].IsWorking)
            {
                if (_cmdCC[_cmdCC.Count - 1] is ICableSubcmdDescription)
                {
                    // Picks the side in the same way as SetUpAndRunCommand: left while a mapped
                    // left connector is unplaced, else right.
                    OccCablesSubpartGraph.SIDE side = (IsConnMappedToSide(OccCablesSubpartGraph.SIDE.Left) && !IsConnPlaced(OccCablesSubpartGraph.SIDE.Left)) ? OccCablesSubpartGraph.SIDE.Left : OccCablesSubpartGraph.SIDE.Right;
                    desc = ((ICableSubcmdDescription)_cmdCC[_cmdCC.Count - 1]).GetDescription(side);
                }
                else if (_cmdCC[_cmdCC.Count - 1] is CmdD3DFlatCableConstructor)
                {
                    (_cmdCC[_cmdCC.Count - 1] as CmdD3DFlatCableConstructor).ForceDescriptionUpdate();
                    // Here the constructor updates the description itself, so SetDescription is
                    // skipped.
                    return; // description of construcor is done via command
                }
                
            }
            SetDescription(desc);
        }

        protected override void HandlePointInput(Point3 point)
        {
            // Points typed into the command panel reach only an active constructor and are
            // otherwise ignored.
            if (ActiveCommand.ObjectIs<CmdD3DFlatCableConstructor>())
            {
                ((CmdD3DFlatCableConstructor)ActiveCommand).AddPointFromCmdPanel(point);
            }
        }

        protected override bool IsConnectorShapeAcceptable(SortedOccsConnector mappedOccurrences)
        {
            // A connector mapping is accepted only if it has a flat superpin.
            return mappedOccurrences.HasFlatSuperpin;
        }
        protected override Point3[] Get3PointsForDimHelper()
        {
            // Null when the active sub-command is not the constructor.
            if (this.ActiveCommand as CmdD3DFlatCableConstructor is { } cmdFlatConstructor)
                return cmdFlatConstructor.Get3PointsForDimHelper_internal();

            //cmdFlatConstructor is null
            return null;
        }
        internal override bool RelativeConstruction
        {
            get
            {
                // The getter falls back to the base value, but the setter drops the value when no
                // constructor is active.
                if (this.ActiveCommand as CmdD3DFlatCableConstructor is { } cmdFlatConstructor)
                    return cmdFlatConstructor.RelativeConstruction;
                //cmdFlatConstructor is null
                return base.RelativeConstruction;
            }

            set
            {
                if (this.ActiveCommand as CmdD3DFlatCableConstructor is { } cmdFlatConstructor)
                {
                    cmdFlatConstructor.RelativeConstruction = value;
                }
            }
        }

        R3DFlatPath FlatPathRnd => this.FlatPathOcc.GetSpecialRenderable() as R3DFlatPath;
        OccFlatCable FlatPathOcc => this.Occurrence as OccFlatCable;
        
        protected override float FaceOffset
        {
            get
            {
                return _faceOffset;
            }
            set
            {
                _faceOffset = value;
                // The newest constructor is kept in step with this command's offset, so later
                // changes such as AfterBrowseForCable's reach a running constructor only through
                // this setter.
                if (_cmdCC.Count > 0 && _cmdCC[_cmdCC.Count - 1].ObjectIs<CmdD3DFlatCableConstructor>())
                {
                    ((CmdD3DFlatCableConstructor)_cmdCC[_cmdCC.Count - 1]).FaceOffset = value;
                }
            }
        }

        /// <summary>
        /// Construction dimensions need both an active constructor and the base permission.
        /// </summary>
        protected override bool AllowConstructionDimensions { get => this.ActiveCommand.ObjectIs<CmdD3DFlatCableConstructor>() && base.AllowConstructionDimensions; }

        protected override bool AllowRelativeInput
        {
            get
            {
                if (base.AllowRelativeInput && this.ActiveCommand.ObjectIs<CmdD3DFlatCableConstructor>())
                {
                    // With UseWYSIWYG at least two points must exist (1 point gives false);
                    // without it one point is enough.
                    int ptCount = this.FlatPathOcc.Indexer.GetAllPoints().Count();
                    return ptCount > (this.UseWYSIWYG ? 1 : 0);
                }
                return false;
            }
        }
        
        /// <summary>
        /// A min/max element count plus a selected window. Values are stored as given, with no
        /// range checks.
        /// </summary>
        public class ElementRange
        {
            public int MaxElements { get; private set; }
            public int MinElements { get; private set; }

            public int SelectedFirst { get; private set; }
            public int SelectedCount { get; private set; }

            /// <summary>
            /// Maps min to SelectedFirst and max to SelectedCount, so ElementRange(2, 5) gives
            /// First 2 and Count 5.
            /// </summary>
            public ElementRange(int min, int max) : this(min, max, min, max) { }

            public ElementRange(int min, int max, int selFirst, int selCount)
            {
                this.MaxElements = max;
                this.MinElements = min;

                this.SelectedFirst = selFirst;
                this.SelectedCount = selCount;
            }

            public override string ToString()
            {
                return $"Min: {MinElements}, Max: {MaxElements}, First: {SelectedFirst}, Count: {SelectedCount}";
            }
        }

        public interface IFlatCableControl : IFlexDynamicControl
        {
            /// <summary>
            /// CloneCommand uses this to give each cloned command its own panel instance.
            /// </summary>
            IFlatCableControl CreateNew();
            /// <summary>
            /// Gets or sets the range of the flat pin list view
            /// </summary>
            ElementRange Range { get; set; }
            /// <summary>
            /// Event that is fired when the split count in the split count control has changed
            /// </summary>
            event SplitCountChanged OnSplitCountChanged;
            /// <summary>
            /// Enables or disables the split pin from the light cycle.
            /// </summary>
            bool SplitEnabled { get; set; }
            /// <summary>
            /// Event that is fired when one of the fold buttons is pressed
            /// </summary>
            event FoldRequested OnFold;
            /// <summary>
            /// Event that is fired when the while inserting pin is converted from
            /// a FoldUp pin to a FoldDown pin or vice versa. 
            /// </summary>
            event FoldTypeRequested OnFoldType;
            /// <summary>
            /// Enables or disables the single fold button from the light cycle.
            /// </summary>
            bool FoldSingleEnabled { get; set; }
            /// <summary>
            /// Enables or disables the double fold button from the light cycle.
            /// </summary>
            bool FoldDoubleEnabled { get; set; }

            bool FoldUp { get; set; }
            /// <summary>
            /// Updates the text displayed in the split count control
            /// </summary>
            /// <param name="foldCnt">Amount of placed points</param>
            void ActualizeButtons(int foldCnt);
        }
    }
}
