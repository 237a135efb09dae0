/*
 * Splits a wire path into up to two new polycylinder segments and attaches the path to every given
 * bundle. The four control points form two pairs, (0,1) and (2,3), and each pair with distinct IDs
 * gets its own segment. Execute creates the segments; Redo re-adds the segments kept from that
 * first run. Afterwards the captured radius, style, visibility, bend radius and active dimensions
 * are reapplied to the path.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;


namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3DAddWireToMultipleBundles : DynamicAddWireToMBundleBase
    {
        /// <summary>
        /// The four-point form always passes updateBundles as false, so bundles are not rerouted
        /// after the transfer.
        /// </summary>
        public CmdD3DAddWireToMultipleBundles(FlexBaseOrganizer workspace, OccControlPath wire, IEnumerable<IOccBundle> bundles,
            OccOrientedControlPoint wirePoint1, OccOrientedControlPoint wirePoint2, OccOrientedControlPoint wirePoint3, OccOrientedControlPoint wirePoint4)
            : this(workspace, wire, bundles,
                        new OccOrientedControlPoint[] { wirePoint1, wirePoint2, wirePoint3, wirePoint4 }, false)
        {
        }

        public CmdD3DAddWireToMultipleBundles(FlexBaseOrganizer workspace, OccControlPath wire, IEnumerable<IOccBundle> bundles,
                IEnumerable<OccOrientedControlPoint> wirePoints, bool updateBundles = false)
            : base(workspace, wire, bundles, wirePoints, updateBundles)
        { }

        protected override bool DisposeOrig => !_unDone;

        /// <summary>
        /// createRnds is true when called from Execute and false from Redo, which reuses the
        /// renderables already in _wireRnd.
        /// </summary>
        protected override void TransferWireToBundle(bool createRnds)
        {
            // Radius and style are read before PrepareWireToAdd removes the original polycylinder,
            // so they can be put back on the new segments.
            var cp = IControlPathExtension.GetForRouting_CylinderHolder<OccControlPath>(_wireOcc);
            var radius = cp.Radius;
            var style = cp.GetPolycylinders().FirstOrDefault().Style;

            PrepareWireToAdd(createRnds);

            if (createRnds)
            {
                // A segment is made only when the two points are different occurrences. If both
                // are the same special component, the path just gets a relation to it with no
                // polycylinder.
                if (_cps[0].ID != _cps[1].ID)
                {
                    var rnd = cp.CreatePolycylinder();
                    _wireRnd.Add(rnd);

                    rnd.CheckCPLines();

                    cp.AddControlPointAndRelations(_cps[0], rnd);
                    cp.AddControlPointAndRelations(_cps[1], rnd);
                }
                else if (_cps[0] is OccSpecialComponentBase)
                    cp.AddControlPointRelationOnly(_cps[0]);

                if (_cps[2].ID != _cps[3].ID)
                {
                    var rnd = cp.CreatePolycylinder();
                    _wireRnd.Add(rnd);

                    rnd.CheckCPLines();

                    cp.AddControlPointAndRelations(_cps[2], rnd);
                    cp.AddControlPointAndRelations(_cps[3], rnd);
                }
                else if (_cps[2] is OccSpecialComponentBase)
                    cp.AddControlPointRelationOnly(_cps[2]);
            }
            else
            {
                // Redo uses _wireRnd[0] for the first pair and the last entry for the second pair.
                // Example: if only pair (2,3) produced a segment, _wireRnd has one entry, and the
                // first branch is skipped again because the pair IDs have not changed.
                if (_cps[0].ID != _cps[1].ID)
                {
                    cp.AddPolycylinder(_wireRnd[0]);
                    cp.AddRelationToCylinder(_cps[0], _wireRnd[0]);
                    cp.AddRelationToCylinder(_cps[1], _wireRnd[0]);
                }
                else if (_cps[0] is OccSpecialComponentBase)
                    cp.AddControlPointRelationOnly(_cps[0]);

                if (_cps[2].ID != _cps[3].ID)
                {
                    cp.AddPolycylinder(_wireRnd[_wireRnd.Count - 1]);
                    cp.AddRelationToCylinder(_cps[2], _wireRnd[_wireRnd.Count - 1]);
                    cp.AddRelationToCylinder(_cps[3], _wireRnd[_wireRnd.Count - 1]);
                }
                else if (_cps[2] is OccSpecialComponentBase)
                    cp.AddControlPointRelationOnly(_cps[2]);
            }

            // Each bundle gets an OccRelation to the wire path with the BundleWire action default.
            foreach (var bun in _bundles)
                _org.AddOccOccRelation((BaseOccurrence)bun, _wireOcc, RelationType.OccRelation, 0, 
                                        RelationActionDefaults.BundleWire, true);
            // For paths that are not plain wires, the radius captured before the split is written
            // back. For an OccBundle, propagation is switched off around the assignment, and the
            // value SetRadiusPropagationEnabled returned is passed back afterwards.
            if (!(_wireOcc is OccWire))
            {
                //reset radius
                bool propagationWasEnabled = true;

                if (_wireOcc is OccBundle)
                {
                    propagationWasEnabled = ((OccBundle)_wireOcc).SetRadiusPropagationEnabled(false);
                }

                _wireOcc.Radius = radius;

                if (_wireOcc is OccBundle)
                {
                    ((OccBundle)_wireOcc).SetRadiusPropagationEnabled(propagationWasEnabled);
                }
            }

            // Bend radius is recomputed first; then each segment gets its start/end vectors, the
            // original style and the path's visibility.
            cp.UpdateMinBendRadius();
            foreach (var rnd in _wireRnd)
            {
                cp.SetStartEndVectors(rnd.ID);
                rnd.Style = style;
                rnd.Visible = _wireOcc.Visible;
            }

            // The first run builds new active dimensions from the path; Redo restores the ones
            // stored then.
            if (HandleActiveDimensions)
            {
                if (createRnds)
                    ADimHolder.AddNewAD(cp.CreateActiveDimensions());
                else
                    ADimHolder.RestoreNew();
            }
        }
    }
}
