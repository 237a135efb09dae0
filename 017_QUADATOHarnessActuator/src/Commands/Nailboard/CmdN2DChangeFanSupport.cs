/*
 * Applies one set of fan settings to a list of fan points as an undoable command. The constructor
 * clones each point's FanSupport and records its pin positions, so Undo can put back the old
 * objects and positions in list order. Execute runs SetNewFanSupport with init true, which also
 * snapshots pin properties and collects relation action items into a multi-command that runs right
 * after. Redo replays that multi-command and reapplies the settings with init false, which builds
 * no new items. Undo first undoes the multi-command, then restores the old fan supports.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    /// <summary>
    /// Command for changing FanPoints
    /// </summary>
    public class CmdN2DChangeFanSupport : BasePointCmdOcc
    {
        private FlexNailboard _nailboard;
        /// <summary>
        /// Fan points edited by this command. Their order matches the three _old lists, which
        /// SetOldFanSupport indexes in parallel.
        /// </summary>
        private List<IFanPoint> _iFanPts;

        /// <summary>
        /// Clones of each point's FanSupport, taken in the constructor before any change.
        /// </summary>
        private List<FanSupport> _oldFanSupps = new List<FanSupport>();
        /// <summary>
        /// Pin positions read from those clones. Undo writes back the FPin list when the old
        /// support was in fan-in mode and the PinIt list otherwise.
        /// </summary>
        private List<Point3List> _oldPinItPos = new List<Point3List>();
        private List<Point3List> _oldFPinPos = new List<Point3List>();

        private CheckState _newFanIn;
        private ValueHolder _newSpan;
        private ValueHolder _newDirect;
        private ValueHolder _newSpacing;
        private FanOutPinNote _newNoteType;
        private FanOutInnerPinNote _newInnerNoteType;
        private string _newInnerNotePrefix;
        private CheckState _newShowUnits;
        private CheckState _newAlignText;
        private CheckState _showPinNotes;
        private CheckState _showInnerNotes;
        private Graphics.Renderables.Nailboard.VAlignEnum _VAlign;
        private ValueHolder _VAlignOffset;
        /// <summary>
        /// Created on the first Execute from the relation action items of every point. While it is
        /// still null, Undo and Redo skip it.
        /// </summary>
        private CmdOccMultiCmdHandler _multiCmd = null;

        /// <summary>
        /// A CheckState of Indeterminate, a null ValueHolder or FanOutPinNote.Unknown leaves that
        /// setting as it is on each fan point.
        /// </summary>
        public CmdN2DChangeFanSupport(FlexNailboard nailboard, List<IFanPoint> iFanPts, CheckState newFanIn, ValueHolder newSpan,
            ValueHolder newDirection, ValueHolder newSpacing, FanOutPinNote newNoteType, FanOutInnerPinNote newInnerNoteType, string newInnerNotePrefix,
            CheckState newShowUnits, CheckState newAlignText, CheckState showPinNotes, CheckState showInnerNotes, Graphics.Renderables.Nailboard.VAlignEnum vAlign, ValueHolder vAlignOffset)
            : base(nailboard)
        {
            _nailboard = nailboard;
            _iFanPts = iFanPts;
            _newFanIn = newFanIn;
            _newSpan = newSpan;
            _newDirect = newDirection;
            _newSpacing = newSpacing;
            _newNoteType = newNoteType;
            _newInnerNoteType = newInnerNoteType;
            _newInnerNotePrefix = newInnerNotePrefix;
            _newShowUnits = newShowUnits;
            _newAlignText = newAlignText;
            _showPinNotes = showPinNotes;
            _showInnerNotes = showInnerNotes;
            _VAlign = vAlign;
            _VAlignOffset = vAlignOffset;
            foreach (IFanPoint pt in _iFanPts)
            {
                FanSupport fset = pt.FanSupp.Clone();
                _oldFanSupps.Add(fset);
                _oldPinItPos.Add(fset.GetPinItPositions());
                _oldFPinPos.Add(fset.GetFPinPositions());
            }
            _UndoName = "ChangeFanSupport";
            _UndoDescription = "Change fan option of some fan point (in/out, span, spacing, direction, notetype)";
        }

        public override void Execute()
        {
            base.Execute();
            // init true means that snapshots and compensating commands are built only on this
            // first run.
            SetNewFanSupport(true);

            // Execute Command for new Occurrences
            _multiCmd?.Execute();

            Finish();
        }

        public override void Undo()
        {
            if (_multiCmd != null)
                _multiCmd.Undo();
            // The compensating commands are undone before the old fan supports are put back, which
            // reverses Execute's order.
            SetOldFanSupport();
        }

        public override void Redo()
        {
            if (_multiCmd != null)
                _multiCmd.Redo();
            // Redo replays the stored compensating commands first, then reapplies the settings
            // with init false, so no snapshots or new multi-command are created.
            SetNewFanSupport(false);
        }

        public override object Clone()
        {
            return null;
        }

        private void SetNewFanSupport(bool init)
        {
            // Decides between a full pin rearrangement and a plain FanPins update. It is shared
            // across the loop and never reset. If point A's span changes from 10 to 12, point B,
            // already at 12, is rearranged too. Any direction value always sets it.
            bool change = false;
            List<DynamicCommandItem> allRelActItems = new List<DynamicCommandItem>();
            foreach (IFanPoint pt in _iFanPts)
            {
                double val;
                FanSupport fset = pt.FanSupp.Clone();
                if (_newFanIn != CheckState.Indeterminate)
                    fset.FanInMode = _newFanIn == CheckState.Checked;
                // When both span and spacing are given, only span is applied, because spacing is
                // in the else branch.
                if (_newSpan != null)
                {
                    val = fset.SpanVH.NumVal;
                    // Compares the exact double values: 10.0 against 10.0 leaves change false,
                    // while 10.0 against 10.5 sets it.
                    if (!val.Equals(_newSpan.NumVal))
                        change = true;
                    fset.SpanVH = _newSpan;
                }
                else if (_newSpacing != null)
                {
                    val = fset.SpacingVH.NumVal;
                    if (!val.Equals(_newSpacing.NumVal))
                        change = true;
                    fset.SpacingVH = _newSpacing;
                }
                if (_newNoteType != FanOutPinNote.Unknown)
                    fset.NoteType = _newNoteType;
                // These settings, unlike the ones above, are written whatever was passed. An
                // Indeterminate showPinNotes or showInnerNotes becomes false.
                fset.InnerNoteType = _newInnerNoteType;
                fset.InnerNotePrefix = _newInnerNotePrefix;
                if (_newShowUnits != CheckState.Indeterminate)
                    fset.ShowUnits = _newShowUnits == CheckState.Checked;
                if (_newAlignText != CheckState.Indeterminate)
                    fset.AlignText = _newAlignText == CheckState.Checked;
                if (_newDirect != null)
                {
                    change = true;
                    fset.DirectionVH = _newDirect;
                }
                fset.ShowNotes = _showPinNotes == CheckState.Checked;
                fset.ShowInners = _showInnerNotes == CheckState.Checked;
                fset.VAlign = _VAlign;
                fset.VAlignOffset = _VAlignOffset;
                pt.FanSupp = fset;
                fset.PropageteFanSettings(pt.Center); // This will call FanSupport.FanPins

                // Only pins flagged Default take over the point's unit and note settings. Other
                // pins keep their own values.
                fset.GetPins().Where(p => p.Default).ForEach(p =>
                {
                    p.ShowUnits = fset.ShowUnits;
                    p.NoteType = fset.NoteType;
                    p.InnerNoteType = fset.InnerNoteType;
                    p.InnerNotePrefix = fset.InnerNotePrefix;
                });

                // The snapshots are built before FanPinsRearrange or FanPins runs, so they hold
                // the pin state from before the change. The bend geometry snapshot gets true when
                // the point is now in fan-out mode.
                if (init)
                {
                    // force snapshot of some property values of OccNWireNodes
                    foreach (var occFanOutPin in pt.FanSupp.GetPinItems())
                    {
                        _nailboard.ForceInternalSnapshotBuilding(occFanOutPin, occFanOutPin.ID, RelationAction.AddRelationToCmdStack, null);
                        _nailboard.ForceInternalSnapshotBuilding(occFanOutPin, occFanOutPin.ID, RelationAction.R2DBendGeom, !pt.FanSupp.FanInMode);
                    }
                    // force snapshot of some property values of OccNWireNodes
                    foreach (var occFanInPin in pt.FanSupp.GetFPinItems())
                    {

                        _nailboard.ForceInternalSnapshotBuilding(occFanInPin, occFanInPin.ID, RelationAction.AddRelationToCmdStack, null);

                    }
                }
                // Pins may need Rearrangement
                if (change)
                {
                    pt.FanSupp.FanPinsRearrange(pt);
                }
                else
                {
                    pt.FanSupp.FanPins(pt,true);
                }

                if (init)
                {
                    // test Traits of Derived FanOutPins that may have been removed due to FanIn/FanOut switch
                    // Create Commands to compensate the effects
                    List<DynamicCommandItem> relActItems = new List<DynamicCommandItem>();
                    foreach (var occFanOutPin in pt.FanSupp.GetPinItems())
                    {
                        // True if this point, or any fan point on the pin's wire, is in fan-out
                        // mode. The value is passed to the bend geometry action.
                        var inFanOutModeCmd = IsAnyOutFanPointOnWire(pt, occFanOutPin);
                        relActItems.AddRange(_nailboard.InvokeRelatedObjectsOcc(occFanOutPin, occFanOutPin.ID, RelationAction.R2DBendGeom, inFanOutModeCmd, true));
                        relActItems.AddRange(_nailboard.InvokeRelatedObjectsOcc(occFanOutPin, occFanOutPin.ID, RelationAction.AddRelationToCmdStack, null, true));
                    }
                    // test Traits of Derived FanInPins that may have been removed due to FanIn/FanOut switch
                    foreach (var occFanInPin in pt.FanSupp.GetFPinItems())
                    {
                        relActItems.AddRange(_nailboard.InvokeRelatedObjectsOcc(occFanInPin, occFanInPin.ID, RelationAction.AddRelationToCmdStack, null, true));
                    }
                    // The items of every fan point are gathered into one command set.
                    allRelActItems.AddRange(relActItems);
                }
            }
            if (init)
            {
                // One multi-command for all points is built after the loop, and only on the first
                // run. Redo reuses the stored one.
                _multiCmd = new CmdOccMultiCmdHandler(_nailboard, false, false, false);
                _multiCmd.CreateCommandsFromRelActionItem(allRelActItems);
            }
            _nailboard.CurrentView.Render();
        }

        /// <summary>
        /// Returns true at once when the point itself is in fan-out mode. A fan-in point that is
        /// not an OccNFanControlPoint gives false. Otherwise the method takes the point's master
        /// wire that equals the pin's first wire, and returns true if any fan control point slaved
        /// to that wire is in fan-out mode.
        /// </summary>
        private bool IsAnyOutFanPointOnWire(IFanPoint iFanPt, OccNWireNode occFanOutPin)
        {
            // get Wire from OccNWireNode
            if (!iFanPt.FanSupp.FanInMode) return true;

            if (!(iFanPt is OccNFanControlPoint occFanPt)) return false;

            // find Wire being connected to the current FanPoint
            var occWire = _organizer.GetMasterOccsIs<OccNWireBase>(occFanPt).Where(item => item == occFanOutPin.Wires.First()).FirstOrDefault();

            // Search for FanOutPoints connected to this Wire
            foreach (var occFanOutPt in _organizer.GetSlavedOccs<OccNFanControlPoint>(occWire).OfType<OccNFanControlPoint>())
            {
                if (!occFanOutPt.FanSupp.FanInMode)
                    return true;
            }
            return false;
        }

        private void SetOldFanSupport()
        {
            // The lists are filled together in the constructor, one entry per point. If the counts
            // differ, nothing is restored and the view is not rendered.
            if (_iFanPts.Count == _oldFanSupps.Count)
            {
                for (int i = 0; i < _iFanPts.Count; i++)
                {
                    _iFanPts[i].FanSupp = _oldFanSupps[i];
                    // Pins are regenerated from the old support first. Then the saved fan-in or
                    // pin-it positions are written back, chosen by the old mode, and finally the
                    // settings are propagated from the point's center.
                    _iFanPts[i].FanSupp.FanPins(_iFanPts[i]);
                    if (_iFanPts[i].FanSupp.FanInMode)
                        _iFanPts[i].FanSupp.SetFPinPosition(_oldFPinPos[i]);
                    else
                        _iFanPts[i].FanSupp.SetPinItPositions(_oldPinItPos[i]);
                    _iFanPts[i].FanSupp.PropageteFanSettings(_iFanPts[i].Center);
                }
                _nailboard.CurrentView.Render();
            }
        }
    }
}
