/*
 * Replaces a routed wire's polycylinders with one polycylinder running straight between its two
 * end points, and can undo that. The constructor records every current polycylinder and its
 * control points in _rndDict. TransferWireToBundle detaches those points, removes the
 * polycylinders and the wire's bundle relations, then either builds a new polycylinder on the
 * first run or re-adds the kept one on a redo. UndoTransfer rebuilds the original routing from the
 * record. Dispose frees the original control points while the unroute stands, and the new
 * polycylinder after an undo.
 */
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing {
    /// <summary>
    /// Unroute Segment
    /// </summary>
    public class CmdD3DUnrouteDynamic : DynamicAddWireToMBundleBase{

        OccControlPath _realRouted;
        OccOrientedControlPoint[] _ends;

        Dictionary<R3DPolycylinderBendChecking, List<OccControlPoint>> _rndDict;

        public CmdD3DUnrouteDynamic(FlexBaseOrganizer org, OccControlPath obj2Deroute, IEnumerable<IOccBundle> bundles)
            : base(org, obj2Deroute, bundles, Array.Empty<OccOrientedControlPoint>(),false) {

            // A forked cable is handled through its top cable entity, so every later call works on
            // that path rather than on obj2Deroute itself.
            _realRouted = (obj2Deroute is OccCableForked) ? ((OccCableForked)obj2Deroute).GetTopCableEntity() as OccControlPath : obj2Deroute;
            _wireRnd = new List<R3DPolycylinderBendChecking>(_realRouted.GetPolycylinders());
            
            _cps = _org.GetSlavedOccsIs<OccOrientedControlPoint, OccOrientedControlPoint>(_realRouted);

            // Each polycylinder maps to the control points related to it at construction time;
            // UndoTransfer relies on this to restore both the polycylinders and their relations.
            _rndDict = new Dictionary<R3DPolycylinderBendChecking, List<OccControlPoint>>();
            foreach (var wrnd in _wireRnd) {
                List<OccControlPoint> lcpTodel = new List<OccControlPoint>();
                _rndDict[wrnd] = lcpTodel;
                lcpTodel.AddRange(_realRouted.GetControlPoints(wrnd.ID));
            }
        }

        protected override bool DisposeOrig {
            // While the unroute is in effect the original points are the discarded side; after an
            // undo the new polycylinder is.
            get {
                return !_unDone;
            }
        }

        public override void Dispose() {

            if (DisposeOrig) {
                GetNCP(_rndDict.SelectMany(kvp => kvp.Value)).
                    ForEach(cp => cp.Dispose());
            } else {
                _wire1rnd?.Dispose();
            }
            _org = null;
            _cps.Clear();
            _cps = null;
            _wire1rnd = null;
            _wireRnd.Clear();
            _wireRnd = null;
            _bundles.Clear();
            _bundles = null;
            _rndDict.Clear();
            _rndDict = null;
        }

        // Undo reverses TransferWireToBundle: the base's undo reverses an add to bundles, not this removal.
        protected override void UndoTransfer() {
            // The single polycylinder comes off first, so the wire never carries both routings at
            // once.
            _realRouted.RemovePolycylinder(_wire1rnd);
            foreach (var kvp in _rndDict) {
                _realRouted.AddPolycylinder(kvp.Key);
                foreach (var cp in kvp.Value) {
                    _realRouted.AddRelationToCylinder(cp, kvp.Key);
                    // Only non-oriented points that are not leading-part points had their graphics
                    // detached, so only those are reattached to the current view's scene.
                    if (cp is OccNonOrientedControlPoint && cp is OccPointLeadingPart == false) {
                        cp.AttachGraphics(_org.CurrentView.Scene);
                    }
                }
            }
            foreach (var b in _bundles) {
                _org.AddOccOccRelation((BaseOccurrence)b, _wireOcc, RelationType.OccRelation, 0, RelationActionDefaults.BundleWire, true);
            }
            if (HandleActiveDimensions) {
                ADimHolder.RestoreOld();
            }
        }

        protected override void TransferWireToBundle(bool createBundles) {

            // The end points are read once and cached, so a redo reconnects the same two points
            // the first run used.
            if(_ends == null) {
                _ends = new OccOrientedControlPoint[2];
                _realRouted.GetEndingPoints(out _ends[0], out _ends[1]);
            }

            // Radius and color are read before any polycylinder is removed; the color is written
            // back once the new geometry is in place.
            float wire_diameter = _realRouted.Radius;
            FlexMultiColor wire_color = _realRouted.Color;

            if (createBundles) {
                // Old active dimensions are recorded only on the first run; a redo finds them
                // already held.
                ADimHolder.AddOldAD(_realRouted.GetActiveDimensions(), true);
            }

            //bundles
            foreach (var b in _bundles) {
                _org.RemoveOccRelations((BaseOccurrence)b, _wireOcc, RelationType.OccRelation);
            }

            foreach (var kvp in _rndDict) {
                foreach (var cp in kvp.Value) {
                    if (cp is OccNonOrientedControlPoint && cp is OccPointLeadingPart == false) {
                        cp.DetachGraphics();
                    }
                }
                _realRouted.RemovePolycylinder(kvp.Key);
            }
            // A true createBundles means the first run: a new polycylinder is built through the
            // two ends with the wire's radius and minimum bend coefficient, and the start and end
            // vectors come from it. Otherwise it is a redo, and the polycylinder from the first
            // run is re-added and tied to both ends again.
            if (createBundles) {
                _wire1rnd = _realRouted.CreatePolycylinder(wire_diameter, _realRouted.MinBendCoeficient, _ends, false);
                _wire1rnd.CheckCPLines();
                _realRouted.SetStartEndVectors(_wire1rnd.ID);
            } else {
                _realRouted.AddPolycylinder(_wire1rnd);
                _realRouted.AddRelationToCylinder(_ends[0], _wire1rnd);
                _realRouted.AddRelationToCylinder(_ends[1], _wire1rnd);
            }

            _realRouted.Color = wire_color;
            _wire1rnd.Visible = _realRouted.Visible;
            
            if (Utils.ObjectIs<OccCablesSubpartGraph>(_realRouted)) {
                ((OccCablesSubpartGraph)_realRouted).ResetOuterPointsRecursive();
            }

            if (HandleActiveDimensions) {
                // New active dimensions are created on the first run, while a redo restores the
                // ones created then.
                if (createBundles) {
                    ADimHolder.AddNewAD(_realRouted.CreateActiveDimensions(), true);
                } else {
                    ADimHolder.RestoreNew();
                }
            }
        }
    }
}
