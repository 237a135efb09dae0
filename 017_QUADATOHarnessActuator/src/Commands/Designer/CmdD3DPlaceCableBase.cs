/*
 * Places a library cable, together with any connectors or assemblies mapped to its two ends, and
 * ties the cable's wires to pins. BrowseForCable creates the cable occurrence. AfterBrowseForCable
 * then loads the start and end mapped objects, builds a table from wire ID and side to pin ID, and
 * drops mapped connectors whose shape a subclass rejects. Derived classes run the construction
 * through sub-commands started with RunCommand; these are kept in _cmdCC, and each one's
 * completion is reported to AfterCmdExecute. A connect-wires form is fed by SetUpConnectForm, and
 * ConnectAssignedWires turns its assignment into wire-pin relations. Undo, Redo, Finish, Break and
 * Dispose share the relation snapshot, the form's dummy pins and the queued terminal-switch
 * commands, and each handles them in a set order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Subclasses supply the cable category, the sub-command flow, wire terminations, the shape
    /// test for mapped connectors, and the handlers for form close and sub-command completion.
    /// </summary>
    public abstract class CmdD3DPlaceCableBase : CmdD3DBaseConstructionAlphaDimension, ILibraryPlaceCommand, ICreateOccCommand
    {
        /// <summary>
        /// Implemented by sub-commands that can drop the point they placed most recently.
        /// TryRemoveLastPoint forwards the remove-point key only to the newest sub-command in
        /// _cmdCC, and only when it implements this interface.
        /// </summary>
        public interface ICableSubcmdConstructor
        {
            void TryRemoveLastPoint();
        }

        /// <summary>
        /// Lets a sub-command give a description text for one side of the cable.
        /// </summary>
        public interface ICableSubcmdDescription
        {
            string GetDescription(OccCablesSubpartGraph.SIDE Side);
        }

        /// <summary>
        /// Abstraction of the connect-wires dialog, supplied once through the constructor. The
        /// command loads terminations into it and replaces its AssignedWires. Undo, Redo and
        /// Dispose walk its CreatedDummyPins.
        /// </summary>
        public interface IfrmConnectWires : IFlexDynamicControl
        {
            IfrmConnectWires CreateNew();
            void LoadData(Dictionary<IOccCablesSubpart, Dictionary<OccCablesSubpartGraph.SIDE, IOccPin>> wireDict);
            FlexDesigner Workspace { get; set; }
            /// <summary>
            /// For each wire, First is the pin at the start end and Second the pin at the end end;
            /// a null member means that end is not assigned.
            /// </summary>
            Dictionary<IOccWire, Pair<IOccPin, IOccPin>> AssignedWires { get; set; }
            /// <summary>
            /// Dummy virtual pins created through the form, keyed by their parent pin;
            /// ForeachDummyPin walks this map in Undo, Redo and Dispose.
            /// </summary>
            Dictionary<IOccPin, List<OccDummyPinVirtual>> CreatedDummyPins { get; }
            void ShowForm();
            void HideForm();
            void DisposeForm();
            /// <summary>
            /// Raised when the form closes, with a flag for OK; it is handled by the abstract
            /// _frm_FormClosed.
            /// </summary>
            event CmdConnectWiresEventHandler FormClosedInt;
            event EventHandler<EventArgs<BaseOccurrence>> SelectionChanged;
        }

        protected BookmarkList _bookmarks;
        protected GUIDVer _partGuidVer;
        /// <summary>
        /// Relation snapshot used to restore relations on Redo. Finish fills it with one level of
        /// _sortedOccs, and Undo adds the mapped connectors' relations before detaching them.
        /// </summary>
        private Dictionary<BaseOccurrence, RelSnapshot> _RelSnapshot;
        /// <summary>
        /// Sub-commands in the order RunCommand started them. The last entry is the active one,
        /// whose operator and helper type this command exposes.
        /// </summary>
        protected List<Command> _cmdCC;
        /// <summary>
        /// Created on first use by AddSubPathNodeRelation. The queued commands are executed in
        /// Finish and then undone and redone along with this command.
        /// </summary>
        protected List<CmdD3DSwitchTerminalBetweenPinAndNode> _cmdSwitchWireTerminslToWireNodes;

        /// <summary>
        /// Connector or assembly mapped to the cable's left (start) side; LoadMappedObject sets it
        /// to an empty connector container when no connector is mapped or mapping is ignored.
        /// </summary>
        protected SortedOccurrencesCS _mappedObjectStart;
        protected SortedOccurrencesCS _mappedObjectEnd;
        /// <summary>
        /// Wire library ID to side to the mapped pin ID, a dummy pin ID or MAP_NC, as built by
        /// LoadConnectorMappings.
        /// </summary>
        protected Dictionary<string, Dictionary<OccCablesSubpartGraph.SIDE, string>> _connMappings;
        /// <summary>
        /// When set, no mapped connectors or mappings are loaded, and Redo and Dispose skip the
        /// mapped objects.
        /// </summary>
        protected bool _ignoreMappedConnectors;

        /// <summary>
        /// Control point that currently carries _hlStyle; HighlightPoint restores its own style
        /// before moving the highlight.
        /// </summary>
        protected OccControlPoint _hlpoint;
        protected Style _hlStyle;

        protected IfrmConnectWires _frm;
        private Op3DSelectBase _selOp;

        protected Action actFaceOffset;
        protected Action actFaceOffsetVal;
        /// <summary>
        /// Distance the constructed point is moved away from a highlighted face when the Face
        /// helper is active; set from the offset text box.
        /// </summary>
        protected float _faceOffset;

        private Action _actUndoPoint;
        /// <summary>
        /// AllowRelativeInput as seen at the last stage change; lets cmd_OnStageChanged reload
        /// actions only when the value flips.
        /// </summary>
        private bool _allowRelInput;

        protected abstract CategoryType CableType { get; }

        /// <summary>
        /// A null occurrence is passed to the base, because Occurrence is read from _sortedOccs
        /// once a cable has been browsed. The highlight style takes its diffuse colour from the
        /// studio highlight setting.
        /// </summary>
        public CmdD3DPlaceCableBase(FlexDesigner wsp, BookmarkList bookmarks, IfrmConnectWires connectForm)
            : base(wsp, default(BaseOccurrence))
        {
            _bookmarks = bookmarks;
            _frm = connectForm;
            _cmdCC = new List<Command>();
            _hlpoint = null;
            _hlStyle = new Style("controlpoint_hl_construction", StyleContent.Diffuse)
                .ChangeDiffuse(Core.Settings.StudioSettings.Instance.HighlightSetDSGColor);
            _RelSnapshot = new Dictionary<BaseOccurrence, RelSnapshot>();
        }

        /// <summary>
        /// Steps run in roughly the reverse of Redo. Terminal switches are undone first and
        /// dummy-pin graphics are detached. The mapped connectors' relations are then added to the
        /// snapshot before those connectors are detached and removed, so Redo can restore them.
        /// Dummy pins leave the organizer only after the occurrences do.
        /// </summary>
        public override void Undo()
        {
            if (_cmdSwitchWireTerminslToWireNodes != null)
                _cmdSwitchWireTerminslToWireNodes.ForEach(c => c.Undo());
            if (_frm != null) ForeachDummyPin(_frm.CreatedDummyPins, DP_DetachGraphics);

            if (_mappedObjectStart?.Occurrence != null && !_ignoreMappedConnectors)
                _RelSnapshot = _organizer.CreateRelationSnaphotOcc(_mappedObjectStart.Occurrence, _RelSnapshot,default(FlexBaseOrganizer));
            if (_mappedObjectEnd?.Occurrence != null && !_ignoreMappedConnectors)
                _RelSnapshot = _organizer.CreateRelationSnaphotOcc(_mappedObjectEnd.Occurrence, _RelSnapshot,default(FlexBaseOrganizer));

            DetachAndRemove(_sortedOccs, true, true);
            DetachAndRemove(_mappedObjectStart, true, true);
            DetachAndRemove(_mappedObjectEnd, true, true);
            if (_frm != null) ForeachDummyPin(_frm.CreatedDummyPins, DP_OrgRemove);
            RenderControl();
            base.Undo();
        }

        /// <summary>
        /// The base is redone first, then the occurrences are added back, with mapped objects only
        /// when they are not ignored. Dummy pins are added and their graphics attached, and the
        /// snapshot is restored once its occurrences are present again. Terminal switches run last,
        /// on top of the restored relations.
        /// </summary>
        public override void Redo()
        {
            base.Redo();
            AddAndAttach(_sortedOccs, ParentRenderable, true);
            if (!_ignoreMappedConnectors)
            {
                AddAndAttach(_mappedObjectStart, ParentRenderable, true);
                AddAndAttach(_mappedObjectEnd, ParentRenderable, true);
            }
            ForeachDummyPin(_frm.CreatedDummyPins, DP_OrgAdd);
            ForeachDummyPin(_frm.CreatedDummyPins, DP_AttachGraphics);
            _organizer.RestoreRelationSnapshotOcc(_RelSnapshot,default(FlexBaseOrganizer));
            if (_cmdSwitchWireTerminslToWireNodes != null)
                _cmdSwitchWireTerminslToWireNodes.ForEach(c => c.Redo());
            RenderControl();
        }

        /// <summary>
        /// Queued terminal switches are executed here, and not as they are queued. The one-level
        /// snapshot of _sortedOccs taken here is what a later Undo extends with the mapped
        /// connectors' relations.
        /// </summary>
        public override void Finish()
        {
            if (_cmdSwitchWireTerminslToWireNodes != null)
                _cmdSwitchWireTerminslToWireNodes.ExecuteAll();
            HighlightPoint(default(OccControlPoint));
            _RelSnapshot = _organizer.CreateRelationSnapshot1Level(_sortedOccs);
            UnregisterSelectHighlight();
            CleanUpConnectForm();
            base.Finish();
        }

        /// <summary>
        /// Cancels the sub-commands newest first. With three sub-commands where the last is still
        /// working, index 2 is broken and 1 and 0 are undone. If the last is not working, all three
        /// are undone, starting with 2.
        /// </summary>
        public override void Break()
        {
            CleanUpConnectForm();
            if (_cmdCC.Count > 0)
            {
                int i = _cmdCC.Count - 1;
                if (_cmdCC[i].IsWorking) _cmdCC[i--].Break();
                while (i >= 0)
                    _cmdCC[i--].Undo();
            }
            UnregisterSelectHighlight();
            RenderControl();
            base.Break();
        }

        /// <summary>
        /// Sub-commands are disposed newest first. DestroyAllCreatedObjects has to run before _frm
        /// is disposed and set to null, because it reads _frm.CreatedDummyPins. IsCanceled is
        /// passed as its force flag.
        /// </summary>
        public override void Dispose()
        {
            if (_cmdCC != null)
            {
                for (int i = _cmdCC.Count - 1; i >= 0; i--)
                    _cmdCC[i].Dispose();
                _cmdCC.Clear();
                _cmdCC = null;
            }
            if (_cmdSwitchWireTerminslToWireNodes != null)
                _cmdSwitchWireTerminslToWireNodes.ForEach(c => c.Dispose());
            _cmdSwitchWireTerminslToWireNodes = null;

            DestroyAllCreatedObjects(IsCanceled);

            if (_RelSnapshot != null)
            {
                _RelSnapshot.Clear();
                _RelSnapshot = null;
            }

            if (_selOp != null)
            {
                _selOp.Dispose();
                _selOp = null;
            }

            if (_frm != null)
            {
                _frm.DisposeForm();
                _frm = null;
            }

            _hlpoint = null;
            if (actFaceOffset != null)
            {
                actFaceOffset.Dispose();
                actFaceOffset = null;
            }
            if (actFaceOffsetVal != null)
            {
                actFaceOffsetVal.Dispose();
                actFaceOffsetVal = null;
            }

            if (_connMappings != null)
            {
                _connMappings.Clear();
                _connMappings = null;
            }

            _bookmarks = null;
            base.Dispose();
        }

        /// <summary>
        /// Side prefixes put in front of mapping IDs, so the left and right pins of GetWireMappings
        /// share one lookup.
        /// </summary>
        private const string LeftDirection = "L";
        private const string RightDirection = "R";

        /// <summary>
        /// Mapping value for a not-connected wire end when its side has no superpin that could hold
        /// a dummy pin.
        /// </summary>
        public const string MAP_NC = "NC";

        /// <summary>
        /// isDone is true when the command was undone or when forced. In that case the dummy pins
        /// are removed from the organizer and disposed, and the same flag is passed on to each
        /// container's Dispose. Mapped objects are skipped when mapping is ignored.
        /// </summary>
        private void DestroyAllCreatedObjects(bool force)
        {
            if (_organizer is not null)
            {
                bool isDone = _unDone || force;
                if (isDone)
                {
                    ForeachDummyPin(_frm.CreatedDummyPins, DP_OrgRemove);
                    ForeachDummyPin(_frm.CreatedDummyPins, DP_Dispose);
                }
                _sortedOccs?.Dispose(isDone);
                if (_mappedObjectStart is not null && !IgnoreMappedConnectors)
                {
                    _mappedObjectStart.Dispose(isDone);
                }
                if (_mappedObjectEnd is not null && !IgnoreMappedConnectors)
                {
                    _mappedObjectEnd.Dispose(isDone);
                }
            }
        }

        /// <summary>
        /// Read from the cable container, so it is null before browsing; the setter discards
        /// values, so the base cannot replace it.
        /// </summary>
        public override BaseOccurrence Occurrence
        {
            get => _sortedOccs?.Occurrence;
            protected set { }
        }

        public BaseOccurrence CreatedOccurrence => Occurrence;
        public OccCable Cable => CreatedOccurrence as OccCable;
        /// <summary>
        /// Null before browsing, or when the created occurrence's library entity is not a
        /// CableBase.
        /// </summary>
        protected CableBase CableEntity => CreatedOccurrence?.GetLibEntity() as CableBase;

        protected virtual float FaceOffset
        {
            get => _faceOffset;
            set => _faceOffset = value;
        }

        /// <summary>
        /// While the newest sub-command is a CmdD3DBaseWithOpAction, its helper type is reported,
        /// and assignments go to it as well as to the base.
        /// </summary>
        public override QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes HelperType
        {
            get
            {
                if (_cmdCC.Count > 0 && _cmdCC[_cmdCC.Count - 1] is CmdD3DBaseWithOpAction)
                    return (_cmdCC[_cmdCC.Count - 1] as CmdD3DBaseWithOpAction).HelperType;
                return _helperType;
            }
            set
            {
                base.HelperType = value;
                if (_cmdCC.Count > 0 && _cmdCC[_cmdCC.Count - 1] is CmdD3DBaseWithOpAction)
                    (_cmdCC[_cmdCC.Count - 1] as CmdD3DBaseWithOpAction).HelperType = value;
            }
        }

        protected bool _browseForPart = true;
        public bool BrowseForPart
        {
            get { return _browseForPart; }
            set { _browseForPart = value; }
        }

        /// <summary>
        /// Setting a part identity turns browsing off, so LoadOccurrences creates this part
        /// directly without showing the browser.
        /// </summary>
        public GUIDVer PartGuidVer
        {
            get { return _partGuidVer; }
            set
            {
                _partGuidVer = value;
                BrowseForPart = false;
            }
        }

        /// <summary>
        /// Null when there are no sub-commands, and also after Dispose has set _cmdCC to null.
        /// </summary>
        protected Command ActiveCommand
        {
            get
            {
                if (_cmdCC == null || _cmdCC.Count <= 0)
                    return null;
                return _cmdCC[_cmdCC.Count - 1];
            }
        }

        /// <summary>
        /// Uses the active sub-command's operator when that command has one; otherwise the base
        /// operator.
        /// </summary>
        internal override BaseOccOperator Operator
        {
            get
            {
                if (_cmdCC != null)
                {
                    var atv = ActiveCommand as CmdD3DBaseWithOp;
                    if (atv != null)
                        return atv.Operator;
                }
                return base.Operator;
            }
        }

        public bool IgnoreMappedConnectors
        {
            get { return _ignoreMappedConnectors; }
            set { _ignoreMappedConnectors = value; }
        }

        protected abstract void SetUpAndRunCommand();

        /// <summary>
        /// Returns false when no part was chosen or the created occurrence is not a cable
        /// container; otherwise the result comes from AfterBrowseForCable.
        /// </summary>
        protected bool BrowseForCable()
        {
            _sortedOccs = LoadOccurrences(new CategoryType[] { CableType }, "");
            if (_sortedOccs == null || _sortedOccs.Occurrence == null)
                return false;

            RenderControl();
            return AfterBrowseForCable();
        }

        /// <summary>
        /// CheckMapping runs before Mapping is read. The mappings must be built after both mapped
        /// objects are loaded, because not-connected ends add dummy pins to those objects' first
        /// superpin. The shape check then runs on the finished containers, and the first connector
        /// of each remaining container is taken out of the BOM.
        /// </summary>
        protected virtual bool AfterBrowseForCable()
        {
            CableEntity.CheckMapping();

            _mappedObjectStart = LoadMappedObject(_ignoreMappedConnectors ? null : CableEntity.Mapping.Cnn1);
            _mappedObjectEnd = LoadMappedObject(_ignoreMappedConnectors ? null : CableEntity.Mapping.Cnn2);
            _connMappings = LoadConnectorMappings();
            UnloadMisshapedConnector(OccCablesSubpartGraph.SIDE.Both);

            OccConnector connObj;
            if ((connObj = GetConnectedObject(_mappedObjectStart)) != null) connObj.InBom = false;
            if ((connObj = GetConnectedObject(_mappedObjectEnd)) != null) connObj.InBom = false;
            return true;
        }

        /// <summary>
        /// The browser appears only while _browseForPart is set, and focus then returns to the
        /// view. If nothing is picked, the previous _partGuidVer is used. No occurrence is created
        /// when its GUID is null. The result is null when the created occurrence is not a
        /// SortedOccsCable.
        /// </summary>
        protected SortedOccsCable LoadOccurrences(CategoryType[] typeFilter, string caption)
        {
            ClearDescription();

            SortedOccsCable sorted = null;
            if (_browseForPart)
            {
                GenericPart part = LibrarySystem.PartBrowser.GetPart(typeFilter.ToQueryFilter(), caption, _bookmarks, true, false, Core.Settings.StudioSettings.Instance.HideObsoletePart);
                _organizer.CurrentView.Focus();
                if (part != null)
                    _partGuidVer = new GUIDVer(part.ID, part.Version);
            }

            if (_partGuidVer.GUID != null)
            {
                sorted = _organizer.OccurrenceFactory.CreateOccurrenceFromLibrary(_partGuidVer.GUID, _partGuidVer.Version, _organizer, true, LinkType.None) as SortedOccsCable;
            }

            UpdateDescription();

            return sorted;
        }

        /// <summary>
        /// Returns an empty connector container, not null, for a missing or empty identity, so
        /// callers can test its Occurrence directly. The factory result is cast with as, giving
        /// null if it is of another type.
        /// </summary>
        protected SortedOccurrencesCS LoadMappedObject(GUIDVerClass obj)
        {
            if (obj == null || obj.IsEmpty())
                return new SortedOccsConnector();
            return _organizer.OccurrenceFactory.CreateOccurrenceFromLibrary(obj.GUID, obj.Version, _organizer, true, LinkType.None) as SortedOccurrencesCS;
        }

        /// <summary>
        /// For each wire only the first entity that fills a side counts. A given pin ID is stored
        /// as is. A not-connected end gets a new dummy pin on that side's first superpin and stores
        /// its ID, or MAP_NC when there is no superpin. Otherwise the side stays unmapped. Example:
        /// (W1, P1 "A", no P2, not connected) followed by (W1, P1 "B") gives W1 Left "A" and Right
        /// a dummy pin ID or "NC".
        /// </summary>
        protected Dictionary<string, Dictionary<OccCablesSubpartGraph.SIDE, string>> LoadConnectorMappings()
        {
            var maps = new Dictionary<string, Dictionary<OccCablesSubpartGraph.SIDE, string>>();
            if (_ignoreMappedConnectors)
                return maps;
            foreach (CableConnectorMappingEntity map in CableEntity.Mapping.Entities)
            {
                string idWire = map.ID_Wire;
                string idP1 = map.ID_P1;
                string idP2 = map.ID_P2;
                if (idWire.Length > 0)
                {
                    if (!maps.ContainsKey(idWire))
                        maps.Add(idWire, new Dictionary<OccCablesSubpartGraph.SIDE, string>());
                    SortedOccsSuperpin dummySuperpin;
                    if (!maps[idWire].ContainsKey(OccCablesSubpartGraph.SIDE.Left))
                    {
                        if (!string.IsNullOrEmpty(idP1))
                            maps[idWire].Add(OccCablesSubpartGraph.SIDE.Left, idP1);
                        else if (map.NotConnected)
                        {
                            if ((dummySuperpin = (_mappedObjectStart as SortedOccsConnector)?.Superpins.EmptyIfNull().FirstOrDefault()) != null)
                            {
                                OccDummyPinVirtual dummyPin = new OccDummyPinVirtual(this.Designer);
                                dummySuperpin.Pins.Add(new SortedOccsPin { Occurrence = dummyPin });
                                maps[idWire].Add(OccCablesSubpartGraph.SIDE.Left, dummyPin.ID);
                            }
                            else
                                maps[idWire].Add(OccCablesSubpartGraph.SIDE.Left, MAP_NC);
                        }
                    }
                    if (!maps[idWire].ContainsKey(OccCablesSubpartGraph.SIDE.Right))
                    {
                        if (!string.IsNullOrEmpty(idP2))
                            maps[idWire].Add(OccCablesSubpartGraph.SIDE.Right, idP2);
                        else if (map.NotConnected)
                        {
                            if ((dummySuperpin = (_mappedObjectEnd as SortedOccsConnector)?.Superpins.EmptyIfNull().FirstOrDefault()) != null)
                            {
                                OccDummyPinVirtual dummyPin = new OccDummyPinVirtual(this.Designer);
                                dummySuperpin.Pins.Add(new SortedOccsPin { Occurrence = dummyPin });
                                maps[idWire].Add(OccCablesSubpartGraph.SIDE.Right, dummyPin.ID);
                            }
                            else
                                maps[idWire].Add(OccCablesSubpartGraph.SIDE.Right, MAP_NC);
                        }
                    }
                }
            }

            return maps;
        }

        /// <summary>
        /// Returns true when the form was shown, that is, when some wire still lacks a pin at
        /// either end after mappings are applied. The selection handler and a fresh select operator
        /// are attached either way.
        /// </summary>
        protected bool SetUpConnectForm()
        {
            DoHideActions();
            _frm.Workspace = _organizer as FlexDesigner;
            _frm.LoadData(GetWiresTermination());
            _frm.AssignedWires = GetWireMappings(_frm.AssignedWires);
            _frm.FormClosedInt += new CmdConnectWiresEventHandler(_frm_FormClosed);
            bool isRunning = !IsWireMappingComplete(_frm.AssignedWires);
            if (isRunning)
                _frm.ShowForm();
            _frm.SelectionChanged += _frm_SelectionChanged;
            _selOp = new Op3DSelectOcc(_organizer);
            return isRunning;
        }

        /// <summary>
        /// Handlers are removed by new delegates for the same method; this works because delegate
        /// equality compares target and method. The select operator is detached and disposed.
        /// </summary>
        protected void CleanUpConnectForm()
        {
            _frm.HideForm();
            _frm.FormClosedInt -= new CmdConnectWiresEventHandler(_frm_FormClosed);
            _frm.SelectionChanged -= _frm_SelectionChanged;
            if (_selOp != null)
            {
                _selOp.Detach();
                _selOp.Dispose();
            }
        }

        /// <summary>
        /// Highlights only the chosen occurrence. For a virtual pin, its special component is
        /// highlighted when present, else its superpin, else the pin itself.
        /// </summary>
        private void _frm_SelectionChanged(object sender, EventArgs<BaseOccurrence> e)
        {
            if (Designer == null || Designer.HighlightSet == null || e == null || e.Object == null)
                return;

            Designer.HighlightSet.Clear();
            BaseOccurrence occ = e.Object;
            if (e.Object is OccVirtualPin)
            {
                IOccPin pin = (IOccPin)e.Object;
                if (pin.SpecialComponent != null)
                    occ = pin.SpecialComponent;
                else if (pin.SuperPin != null)
                    occ = pin.SuperPin;
            }
            Designer.HighlightSet.Add(occ);
            RenderControl();
        }

        /// <summary>
        /// Collects the pins of both mapped sides into one dictionary, keyed by
        /// GetMappingWithDirection. Lookups below prepend the side prefix to the stored mapping
        /// value, so only keys of that same form match. Each end of each wire takes its mapped pin
        /// when found, and otherwise keeps its original pin. Example: W1 Left maps to "X", "LX"
        /// holds pinA and the original pair is (null, pinB), which gives (pinA, pinB).
        /// </summary>
        protected Dictionary<IOccWire, Pair<IOccPin, IOccPin>> GetWireMappings(Dictionary<IOccWire, Pair<IOccPin, IOccPin>> origAssignation)
        {
            Dictionary<string, IOccPin> sortedPins = new Dictionary<string, IOccPin>();

            // An assembly contributes all its connectors and a connector contributes itself; any
            // other container contributes nothing. Dummy pins are keyed by their own ID and real
            // pins by their PinInfo ID; pins without PinInfo are skipped. Dictionary.Add throws if
            // two pins produce the same key.
            Action<SortedOccurrencesCS, string> GetSortedPins = (mappedObject, dir) =>
            {
                IEnumerable<SortedOccsConnector> conns = null;
                bool isAssembly = false;
                if (mappedObject is SortedOccsAssembly)
                {
                    isAssembly = true;
                    conns = ((SortedOccsAssembly)mappedObject).Connectors;
                }
                else if (mappedObject is SortedOccsConnector)
                {
                    conns = new List<SortedOccsConnector> { (SortedOccsConnector)mappedObject };
                }
                foreach (SortedOccsConnector conn in conns.EmptyIfNull())
                {
                    BaseOccurrence connOcc = conn.Occurrence;
                    foreach (BaseOccurrence occ in conn)
                    {
                        if (occ is OccDummyPinVirtual)
                        {
                            sortedPins.Add(CableConnectorMappingHelper.GetMappingWithDirection(dir, occ.ID, connOcc.__OriginalRendID, isAssembly), (IOccPin)occ);
                        }
                        else if (occ is IOccPin && ((IOccPin)occ).PinInfo != null)
                        {
                            IOccPin pin = (IOccPin)occ;
                            sortedPins.Add(CableConnectorMappingHelper.GetMappingWithDirection(dir, pin.PinInfo.ID, connOcc.__OriginalRendID, isAssembly), pin);
                        }
                    }
                }
            };

            GetSortedPins(_mappedObjectStart, LeftDirection);
            GetSortedPins(_mappedObjectEnd, RightDirection);

            Dictionary<IOccWire, Pair<IOccPin, IOccPin>> dict = new Dictionary<IOccWire, Pair<IOccPin, IOccPin>>();
            foreach (KeyValuePair<IOccWire, Pair<IOccPin, IOccPin>> origWire in origAssignation)
            {
                string wireLibId = origWire.Key.LibID;
                IOccPin p1;
                if (_connMappings.ContainsKey(wireLibId) && _connMappings[wireLibId].ContainsKey(OccCablesSubpartGraph.SIDE.Left) &&
                    sortedPins.ContainsKey(LeftDirection + _connMappings[wireLibId][OccCablesSubpartGraph.SIDE.Left]))
                {
                    p1 = sortedPins[LeftDirection + _connMappings[wireLibId][OccCablesSubpartGraph.SIDE.Left]];
                }
                else
                {
                    p1 = origWire.Value.First;
                }
                IOccPin p2;
                if (_connMappings.ContainsKey(wireLibId) && _connMappings[wireLibId].ContainsKey(OccCablesSubpartGraph.SIDE.Right) &&
                    sortedPins.ContainsKey(RightDirection + _connMappings[wireLibId][OccCablesSubpartGraph.SIDE.Right]))
                {
                    p2 = sortedPins[RightDirection + _connMappings[wireLibId][OccCablesSubpartGraph.SIDE.Right]];
                }
                else
                {
                    p2 = origWire.Value.Second;
                }

                dict.Add(origWire.Key, new Pair<IOccPin, IOccPin>(p1, p2));
            }

            return dict;
        }

        /// <summary>
        /// Only entries that IsAsWire accepts are checked; any other subpart with missing pins
        /// still counts as complete, and an empty dictionary returns true.
        /// </summary>
        protected bool IsWireMappingComplete(Dictionary<IOccWire, Pair<IOccPin, IOccPin>> dict)
        {
            foreach (var v in dict)
            {
                if (CmdD3DCableConstructor.IsAsWire(v.Key as BaseOccurrence))
                {
                    if (v.Value.First == null || v.Value.Second == null)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the start end and then the end end of each wire. Either end may be redirected to
        /// the conductor's shield wire when that shield end already leads to a pin.
        /// </summary>
        public void ConnectAssignedWires(Dictionary<IOccWire, Pair<IOccPin, IOccPin>> wires)
        {
            // Anything already linked, meaning node1's control point or else a virtual pin found
            // through node2, is unlinked from node1 unless it is the target pin. A wire-pin
            // relation to the target is then added.
            Action<OccNode, OccNode, IOccWire, IOccPin> Connect = (node1, node2, wire, pin) =>
            {
                BaseOccurrence connectedPoint = (BaseOccurrence)node1.GetConnectedCPoint() ?? node2.GetConnectedPin(false) as OccVirtualPin;
                if (connectedPoint != null && connectedPoint != pin)
                    _organizer.RemoveOccRelations(connectedPoint, node1);
                OccWireBase.AddWirePinRelation(_organizer, wire, pin, node1);
            };
            // With no pin assigned, a virtual pin already on the node is swapped for a relation to
            // its MetaPin.
            Action<OccNode, IOccWire> Reconnect = (node, wire) =>
            {
                BaseOccurrence connectedPin = node.GetConnectedPin(false) as OccVirtualPin;
                if (connectedPin != null)
                {
                    _organizer.RemoveOccRelations(connectedPin, node);
                    OccWireBase.AddWirePinRelation(_organizer, wire, ((OccVirtualPin)connectedPin).MetaPin, node);
                }
            };

            foreach (var kv in wires)
            {
                IOccWire wire = kv.Key;
                OccNodeStart startNode;
                OccNodeEnd endNode;
                OccWireBase.SortNodes(kv.Key.GetNodes(), out startNode, out endNode);

                OccCablesShieldGraphCond cond;
                if ((cond = kv.Key as OccCablesShieldGraphCond) != null)
                {
                    OccNodeStart shieldStart;
                    OccNodeEnd shieldEnd;
                    OccWireBase.SortNodes(cond.ShieldWire.GetNodes(), out shieldStart, out shieldEnd);
                    object o = (BaseOccurrence)shieldStart.GetConnectedCPoint() ?? shieldStart.GetConnectedPin(false) as OccVirtualPin;
                    if (o is IOccPin)
                    {
                        wire = cond.ShieldWire;
                        startNode = shieldStart;
                        endNode = shieldEnd;
                    }
                }
                if (kv.Value.First != null)
                {
                    Connect(startNode, endNode, wire, kv.Value.First);
                }
                else
                {
                    Reconnect(startNode, wire);
                }

                // Wire and nodes are reset before the end end, so a shield redirect of the start
                // end does not carry over. The shield check is then repeated against the shield's
                // end node.
                wire = kv.Key;
                OccWireBase.SortNodes(kv.Key.GetNodes(), out startNode, out endNode);
                {
                    if ((cond = kv.Key as OccCablesShieldGraphCond) != null)
                    {
                        OccNodeStart shieldStart;
                        OccNodeEnd shieldEnd;
                        OccWireBase.SortNodes(cond.ShieldWire.GetNodes(), out shieldStart, out shieldEnd);
                        object o = (BaseOccurrence)shieldEnd.GetConnectedCPoint() ?? shieldEnd.GetConnectedPin(false) as OccVirtualPin;
                        if (o is IOccPin)
                        {
                            wire = cond.ShieldWire;
                            startNode = shieldStart;
                            endNode = shieldEnd;
                        }
                    }
                    if (kv.Value.Second != null)
                    {
                        Connect(endNode, startNode, wire, kv.Value.Second);
                    }
                    else
                    {
                        Reconnect(endNode, wire);
                    }

                }
            }
        }

        /// <summary>
        /// Runs AddSubPathNodeRelation for both sides of each subpart.
        /// </summary>
        public void CreateNodeRelations(IEnumerable<BaseOccurrence> forPaths)
        {
            foreach (BaseOccurrence subpart in forPaths)
            {
                AddSubPathNodeRelation(subpart, OccCablesSubpartGraph.SIDE.Left);
                AddSubPathNodeRelation(subpart, OccCablesSubpartGraph.SIDE.Right);
            }
        }

        /// <summary>
        /// A node that is already connected is left unchanged; a switch command is queued only when
        /// the subpart is a wire and the node holds a pin. An unconnected node is joined to the
        /// subclass's termination point, and a switch is queued when that point is a pin. Queued
        /// switches run only in Finish.
        /// </summary>
        protected void AddSubPathNodeRelation(BaseOccurrence subpart, OccCablesSubpartGraph.SIDE side)
        {
            OccNode node = CmdD3DCableConstructor.GetNodeBySide(this.Designer, subpart, side);

            if (node == null)
                return;

            if (node.GetConnectedCPoint() != null || node.GetConnectedPin(false) != null)
            {
                if (subpart is IOccWire)
                {
                    IOccPin pin = node.GetConnectedPin(false);
                    if (pin != null)
                    {
                        if (_cmdSwitchWireTerminslToWireNodes == null)
                            _cmdSwitchWireTerminslToWireNodes = new List<CmdD3DSwitchTerminalBetweenPinAndNode>();
                        CmdD3DSwitchTerminalBetweenPinAndNode cmd = new CmdD3DSwitchTerminalBetweenPinAndNode(this.Designer,null, node, pin);
                        _cmdSwitchWireTerminslToWireNodes.Add(cmd);
                    }
                }
                return;
            }

            OccControlPoint cPoint = GetTerminationRecursive(subpart, side);;

            OccNode.ConnectToPoint(this.Designer, node, cPoint);

            IOccPin cPin = cPoint as IOccPin;
            if (cPin != null)
            {
                if (_cmdSwitchWireTerminslToWireNodes == null)
                    _cmdSwitchWireTerminslToWireNodes = new List<CmdD3DSwitchTerminalBetweenPinAndNode>();
                CmdD3DSwitchTerminalBetweenPinAndNode cmd = new CmdD3DSwitchTerminalBetweenPinAndNode(this.Designer,null, node, cPin);
                _cmdSwitchWireTerminslToWireNodes.Add(cmd);
            }
        }

        /// <summary>
        /// Returns the first OccConnector in the sequence, or null when there is none, including
        /// for an empty sequence.
        /// </summary>
        protected OccConnector GetConnectedObject(IEnumerable<BaseOccurrence> occs)
        {
            return occs.OfType<OccConnector>().FirstOrDefault();
        }

        protected abstract Dictionary<IOccCablesSubpart, Dictionary<OccCablesSubpartGraph.SIDE, IOccPin>> GetWiresTermination();
        protected abstract void _frm_FormClosed(object sender, bool OK);
        protected abstract OccControlPoint GetTerminationRecursive(BaseOccurrence subpart, OccCablesSubpartGraph.SIDE side);

        /// <summary>
        /// The value action is excluded from LRS. The point-removal action is bound to Backspace
        /// and to the RemoveLastPoint_Wsp mapping. The base actions are added last.
        /// </summary>
        protected override void SetUpActions()
        {
            actFaceOffset = new Action();
            actFaceOffset.Name = "FaceOffset";
            actFaceOffset.Text = "Face Offset:";
            _actionListProvider.AddAction(actFaceOffset);

            actFaceOffsetVal = new Action();
            actFaceOffsetVal.Name = "FaceOffsetValue";
            actFaceOffsetVal.LRSable = false;
            actFaceOffsetVal.Execute += new EventHandler(actFaceOffsetVal_Execute);
            _actionListProvider.AddAction(actFaceOffsetVal);

            SetUpActions_InputPoint();

            _actUndoPoint = new Action
            {
                LRSable = false,
                ShortCut = System.Windows.Forms.Keys.Back,
                MappedAction = MappableAction.RemoveLastPoint_Wsp.ToString()
            };
            _actUndoPoint.Execute += _actUndoPoint_Execute;
            _actionListProvider.AddAction(_actUndoPoint);

            base.SetUpActions();
        }

        /// <summary>
        /// The offset label and text box appear only after the first stage and only with the Face
        /// helper; the text is refreshed from _faceOffset, formatted as a length.
        /// </summary>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> acl = base.CreateExposedActionList();
            if (Stage > 0)
            {
                if (HelperType == Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.Face)
                {
                    actFaceOffsetVal.Text = ConvertProp.ValueToString(_faceOffset, QUADATO.Harness.Common.UNIT_CLASS.LENGTH, null, int.MaxValue, true);
                    acl.Add(new ActionControlLabel(actFaceOffset, "aLen", "FaceOffset"));
                    acl.Add(ActHelper.CreateTBox(actFaceOffsetVal, "aLen", "FaceOffsetVal",
                        QUADATO.Harness.Primitives.ActionControls.TextBoxEvents.TextChanged, 64));
                }
            }
            return acl;
        }

        /// <summary>
        /// Renders only when a new offset was accepted.
        /// </summary>
        private void actFaceOffsetVal_Execute(object sender, EventArgs e)
        {
            if (GetOffsetVal())
                _graphicsControl.Render();
        }

        /// <summary>
        /// Leaves the offset unchanged and returns false outside Face mode or when the text does
        /// not parse. On success the text is rewritten with the parsed unit and the value is
        /// stored.
        /// </summary>
        private bool GetOffsetVal()
        {
            if (HelperType != Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.Face)
                return false;
            float val = 0.0F;
            int unit = 0;
            if (!ConvertProp.ParseLength(actFaceOffsetVal.Text, out val, out unit))
                return false;
            ActHelper.UpdateText(actFaceOffsetVal, val, QUADATO.Harness.Common.UNIT_CLASS.LENGTH, unit);
            FaceOffset = val;
            return true;
        }

        /// <summary>
        /// Actions are reloaded because the offset controls depend on the helper type.
        /// </summary>
        protected override void actFace_Execute(object sender, EventArgs e)
        {
            base.actFace_Execute(sender, e);
            ReloadActions();
        }

        protected override void actNothing_Execute(object sender, EventArgs e)
        {
            base.actNothing_Execute(sender, e);
            ReloadActions();
        }

        private void _actUndoPoint_Execute(object sender, EventArgs e)
        {
            TryRemoveLastPoint();
        }

        /// <summary>
        /// Does nothing when there are no sub-commands or the newest one cannot remove points.
        /// </summary>
        protected void TryRemoveLastPoint()
        {
            ICableSubcmdConstructor constructor = _cmdCC.EmptyIfNull().LastOrDefault() as ICableSubcmdConstructor;
            if (constructor == null)
                return;
            constructor.TryRemoveLastPoint();
        }

        /// <summary>
        /// Appends a line naming the key currently mapped to RemoveLastPoint_Wsp, put in place of
        /// {0}.
        /// </summary>
        protected override string GetDescriptionMessage(string lrskey)
        {
            string desc = base.GetDescriptionMessage(lrskey);

            desc += Environment.NewLine + Singleton<LRS>.Instance["Commands", "csdRemoveLastPoint", "Remove last point using \"{0}\" key."].FormatMe(Singleton<LRS>.Instance.ShortCut(QUADATO.Harness.Core.Settings.StudioSettings.Instance.KeyMap[MappableAction.RemoveLastPoint_Wsp]));

            return desc;
        }

        /// <summary>
        /// Scans the highlight set in order and returns on the first match. Control points must
        /// pass the predicate. Outside Face mode a connector yields its first slaved OccPin, and
        /// the search ends there even when that result is null.
        /// </summary>
        public static OccControlPoint GetHighlightedPoint(FlexDesigner wsp, Base3DConstructWithHelpers.HelperTypes helperType, Predicate<BaseOccurrence> canHighlightOcc)
        {
            foreach (BaseOccurrence o in wsp.HighlightSet)
            {
                if (o is OccControlPoint && canHighlightOcc(o))
                    return (OccControlPoint)o;
                else if (o is OccConnector && helperType != QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.Face)
                    return wsp.GetSlavedOccsFirstIs<OccPin>(o) as OccControlPoint;
            }
            return null;
        }

        /// <summary>
        /// Outside Face mode, with nothing highlighted, or with an invalid plane, returns
        /// Vector3.Invalid. Otherwise the normal is scaled by the sign of its dot product with the
        /// camera vector, so it lies on that vector's side. A normal perpendicular to that vector
        /// gets sign 0 and becomes zero, which ComputePositionWithOffset ignores.
        /// </summary>
        public static Vector3 GetHighlightedFaceNormal(FlexDesigner wsp, Base3DConstructWithHelpers.HelperTypes helperType)
        {
            if (helperType == Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.Face
                && wsp.CurrentView.HighLightSet.Count > 0
                && wsp.CurrentView.HighLightSet.SelectedItem.SubEntity.Plane.IsValid())
            {
                Vector3 norm = wsp.CurrentView.HighLightSet.SelectedItem.SubEntity.Plane.Normal;
                Vector3 camDir = new Vector3(wsp.CurrentView.Camera.Target, wsp.CurrentView.Camera.Position);
                norm *= Math.Sign(camDir.DotProduct(norm));
                return norm;
            }
            return Vector3.Invalid;
        }

        /// <summary>
        /// In Face mode with a highlight, returns the highlighted sub-entity's centre instead of
        /// the given location.
        /// </summary>
        public static Point3 GetHighlightedFacePoint(FlexDesigner wsp, Base3DConstructWithHelpers.HelperTypes helperType, Point3 WorldLoc)
        {
            if (helperType == Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.Face
                && wsp.CurrentView.HighLightSet.Count > 0)
            {
                return wsp.CurrentView.HighLightSet.SelectedItem.SubEntity.Center;
            }
            return WorldLoc;
        }

        /// <summary>
        /// Example: pos (1,0,0), normal (0,0,2) and offset 5 give (1,0,5), since the normal is
        /// normalised first. An invalid or zero normal leaves pos unchanged.
        /// </summary>
        public static Point3 ComputePositionWithOffset(Point3 pos, Vector3 faceNormal, float faceOffset)
        {
            if (faceNormal.IsValid() && !faceNormal.IsZero())
            {
                return pos + (faceOffset * faceNormal.ToNormalized());
            }
            return pos;
        }

        /// <summary>
        /// Calls the method for every dummy pin, passing its parent pin.
        /// </summary>
        protected void ForeachDummyPin(Dictionary<IOccPin, List<OccDummyPinVirtual>> dpdict, dpMethod method)
        {
            foreach (KeyValuePair<IOccPin, List<OccDummyPinVirtual>> kv in dpdict)
            {
                foreach (var dpv in kv.Value)
                {
                    method(kv.Key, dpv);
                }
            }
        }

        /// <summary>
        /// Per-dummy-pin step passed to ForeachDummyPin.
        /// </summary>
        protected delegate void dpMethod(IOccPin parent, OccDummyPinVirtual dpv);

        /// <summary>
        /// Adds a Subpart relation that makes the dummy pin a child of its parent pin, using the
        /// virtual-pin action defaults.
        /// </summary>
        protected void DP_CreateRelations(IOccPin m, OccDummyPinVirtual dpv)
        {
            this.Designer.AddOccOccRelation(m as BaseOccurrence, dpv, RelationType.Subpart, RelationDirection.Child, RelationActionDefaults.VirtualPin, true);
        }

        /// <summary>
        /// Removes the Subpart relation between the parent pin and the dummy pin.
        /// </summary>
        protected void DP_DeleteRelations(IOccPin m, OccDummyPinVirtual dpv)
        {
            this.Designer.RemoveOccRelations(m as BaseOccurrence, dpv, RelationType.Subpart);
        }

        protected void DP_DetachGraphics(IOccPin m, OccDummyPinVirtual dpv)
        {
            dpv.DetachGraphics();
        }

        protected void DP_AttachGraphics(IOccPin m, OccDummyPinVirtual dpv)
        {
            dpv.AttachGraphics();
        }

        /// <summary>
        /// Registers the dummy pin with the designer; used by Redo.
        /// </summary>
        protected void DP_OrgAdd(IOccPin m, OccDummyPinVirtual dpv)
        {
            this.Designer.AddOccurrence(dpv);
        }

        /// <summary>
        /// Takes the dummy pin out of the designer; used by Undo and by DestroyAllCreatedObjects
        /// before disposal.
        /// </summary>
        protected void DP_OrgRemove(IOccPin m, OccDummyPinVirtual dpv)
        {
            this.Designer.RemoveOccurrence(dpv);
        }

        protected void DP_Dispose(IOccPin m, OccDummyPinVirtual dpv)
        {
            dpv.Dispose();
        }

        /// <summary>
        /// The sub-command is added to _cmdCC before it runs, so ActiveCommand, Operator and
        /// HelperType already reflect it. Recordable commands get the invoker's input provider.
        /// Execution and the description update then run through CallAsync.
        /// </summary>
        protected void RunCommand(Command cmd)
        {
            BaseActionCmd acmd = cmd as BaseActionCmd;
            IRecordableCommand rcmd = cmd as IRecordableCommand;

            _cmdCC.Add(cmd);
            cmd.ParentInvoker = default(CommandInvoker);
            cmd.AfterExecute += cmd_AfterExecute;
            if (acmd != null)
                acmd.OnStageChanged += cmd_OnStageChanged;
            if (rcmd != null && _invoker != null)
            {
                rcmd.SetInputProvider(_invoker.InputProvider);
            }
            System.Action action = delegate ()
            {
                cmd.Execute();
                UpdateDescription();
            };
            CallAsync(action);
        }

        /// <summary>
        /// The handler is unsubscribed only when the sender is a BaseActionCmd. AfterCmdExecute
        /// receives null if the sender is not a Command.
        /// </summary>
        private void cmd_AfterExecute(object sender, CommandBaseEventArgs e)
        {
            BaseActionCmd ba = sender as BaseActionCmd;
            Command c = sender as Command;
            if (ba != null)
                ba.AfterExecute -= new CommandEventHandler(cmd_AfterExecute);
            AfterCmdExecute(c);
        }

        protected abstract void AfterCmdExecute(Command cmd);

        /// <summary>
        /// Reloads actions only when AllowRelativeInput changed since the last stage change, then
        /// records the new value.
        /// </summary>
        private void cmd_OnStageChanged(object sender, QUADATO.Harness.Core.Events.EPEventArg e)
        {
            if (_allowRelInput != AllowRelativeInput)
                ReloadActions();
            _allowRelInput = AllowRelativeInput;
        }

        /// <summary>
        /// Both is split into Left and Right, and NotSpecified is ignored.
        /// </summary>
        private void UnloadMisshapedConnector(OccCablesSubpartGraph.SIDE side)
        {
            if (side == OccCablesSubpartGraph.SIDE.NotSpecified)
                return;
            if (side == OccCablesSubpartGraph.SIDE.Both)
            {
                UnloadMisshapedConnector(OccCablesSubpartGraph.SIDE.Left);
                UnloadMisshapedConnector(OccCablesSubpartGraph.SIDE.Right);
                return;
            }

            SortedOccurrencesCS mappingOccs = GetConnOccs(side);

            // A side with no mapped connector has nothing to check; any rejected connector
            // disposes the whole side.
            if (mappingOccs == null || mappingOccs.Occurrence == null)
                return;

            // An assembly is rejected if any of its connectors fails; containers of other kinds
            // are never rejected.
            bool bad = false;
            if (mappingOccs is SortedOccsAssembly)
            {
                SortedOccsAssembly asm = (SortedOccsAssembly)mappingOccs;
                bad = asm.Connectors.Any(c => !IsConnectorShapeAcceptable(c));
            }
            else if (mappingOccs is SortedOccsConnector)
            {
                SortedOccsConnector conn = (SortedOccsConnector)mappingOccs;
                bad = !IsConnectorShapeAcceptable(conn);
            }
            if (bad)
                mappingOccs.Dispose(true);

        }

        protected abstract bool IsConnectorShapeAcceptable(SortedOccsConnector mappedOccurrences);

        /// <summary>
        /// True only when that side's occurrence is a connectable part and is registered in the
        /// organizer.
        /// </summary>
        protected bool IsConnPlaced(OccCablesSubpartGraph.SIDE side)
        {
            BaseOccurrence mappingOcc = GetConnOccs(side).Occurrence;

            return ((mappingOcc is IConnectablePart) && _organizer.IsOccRegistered(mappingOcc));
        }

        protected bool IsConnMappedToSide(OccCablesSubpartGraph.SIDE side)
        {
            return (GetConnOccs(side).Occurrence != null);
        }

        /// <summary>
        /// Any side other than Left or Right yields a fresh empty connector container instead of
        /// null.
        /// </summary>
        protected SortedOccurrencesCS GetConnOccs(OccCablesSubpartGraph.SIDE side)
        {
            switch (side)
            {
                case OccCablesSubpartGraph.SIDE.Left:
                    return _mappedObjectStart;

                case OccCablesSubpartGraph.SIDE.Right:
                    return _mappedObjectEnd;

                default:
                    return new SortedOccsConnector();
            }
        }

        /// <summary>
        /// Builds a placement command without browsing for that side. A container that is not an
        /// assembly is cast to a connector, which gives null for any other type.
        /// </summary>
        public Command GetCableMappingPlaceCommand(OccCablesSubpartGraph.SIDE side)
        {
            SortedOccurrencesCS mappingOccs = GetConnOccs(side);
            if (mappingOccs is SortedOccsAssembly)
                return new CmdD3DPlaceAssemblyWithoutBrowse(_organizer, mappingOccs as SortedOccsAssembly);
            else
                return new CmdD3DPlaceConnectorWithoutBrowse(_organizer, mappingOccs as SortedOccsConnector);
        }

        /// <summary>
        /// For an assembly, takes the first mapping value recorded for this side, keeps its last
        /// space-separated token (for example, "a b" gives "b"), and returns the connector whose
        /// original render ID equals it. A single connector returns its own occurrence.
        /// </summary>
        protected BaseOccurrence GetConnectedObject(OccCablesSubpartGraph.SIDE side)
        {
            SortedOccurrencesCS mappingOccs = GetConnOccs(side);
            if (mappingOccs is SortedOccsAssembly)
                return ((SortedOccsAssembly)mappingOccs)?.Connectors.FirstOrDefault(conn => conn.Occurrence.__OriginalRendID == _connMappings.Where(map => map.Value.ContainsKey(side)).Select(m => m.Value[side]).FirstOrDefault()?.Split(' ').Last())?.Occurrence;
            else
                return mappingOccs.Occurrence;
        }

        /// <summary>
        /// The previous point gets its own style back before the new one is styled; passing null
        /// only clears the highlight.
        /// </summary>
        protected void HighlightPoint(OccControlPoint point)
        {
            if (_hlpoint != null)
                _hlpoint.UpdateStyle(false);
            if (point != null)
                point.ToTypedRenderable().Style = _hlStyle;

            _hlpoint = point;
        }

        /// <summary>
        /// Returns a one-element array holding the subclass's cable category.
        /// </summary>
        public CategoryType[] GetCategoryTypes()
        {
            return new CategoryType[]{ CableType};
        }
    }
}
