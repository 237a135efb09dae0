/*
 * Base for commands that replace a wire path's original polycylinder with new segments tied to
 * bundles. Execute runs TransferWireToBundle(true) and optionally reroutes each OccBundle. Undo
 * calls UndoTransfer, which removes the segments and bundle relations and puts back the original
 * polycylinder, its control points, the deleted objects and the old active dimensions. Redo
 * repeats the transfer with false. Three fields carry the state shared by these steps: _wire1rnd
 * (the original), _wirecps (its control points) and _wireRnd (the new segments). Dispose frees one
 * group or the other depending on DisposeOrig.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;


namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{

    public abstract class DynamicAddWireToMBundleBase : BasePointCommand
    {
        protected FlexBaseOrganizer _org;

        protected List<IOccBundle> _bundles;
        protected OccControlPath _wireOcc;
        protected List<OccOrientedControlPoint> _cps;

        /// <summary>
        /// _wireRnd holds the segments created by subclasses. _wire1rnd is the original
        /// polycylinder removed from the path, and _wirecps lists that polycylinder's control
        /// points so undo can restore them.
        /// </summary>
        protected List<R3DPolycylinderBendChecking> _wireRnd;
        protected R3DPolycylinderBendChecking _wire1rnd;
        protected List<OccControlPoint> _wirecps;
        protected bool _updateBundles;
      
      
        

        private ActiveDimensionHolder _aDims;
        protected bool _adims;

        protected abstract bool DisposeOrig { get; }

        /// <summary>
        /// Created once, on the first PrepareWireToAdd call, and redone or undone on later calls.
        /// </summary>
        CmdDeleteOcc _cmdDeleteAdditionalObjects;

        protected DynamicAddWireToMBundleBase(FlexBaseOrganizer workspace, OccControlPath wire, IEnumerable<IOccBundle> bundles,
            IEnumerable<OccOrientedControlPoint> wirePoints, bool updateBundles = false)
            : base()
        {
            _org = workspace;
            _wireOcc = wire;
            _bundles = new List<IOccBundle>(bundles);
            _cps = new List<OccOrientedControlPoint>(wirePoints);

            _wirecps = new List<OccControlPoint>();
            _wireRnd = new List<R3DPolycylinderBendChecking>();

            // Only the active-dimension check uses the top cable entity of a forked cable;
            // _wireOcc was already set to the passed occurrence.
            if (wire is OccCableForked OccCmp)
            {
                wire = OccCmp.GetTopCableEntity() as OccControlPath;
            }
          
            _adims = _org is FlexDesigner && ((FlexDesigner)_org).ActiveDimensionsEnabled(wire);

            _updateBundles = updateBundles;
        }

        /// <summary>
        /// Created on first use, so Dispose only has a holder to release if active dimensions were
        /// touched.
        /// </summary>
        protected ActiveDimensionHolder ADimHolder
        {
            get
            {
                if (_aDims == null)
                    _aDims = new ActiveDimensionHolder(_org);

                return _aDims;
            }
        }

        public bool HandleActiveDimensions
        {
            get { return _adims; }
            set { _adims = value; }
        }

        public override object Clone()
        {
            return null;
        }

        public override void Execute()
        {
            base.Execute();

            TransferWireToBundle(true);
            // Only bundles that are OccBundle are rerouted; other IOccBundle implementations are
            // skipped.
            if (_updateBundles )
            {

                foreach (var b in _bundles)
                {

                    if (b is OccBundle)
                    {
                        CmdD3DRouteBase.UpdateBundle(b as OccBundle);
                    }

                }
            }

            base.Finish();
        }

        public override void Undo()
        {
            base.Undo();

            UndoTransfer();

            if (_updateBundles )
            {
                foreach (var b in _bundles)
                {
                   
                    if (b is OccBundle)
                    {
                        CmdD3DRouteBase.UpdateBundle(b as OccBundle);
                    }

                }
            }
        }

        public override void Redo()
        {
            base.Redo();

            TransferWireToBundle(false);
            if (_updateBundles )
            {
                foreach (var b in _bundles)
                {
                    
                    if (b is OccBundle)
                    {
                        CmdD3DRouteBase.UpdateBundle(b as OccBundle);
                    }

                }
            }
            // Cleared so that DisposeOrig in subclasses treats the command as applied again.
            _unDone = false;
        }

        /// <summary>
        /// If the command is applied, the original polycylinder and its removed non-oriented points
        /// are no longer in the model and are disposed. Otherwise the created segments are. The
        /// active-dimension holder is told whether the command was undone.
        /// </summary>
        public override void Dispose()
        {
            if (DisposeOrig)
            {
                if (_wire1rnd != null)
                    _wire1rnd.Dispose();

                if (_wirecps != null)
                {
                    GetNCP(_wirecps)
                        .ForEach(occ => occ.Dispose());
                }
            }
            else
            {
                if (_wireRnd != null)
                {
                    _wireRnd.Where(i => i != null)
                        .ForEach(b => b.Dispose());
                }
            }

            if (_aDims != null)
                _aDims.Dispose(_unDone);

            _org = null;

            _wire1rnd = null;
            _wireOcc = null;
            _wireRnd.Clear();
            _wireRnd = null;
            _bundles.Clear();
            _bundles = null;
            _cps.Clear();
            _cps = null;

            base.Dispose();
        }

        protected virtual void TransferWireToBundle(bool createBundles)
        { }

        /// <summary>
        /// This runs in reverse of the transfer: segments off, bundle relations off, control points
        /// back, original polycylinder back.
        /// </summary>
        protected virtual void UndoTransfer()
        {
            var cp = OccControlPath.GetForRouting_RelationPath(_wireOcc);
            var radius = _wireOcc.Radius;

            //Remove Rnds
            foreach (var rnd in _wireRnd)
            {
                if (rnd != null)
                    cp.RemovePolycylinder(rnd);
            }

            //Remove bundles
            foreach (var bun in _bundles)
            {
                var obun = (BaseOccurrence)bun;
                _org.RemoveOccRelations(obun, _wireOcc, RelationType.OccRelation);
            }

            //Restore cps
            foreach (var cpw in _wirecps)
            {
                // Only points that pass the GetNCP filter are re-added, because only those were
                // removed in PrepareWireToAdd.
                if (cpw is OccNonOrientedControlPoint && !(cpw is OccPointLeadingPart))
                {
                    _org.AddOccurrence(cpw);
                    cpw.AttachGraphics(_org.CurrentView.Scene);
                }
            }

            //Return back the initial wire path
            if (RenderableConfig.Find(_wire1rnd.ID) == null)
                _wire1rnd.Register();

            // If RenderableConfig can no longer find the original by its ID, it is registered
            // again first. It is then related to every original control point, oriented ones
            // included.
            cp.AddPolycylinder(_wire1rnd);

            foreach (var occPt in _wirecps)
                cp.AddRelationToCylinder(occPt, _wire1rnd);

            cp.SetStartEndVectors(_wire1rnd.ID);

            // Undoing the delete command brings back the objects collected through FakeDelete.
            if (_cmdDeleteAdditionalObjects != null)
                _cmdDeleteAdditionalObjects.Undo();

            if (HandleActiveDimensions)
                ADimHolder.RestoreOld();


        }

        /// <summary>
        /// By default the original is the path's first polycylinder, or null if it has none.
        /// </summary>
        protected virtual R3DPolycylinderBendChecking GetWireRND()
        {
            return OccControlPath.GetForRouting_CylinderHolder(_wireOcc).GetPolycylinders().FirstOrDefault();
        }

        /// <summary>
        /// On the first run, the original polycylinder, its control points and the current active
        /// dimensions are recorded. On Redo, the values recorded earlier are reused. Point removal
        /// collects the FakeDelete results of every non-oriented point into one delete command,
        /// then detaches and removes those points. The original polycylinder is removed from the
        /// path in both cases.
        /// </summary>
        protected void PrepareWireToAdd(bool createRnds, bool removeCP = true)
        {
            var cp = OccControlPath.GetForRouting_CylinderHolder(_wireOcc);

            if (createRnds)
            {
                _wireRnd.Clear();
                _wirecps.Clear();
                _wire1rnd = GetWireRND();
                var wcps = cp.GetControlPoints(_wire1rnd.ID);
                _wirecps.AddRange(wcps);

                // Stored as the old dimensions so UndoTransfer can restore them with RestoreOld.
                ADimHolder.AddOldAD(cp.GetActiveDimensions(), true);
            }

            if (removeCP)
            {
                if (_cmdDeleteAdditionalObjects == null)
                {
                    var occs = GetNCP(_wirecps)
                                    .SelectMany(ncp => ncp.FakeDelete())
                                    .ToList();

                    _cmdDeleteAdditionalObjects = new CmdDeleteOcc(_org, _org.CurrentView, occs, false);
                    _cmdDeleteAdditionalObjects.Execute();
                }
                else
                {
                    _cmdDeleteAdditionalObjects.Redo();
                }

                GetNCP(_wirecps).ForEach(ncp =>
                {
                    ncp.DetachGraphics();
                    _org.RemoveOccurrence(ncp);
                });
            }

            cp.RemovePolycylinder(_wire1rnd);
        }

        /// <summary>
        /// Keeps non-oriented control points but excludes OccPointLeadingPart, which is also a
        /// non-oriented point type here.
        /// </summary>
        protected static IEnumerable<OccNonOrientedControlPoint> GetNCP(IEnumerable<OccControlPoint> cpoints)
        {
            return cpoints.Where(cp => cp is OccNonOrientedControlPoint && !(cp is OccPointLeadingPart)).Cast<OccNonOrientedControlPoint>();
        }
    }
}
