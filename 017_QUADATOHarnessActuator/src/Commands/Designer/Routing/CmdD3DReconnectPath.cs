/*
 * Runs an interactive three-click workflow that reconnects one end of a routed path to a different
 * pin. The first accepted pick chooses a control path or a flat cable and sets Stage 1. The second
 * pick chooses the end point to move and sets Stage 2. The third pick chooses the target, and the
 * actual change is then delegated to a CmdD3DReconnectPathDynamic, which this command keeps for
 * Undo and Redo. Picks arrive through left mouse clicks on the highlighted item or through
 * selection changes. CanSelectOcc filters both, checking against the fields filled so far, so each
 * pick's rules follow from the stage reached.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Linq;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Operators;
using System;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Core.Commands.SessionMessaging;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3DReconnectPath : CmdD3DBaseWithOp
    {
        /// <summary>
        /// Set only when the third pick succeeds; Undo and Redo assume the workflow got that far.
        /// </summary>
        protected CmdD3DReconnectPathDynamic _dCmd;
        protected OccControlPath _path;
        protected OccFlatCable _fpath;
        protected OccControlPoint _pointFrom;
        protected OccControlPoint _pointTo;

        public CmdD3DReconnectPath(FlexBaseOrganizer workspace)
            : base(workspace, null)
        {
        }

        public override void Execute()
        {
            base.Execute();
            var currentSelection = _organizer.SelectSet.SelectedItem;
            // An acceptable existing selection counts as the first pick; otherwise the selection
            // is cleared so it cannot leak into the workflow.
            if (CanSelectOcc(currentSelection)) HandleClick(currentSelection);
            else _organizer.SelectSet.Clear();

            // The same predicate filters both highlight and selection, so only items valid for the
            // current stage can be hovered or picked.
            RegisterSelectHighlight(CanSelectOcc, CanSelectOcc);
            Designer.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
        }

        public override void Undo()
        {
            base.Undo();
            this._dCmd.Undo();
            RenderControl();
        }

        public override void Redo()
        {
            base.Undo();
            this._dCmd.Redo();
            RenderControl();
        }

        public override void Break()
        {
            UnregisterSelectHighlight();
            // Unsubscribing here and in Finish undoes the handler added in Execute; without it,
            // later selection changes would keep feeding HandleClick.
            this.Designer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
            base.Break();
        }

        public override void Finish()
        {
            UnregisterSelectHighlight();
            this.Designer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
            base.Finish();
        }

        public override void Dispose()
        {
            _dCmd?.Dispose();
            base.Dispose();
        }

        #region Protected members
        protected override Base3DOper CreateOperator()
        {
            var oper = new OpD3DSimple(_organizer as FlexDesigner);
            oper.MouseClick_L += op_MouseClick_L;

            return oper;
        }

        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3DReconnectPath(_organizer);
        }

        protected override string LrsKeyBase
        {
            get { return "csdReconnectPath"; }
        }
        #endregion Protected members

        #region Private members
        private void SelectSet_SelectionChanged(object sender, EventArgs e)
        {
            if(CanSelectOcc(this.Designer.SelectSet.SelectedItem)) HandleClick(this.Designer.SelectSet.SelectedItem);
        }

        private void op_MouseClick_L(object sender, FMouseEventArgs e)
        {
            // The highlighted item has already passed CanSelectOcc, so it is used instead of the
            // raw hit.
            var currentSelection = _organizer.HighlightSet.SelectedItem;
            if (currentSelection != null)
            {
                HandleClick(currentSelection);
            }
            // Clearing both sets after every click makes each pick start from an empty selection.
            _organizer?.HighlightSet.Clear();
            _organizer?.SelectSet.Clear();
            _organizer?.CurrentView.Render();
        }

        private void HandleClick(BaseOccurrence occ)
        {
            // A connector that has exactly one slaved super pin is treated as that super pin;
            // CanSelectOcc applies the same substitution, so filtering and handling stay in step.
            if (Utils.IsTypeof<OccConnector>(occ) && Designer.GetSlavedOccsIs<OccSuperPin, BaseOccurrence>(occ).Count == 1)
            {
                occ = Designer.GetSlavedOccsIs<OccSuperPin, BaseOccurrence>(occ)[0];
            }
            // The first non-null field that is still empty decides which stage this click serves.
            // A click whose occurrence has the wrong type leaves the field null, so the stage
            // stays where it was.
            if (_path == null && _fpath == null)
            {
                _path = occ as OccControlPath;
                _fpath = occ as OccFlatCable;
                if (_path != null || _fpath != null)
                {
                    Stage = 1;
                }
            }
            else if (_pointFrom == null)
            {
                _pointFrom = occ as OccControlPoint;
                if (_pointFrom != null)
                {
                    Stage = 2;
                }
            }
            else if (_pointTo == null)
            {
                _pointTo = occ as OccControlPoint;
                string cyl = string.Empty;
                if (_path != null)
                {
                    // For a control path, the cylinder is the one that holds the moved point; the
                    // null-conditional yields null when there is none, which sends the flow to the
                    // message branch.
                    cyl = _path.GetCylinderbyControlPoint(_pointFrom.ID)?.ID;
                }
                if (_fpath != null)
                {
                    // For a flat cable, only the first cylinder reported for the point is taken.
                    foreach (var cylidx in _fpath.Indexer.GetCylsOfPoint(_pointFrom.ID, false))
                    {
                        cyl = cylidx.Key;
                        break;
                    }
                }

                if ((_fpath != null || _path != null) && _pointFrom != null && _pointTo != null && cyl != null)
                {
                    var id = _path != null ? _path.ID : _fpath.ID;
                    _dCmd = new CmdD3DReconnectPathDynamic(_organizer as FlexDesigner, id, cyl, _pointFrom.ID, _pointTo.ID);
                    _dCmd.Execute();
                    Finish();
                    RenderControl();
                }
                else
                {
                    //should never happend
                    RedPillMod.ShowMessage("sample.user", "This should have never happened.");
                    // Break unregisters the handlers and ends the command without creating the
                    // dynamic command.
                    Break();
                }
            }
        }

        protected override bool CanSelectOcc(BaseOccurrence occ)
        {
            if (occ == null)
                return false;

            bool ret = false;
            if (Utils.IsTypeof<OccConnector>(occ) && Designer.GetSlavedOccsIs<OccSuperPin, BaseOccurrence>(occ).Count == 1)
            {
                occ = Designer.GetSlavedOccsIs<OccSuperPin, BaseOccurrence>(occ)[0];
            }
            if (_path == null && _fpath == null)
            {
                // Wires and cables qualify only if they already have at least one polycylinder,
                // since there is nothing to reconnect otherwise.
                if (Utils.IsTypeof<OccWire>(occ) || Utils.IsTypeof<OccCable>(occ))
                {
                    ret = (occ as OccControlPath).GetPolycylinderCount() > 0;
                }
                // If occ is a shield wire (or a graph conductor), a path can just be selected with REAL ep pins on both ends  
                else if (occ is OccCablesShieldGraphCond shieldGraphCon)
                {
                    if (shieldGraphCon.ShieldWire != null)
                        ret = shieldGraphCon.ShieldWire.GetPolycylinderCount() > 0;
                    if (ret) // shield wire is valid 
                        return true;
                    // When the shield wire has no polycylinders, the conductor itself needs
                    // polycylinders and at least one real end point that is an OccSuperPin.
                    ret = shieldGraphCon.GetPolycylinderCount() > 0 && shieldGraphCon.GetRealEndPoints().OfType<OccSuperPin>().Any();
                }
                else if(occ is OccCablesSubpartGraph graph)
                {
                    ret = graph.GetPolycylinderCount() > 0 && graph.GetRealEndPoints().OfType<OccSuperPin>().Any();
                }
                else
                {
                    // Any other occurrence is accepted only if it is a flat cable.
                    ret = occ is OccFlatCable;
                }
            }
            else if (_path != null)
            {
                if (_pointFrom == null)
                {
                    ret = CanSelectFrom(occ);
                }
                else if (_pointTo == null)
                {
                   ret = CanSelectTo(occ);
                }
            }
            else if (_fpath != null)
            {
                // For flat cables, both picks must be flat super pins: the first one already on
                // the cable, the second one not on it.
                ret = occ is OccFlatSuperPin;
                if (_pointFrom == null)
                {
                    ret &= _fpath.HasControlPoint(occ as OccControlPoint);
                }
                else if (_pointTo == null)
                {
                    ret &= !_fpath.HasControlPoint(occ as OccControlPoint);
                }
            }

            return ret;
        }

        private bool CanSelectFrom(BaseOccurrence occ)
        {
            bool ret = false;
            OccOrientedControlPoint ep1;
            OccOrientedControlPoint ep2;
            // With checkBothEpForNull set, both end points must exist; otherwise one existing end
            // point is enough for a match.
            Func<OccControlPath, bool, bool> MatchEndingPoints = (path, checkBothEpForNull) =>
            {
                path.GetEndingPoints(out ep1, out ep2);
                if (checkBothEpForNull)
                {
                    return ep1 != null && ep2 != null && (occ.ID == ep1.ID || occ.ID == ep2.ID);
                }
                else if (ep1 != null || ep2 != null)
                {
                    return occ.ID == ep1?.ID || occ.ID == ep2?.ID;
                }
                else
                {
                    return false;
                }
            };
            if (MatchEndingPoints(_path, true))
            {
                ret = true;
            }
            else if (_path is OccCablesShieldGraphCond shieldGraph && 
                shieldGraph.ShieldWire != null && MatchEndingPoints(shieldGraph.ShieldWire, false))
            {
                // A match on the shield wire's end points switches _path to the shield wire, even
                // during a hover check, so the later stages and the reconnection act on the shield
                // wire.
                _path = shieldGraph.ShieldWire;
                ret = true;
            }
            else if (_path is OccShieldWire shieldWire && MatchEndingPoints(shieldWire, false))
            {
                ret = true;
            }
            // Whichever branch matched, the pick must also be a control point of the (possibly
            // switched) path and be a pin.
            ret &= _path.HasControlPoint(occ.ID);
            ret &= occ is IOccPin;
            return ret;
        }

        private bool CanSelectTo(BaseOccurrence occ)
        {
            _path.GetEndingPoints(out OccOrientedControlPoint pointFirst, out OccOrientedControlPoint pointSecond);
            // && binds tighter than ||, so this reads as (cable or subpart graph with a super pin
            // or connection pin target) or (single wire with any of the five listed pin-like
            // targets).
            bool ret = (Utils.IsTypeof<OccCable>(_path) || Utils.ObjectIs<OccCablesSubpartGraph>(_path))
                && (Utils.IsTypeof<OccSuperPin>(occ) || Utils.IsTypeof<OccConnectionPin>(occ))
                || _path is OccSingleWireBase && (Utils.IsTypeof<OccPin>(occ)
                || Utils.IsTypeof<OccSuperPin>(occ)
                || Utils.ObjectIs<OccSpecialComponentBase>(occ)
                || Utils.IsTypeof<OccDummyPin>(occ)
                || Utils.IsTypeof<OccConnectionPin>(occ));

            // A target that is already one of the path's own end points is rejected.
            ret = ret && occ.ID != pointFirst?.ID && occ.ID != pointSecond?.ID;
            if (Utils.ObjectIs<IOccCablesSubpart>(_path))
            {
                // check layers recursively up to the top level!
                var topSubpartsListVer1 =
                ((IOccCablesSubpart)_path).GetSubpartsStructure().Values.SelectMany(l => l)
                .Distinct()
                .Concat(((IOccCablesSubpart)_path).GetParentLayersRecursive());

                foreach (var subpart in topSubpartsListVer1.OfType<OccControlPath>())
                {
                    ret &= subpart.GetRealEndPoints().All(ep => ep != occ && CheckConnectionPin(ep, occ));
                    if (!ret) break;
                }
            }
            // The check runs against the end that stays fixed: moving the first end compares with
            // the second, and otherwise the first.
            if (_pointFrom == pointFirst)
            {
                ret &= CheckConnectionPin(pointSecond, occ);
            }
            else
            {
                ret &= CheckConnectionPin(pointFirst, occ);
            }

            return ret;
        }

        // assumption: endPoint and occ are not the same
        private bool CheckConnectionPin(OccOrientedControlPoint endPoint, BaseOccurrence occ)
        {
            // The mapping is tested in both directions, because either side may be the plain pin
            // and the other the connection pin.
            return !IsMappedToConnectionPin(endPoint as IOccPin, occ as OccConnectionPin)
                && !IsMappedToConnectionPin(occ as IOccPin, endPoint as OccConnectionPin);
        }

        // pin or it's SuperPin is mapped to the cpin?
        private bool IsMappedToConnectionPin(IOccPin pin, OccConnectionPin cpin)
        {
            // A non-pin or a non-connection-pin argument can never map, so the call returns false.
            if (pin == null || cpin == null) return false;

            // A super pin counts as mapped when any of its associated pins maps, which is checked
            // recursively through nested super pins.
            if (pin is OccSuperPin superPin && superPin.GetAssociatedPins().OfType<IOccPin>().Any(p => IsMappedToConnectionPin(p, cpin)))
            {
                return true;
            }
            return pin.ConnectionPin == cpin;
        }
        #endregion Private members
    }
}
