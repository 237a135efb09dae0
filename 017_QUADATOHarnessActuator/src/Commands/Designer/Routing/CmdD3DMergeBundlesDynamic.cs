/*
 * Merges two routed bundles that meet at a shared end point into one new bundle, as an undoable
 * command. Execute gathers the bundles that are masters of the given point and runs Redo. The
 * first Redo calls Create, which builds the new bundle and records what is needed to replay it:
 * each bundle's control point IDs, its relations in both directions, and a nested point-conversion
 * command. Later Redo and Undo calls swap the old and new bundles in the organizer using only
 * those records, so Create must run first. Dispose releases whichever objects the current state
 * leaves unused.
 */
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;

using MEP = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3DMergeBundlesDynamic : BasePointCommand
    {
        #region Base class overrides
        /// <summary>
        /// Only the first two bundles found are used, so at least two bundles must be masters of
        /// the point.
        /// </summary>
        public override void Execute()
        {
            _bundles.AddRange(_org.GetMasterOccsIs<OccBundle, OccBundle>(_cp));

            base.Execute();
            Redo();
            Finish();
        }

        public override void Redo()
        {
            base.Redo();
            if (_firstRun)
                Create();
            else
            {
                // On replay the nested conversion is redone first, so the merge point is
                // non-oriented again before the new bundle, whose joined branch runs through it,
                // is put back.
                _convert.Redo();

                // remove bundles
                OccBundle b = _bundles[0];
                b.DetachGraphics();
                _org.RemoveOccurrence(b);
                b = _bundles[1];
                b.DetachGraphics();
                _org.RemoveOccurrence(b);

                // add NewBundle
                _org.AddOccurrence(_newBundle);
                _newBundle.AttachGraphics(null);
                // Control points are re-attached by their recorded IDs;
                // TryAddControlPointAndRelations translates an ID that the session has changed
                // since it was recorded.
                for (var i = 0; i < _idlist1.Count; ++i)
                    TryAddControlPointAndRelations(_newBundle, _idlist1[i]);

                for (var i = 0; i < _idlist2.Count; ++i)
                    TryAddControlPointAndRelations(_newBundle, _idlist2[i]);

                foreach (IRelation r in _rels1)
                {
                    // UGP and ControlPoint relations are left out; the control points are
                    // re-attached through TryAddControlPointAndRelations instead.
                    if (r.Type != RelationType.UGP && r.Type != RelationType.ControlPoint)
                        _org.AddOccOccRelation(_newBundle, r.GetObject() as BaseOccurrence,
                            r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
                }
                foreach (IRelation r in _rels2)
                {
                    if (r.Type != RelationType.UGP && r.Type != RelationType.ControlPoint)
                        _org.AddOccOccRelation(_newBundle, r.GetObject() as BaseOccurrence,
                            r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
                }
                // Master relations are restored with the other occurrence as master and the new
                // bundle as slave, the reverse of the two loops above.
                foreach (IRelation r in _prels1)
                    _org.AddOccOccRelation(r.GetObject() as BaseOccurrence, _newBundle,
                        r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
                foreach (IRelation r in _prels2)
                    _org.AddOccOccRelation(r.GetObject() as BaseOccurrence, _newBundle,
                        r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);

                if (_newBundle.SurfaceProtection != null)
                    _newBundle.UpdateSurface(true);

                CmdD3DRouteBase.UpdateBundles(_newBundle);
            }
        }

        /// <summary>
        /// Reverses Redo in the opposite order: the new bundle goes first, then the conversion is
        /// undone, and then both original bundles re-attach their control points and relations.
        /// </summary>
        public override void Undo()
        {
            base.Undo();

            // remove NewBundle
            _newBundle.DetachGraphics();
            _org.RemoveOccurrence(_newBundle);
            _convert.Undo();

            // restore Bundle1
            OccBundle b = _bundles[0];
            _org.AddOccurrence(b);
            b.AttachGraphics(null);
            foreach (string id in _idlist1)
                TryAddControlPointAndRelations(b, id);
            foreach (IRelation r in _rels1)
            {
                if (r.Type != RelationType.UGP && r.Type != RelationType.ControlPoint)
                    _org.AddOccOccRelation(b, r.GetObject() as BaseOccurrence,
                        r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
            }
            if (b.SurfaceProtection != null)
                b.UpdateSurface(true);
            // restore Bundle2
            b = _bundles[1];
            _org.AddOccurrence(b);
            b.AttachGraphics(null);
            foreach (string id in _idlist2)
                TryAddControlPointAndRelations(b, id);
            foreach (IRelation r in _rels2)
            {
                if (r.Type != RelationType.UGP && r.Type != RelationType.ControlPoint)
                    _org.AddOccOccRelation(b, r.GetObject() as BaseOccurrence,
                        r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
            }
            foreach (IRelation r in _prels1)
                _org.AddOccOccRelation(r.GetObject() as BaseOccurrence, _bundles[0],
                    r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
            foreach (IRelation r in _prels2)
                _org.AddOccOccRelation(r.GetObject() as BaseOccurrence, _bundles[1],
                    r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
            // Here b is the second bundle; the first bundle's surface was already updated above.
            if (b.SurfaceProtection != null)
                b.UpdateSurface(true);

            CmdD3DRouteBase.UpdateBundles(_bundles);
        }

        private void Create()
        {
            OccOrientedControlPoint ep11, ep12, ep21, ep22, ep;
            _bundles[0].GetRealEndPoints(out ep11, out ep12);
            _bundles[1].GetRealEndPoints(out ep21, out ep22);
            // Picks the end point the two bundles share. Example: bundle 0 ends at A and P and
            // bundle 1 at P and C, so ep12 == ep21 gives P. When no pair matches, the last branch
            // falls back to ep12.
            if (ep11 == ep21)
                ep = ep11;
            else if (ep11 == ep22)
                ep = ep11;
            else if (ep12 == ep21)
                ep = ep12;
            else
                ep = ep12;
            // The IDs are recorded while both bundles are still unchanged; Redo and Undo re-attach
            // these points later.
            _idlist1 = GetBundlePoints(_bundles[0]);
            _idlist2 = GetBundlePoints(_bundles[1]);

            // first run collect all data, no occs changed jet
            _convert = new CmdD3DConvertPoint<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(
                _org as FlexDesigner, ep.ID, true);
            _convert.Execute();

            // PointTarget is the converted point, and both bundles' polycylinders are matched
            // against it below.
            OccNonOrientedControlPoint oncp = _convert.PointTarget;
            // Relations are captured before the bundles are removed. Slave relations have the
            // bundle as master, and master relations have it as slave.
            _rels1 = _org.GetSlaveRelationsOcc(_bundles[0]);
            _rels2 = _org.GetSlaveRelationsOcc(_bundles[1]);
            _prels1 = _org.GetMasterRelationsOcc(_bundles[0]);
            _prels2 = _org.GetMasterRelationsOcc(_bundles[1]);

            // first the pathes polycylinders
            _newBundle = (OccBundle)_bundles[0].CreateCopy();
            _newBundle.Name = _org.OccurrenceFactory.GenerateOccName(_newBundle);
            _newBundle.CreateRoot(ParentRenderable);
            _org.AddOccurrence(_newBundle);

            // Polycylinders of bundle 0 that pass through the merge point are turned to end at it
            // and start the joined branch. The others are copied into the new bundle unchanged.
            List<OccControlPoint> branch = new List<OccControlPoint>(0);
            foreach (var cyl in _bundles[0].GetSpecialRenderables())
            {
                List<OccControlPoint> cps = _bundles[0].GetControlPoints(cyl.ID);
                if (cps.Contains(oncp))
                {
                    if (cps[0] == oncp)
                        cps.Reverse();
                    branch.AddRange(cps);
                }
                else
                {
                    _newBundle.CreatePolycylinder(_bundles[0].Radius, _bundles[0].MinBendCoeficient, cps, false).CheckCPLines();
                }
            }
            foreach (var cyl in _bundles[1].GetSpecialRenderables())
            {
                List<OccControlPoint> cps = _bundles[1].GetControlPoints(cyl.ID);
                if (cps.Contains(oncp))
                {
                    if (cps[0] != oncp)
                        cps.Reverse();
                    // From bundle 1 the matching run is turned to start at the merge point, and
                    // its first element is skipped so the point is not doubled. Example: [A, B, P]
                    // from bundle 0 and [C, P] reversed to [P, C] give the branch [A, B, P, C].
                    branch.AddRange(cps.GetRange(1, cps.Count - 1));
                }
                else
                {
                    // Copies from bundle 1 also take bundle 0's radius and bend coefficient.
                    _newBundle.CreatePolycylinder(_bundles[0].Radius, _bundles[0].MinBendCoeficient, cps, false).CheckCPLines();
                }
            }
            // The joined branch becomes a single polycylinder, and its radius at the merge point
            // is set afterwards.
            _newBundle.CreatePolycylinder(_bundles[0].Radius, _bundles[0].MinBendCoeficient, branch, false).CheckCPLines();
            _newBundle.SetRadiusAtPoint(oncp);

            // remove old occs
            _bundles[0].DetachGraphics();
            _bundles[1].DetachGraphics();
            _org.RemoveOccurrence(_bundles[0]);
            _org.RemoveOccurrence(_bundles[1]);

            // restore relations
            foreach (IRelation r in _rels1)
            {
                if (r.Type != RelationType.UGP && r.Type != RelationType.ControlPoint)
                    _org.AddOccOccRelation(_newBundle, r.GetObject() as BaseOccurrence,
                        r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
            }
            foreach (IRelation r in _rels2)
            {
                if (r.Type != RelationType.UGP && r.Type != RelationType.ControlPoint)
                    _org.AddOccOccRelation(_newBundle, r.GetObject() as BaseOccurrence,
                        r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
            }
            foreach (IRelation r in _prels1)
                _org.AddOccOccRelation(r.GetObject() as BaseOccurrence, _newBundle,
                    r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
            foreach (IRelation r in _prels2)
                _org.AddOccOccRelation(r.GetObject() as BaseOccurrence, _newBundle,
                    r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
            _bundles[0].CopyMaterialTo(_newBundle);
            if (_newBundle.SurfaceProtection != null)
                _newBundle.UpdateSurface(true);

            CmdD3DRouteBase.UpdateBundles(_newBundle);
            // Cleared last, so later Redo calls replay the records instead of building again.
            _firstRun = false;
        }

        public override object Clone()
        {
            return null;
        }

        public override void Dispose()
        {
            // Disposes what the current state leaves unused. Without an undo, that is the removed
            // original bundles and the nested conversion; after an undo, it is the removed new
            // bundle.
            if (!_disposed)
            {
                // if anything else weren't disposed 
                if (!_unDone)
                {
                    _bundles?.ForEach(b => b.Dispose());
                    _convert?.Dispose();
                }
                else
                    _newBundle.Dispose();
            }
            base.Dispose();
        }
        #endregion

        #region Implementation
        public QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBundle NewBundle
        {
            get
            {
                return _newBundle;
            }
            set
            {
                _newBundle = value;
            }
        }

        /// <summary>
        /// Finds the polycylinder by control point ID. If nothing is found, the ID is translated
        /// through the session and looked up again. The control point instance is then found by the
        /// resolved ID and added to that cylinder.
        /// </summary>
        private void TryAddControlPointAndRelations(OccControlPath path, string cpID)
        {
            // first try to get the Polycylinder, it is the serial point that will stay in the OccOccList and not the cp-it changed when doing base.ActiveSession.AnnounceChange(oldID, newID)
            R3DPolycylinderBendChecking c = path.GetCylinderbyControlPoint(cpID);
            if (c == null)
            {
                cpID = base.ActiveSession.TranslateID(cpID);
                c = path.GetCylinderbyControlPoint(cpID);
            }
            path.AddControlPointAndRelations(SelfControler<BaseOccurrence>.FindInstance(cpID) as OccControlPoint, c);
        }

        /// <summary>
        /// Returns a copy of every control point ID of the bundle; the override can narrow this
        /// set.
        /// </summary>
        protected virtual List<string> GetBundlePoints(OccBundle b)
        {
            return new List<string>(b.GetAllControlPoints());
        }
        #endregion

        #region Implementation Fields
        protected OccBundle _newBundle;
        /// <summary>
        /// True until Create finishes; Redo uses it to choose between building the merge and
        /// replaying it.
        /// </summary>
        protected bool _firstRun;
        protected List<OccBundle> _bundles;

        /// <summary>
        /// Nested command that converts the shared end point; this command redoes and undoes it in
        /// step.
        /// </summary>
        private CmdD3DConvertPoint<OccNonOrientedControlPoint, R3DNonOrientedControlPoint> _convert;
        /// <summary>
        /// Control point IDs of bundle 0 and bundle 1, as returned by GetBundlePoints in Create.
        /// </summary>
        private List<string> _idlist1, _idlist2;
        /// <summary>
        /// Slave relations (rels) and master relations (prels) of bundle 0 and bundle 1, captured
        /// in Create.
        /// </summary>
        private List<IRelation> _rels1, _rels2, _prels1, _prels2;
        #endregion

        #region Constructors
        /// <summary>
        /// Only stores its arguments; nothing in the model changes until Execute.
        /// </summary>
        public CmdD3DMergeBundlesDynamic(FlexBaseOrganizer org, OccOrientedControlPoint cp)
            : base(org.CurrentView)
        {
            _org = org;
            _cp = cp;
            _firstRun = true;
            _bundles = new List<OccBundle>();

        }

        protected FlexBaseOrganizer _org;
        protected OccOrientedControlPoint _cp;
        #endregion
    }
}
