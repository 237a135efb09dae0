/*
 * Splits one polycylinder of a control path at two endpoint IDs and makes the path a member of one
 * or more bundle masters. Execute resolves the slave path and masters, directly or through a
 * delegate, and finds the cylinder that holds both endpoints. It then divides that cylinder's
 * points into a leading segment, an inner run and a trailing segment, and computes everything Redo
 * and Undo share. Redo swaps the original cylinder for up to two new segment cylinders, deletes
 * the inner points and adds bundle relations to each master. Undo reverses those steps in the
 * opposite order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3DAddToBundlePreservePathDynamic : CmdD3DBase<OccControlPath>
    {
        protected string _ep1id;
        protected string _ep2id;
        #region fields
        /// <summary>
        /// Masters as base occurrences; filled by SetMasterParameters, or with one entry from the
        /// master delegate at Execute.
        /// </summary>
        private List<BaseOccurrence> _m;
        /// <summary>
        /// The original cylinder holding both endpoints; _path2 and _path3 are the outer segments
        /// and stay null when a segment has fewer than two points.
        /// </summary>
        private R3DPolycylinderBendChecking _path1;
        private R3DPolycylinderBendChecking _path2;
        private R3DPolycylinderBendChecking _path3;
        private List<OccControlPoint> _cp1;
        private List<OccControlPoint> _cp2;
        private List<OccControlPoint> _cp3;
        /// <summary>
        /// Inner points that Redo removes and Undo restores; masters' points and leading-part
        /// points are excluded.
        /// </summary>
        protected List<OccControlPoint> _cpsDel;
        private readonly CmdGetCreatedControlPathDelegate _getSlaveDelegate;
        private readonly CmdGetCreatedControlPathDelegate _getMasterDelegate;

        /// <summary>
        /// Nested delete command for the occurrences returned by FakeDelete of the inner points;
        /// created on the first Redo and replayed afterwards.
        /// </summary>
        private CmdDeleteOcc _delCPSlaves;
        #endregion fields

        #region ctrs
        /// <summary>
        /// The slave path is not known yet; Execute obtains it from the delegate.
        /// </summary>
        public CmdD3DAddToBundlePreservePathDynamic(FlexDesigner wsp, CmdGetCreatedControlPathDelegate getCreatedPathDelegate, IEnumerable<IOccBundle> masters, string ep1id, string ep2id)
            : this(wsp, (OccControlPath)null, masters, ep1id, ep2id)
        {
            _getSlaveDelegate = getCreatedPathDelegate;
        }

        /// <summary>
        /// Starts with an empty master list so that Execute fetches one master from the delegate.
        /// </summary>
        public CmdD3DAddToBundlePreservePathDynamic(FlexDesigner wsp, OccControlPath slave, CmdGetCreatedControlPathDelegate getMasterDelegate, string ep1id, string ep2id)
            : this(wsp, slave, new IOccBundle[] { }, ep1id, ep2id)
        {
            _getMasterDelegate = getMasterDelegate;
        }

        public CmdD3DAddToBundlePreservePathDynamic(FlexDesigner wsp, OccControlPath slave, IEnumerable<IOccBundle> masters, string ep1id, string ep2id)
            : base(wsp, slave)
        {
            __allowSetDescription = false;
            SetMasterParameters(masters, ep1id, ep2id);
        }

        /// <summary>
        /// Supplies the cylinder to split, so Execute skips the lookup by endpoints.
        /// </summary>
        public CmdD3DAddToBundlePreservePathDynamic(FlexDesigner wsp, OccControlPath slave, R3DPolycylinderBendChecking cylinder, IEnumerable<IOccBundle> masters, string ep1Name, string ep2Name)
           : this(wsp, slave, masters, ep1Name, ep2Name)
        {
            _path1 = cylinder;
        }
        #endregion ctrs

        #region cmd interface
        private OccControlPath Slave => Occurrence;

        public override void Execute()
        {
            base.Execute();

            // Delegates are consulted only when the value is still missing, so a supplied slave or
            // master list takes precedence.
            if (Slave == null && _getSlaveDelegate != null)
            {
                Occurrence = _getSlaveDelegate();
            }

            if (_m.Count == 0 && _getMasterDelegate != null)
            {
                _m.Add(_getMasterDelegate());
            }

            if (Slave == null || _m.Count == 0)
            {
                Break();
                return;
            }

            // The cylinder is looked up only when no constructor supplied one; both endpoints must
            // lie on the same cylinder, or the command breaks.
            if (_path1 == null)
            {
                _path1 = FindPathRenderable(Slave, _ep1id, _ep2id);
            }

            if (_path1 == null)
            {
                Break();
                return;
            }

            List<string> cps1, cps2, cps3, cpsDel;
            CreateRendreables(_path1, ref _path2, ref _path3, Slave.Indexer, _ep1id, _ep2id, out cps1, out cps2, out cps3, out cpsDel);
            // IDs that no longer resolve to a control point are dropped by OfType.
            _cp1 = cps1.Select((string id) => SelfControler<BaseOccurrence>.FindInstance(id)).OfType<OccControlPoint>().ToList();
            _cp2 = cps2.Select((string id) => SelfControler<BaseOccurrence>.FindInstance(id)).OfType<OccControlPoint>().ToList();
            _cp3 = cps3.Select((string id) => SelfControler<BaseOccurrence>.FindInstance(id)).OfType<OccControlPoint>().ToList();
            _cpsDel = cpsDel.Select((string id) => SelfControler<BaseOccurrence>.FindInstance(id)).OfType<OccControlPoint>().WhereNotIsType(typeof(OccPointLeadingPart)).ToList();
            // Points that belong to a master path or are a master bundle's real endpoint are kept
            // on the path, not deleted.
            _cpsDel.RemoveAll(IsMastersPoint);

            Redo();
            Finish();
        }

        public override void Undo()
        {
            Log.WriteVerbose("CmdD3DAddToBundlePreservePathDynamic UNDO wire({0})", Utils.ToString(Occurrence));

            // Undo order: drop the new segments, restore the deleted points and their dependents,
            // then reattach the original cylinder with its full point list.
            if (_path2 != null)
            {
                Slave.RemovePolycylinder(_path2);
            }
            if (_path3 != null)
            {
                Slave.RemovePolycylinder(_path3);
            }

            foreach (OccControlPoint cp in _cpsDel)
            {
                Designer.AddOccurrence(cp);
                cp.AttachGraphics(null);
            }

            if (_delCPSlaves != null)
            {
                _delCPSlaves.Undo();
            }

            AddPointsToPath(Slave, _path1, _cp1);
            // Relations are removed from the routing path, which may differ from the slave, so
            // they must match what Redo added.
            OccControlPath forRoutingPath = OccControlPath.GetForRouting_RelationPath(Slave);
            if (forRoutingPath != Slave)
            {
                Log.WriteVerbose("Using {0} for routing", Utils.ToString(forRoutingPath));
            }
            Log.WriteVerbose("Bundles:");
            Log.IncreaseIndentationLevel();
            foreach (BaseOccurrence master in _m)
            {
                Log.WriteVerbose(Utils.ToString(master));
                _organizer.RemoveOccRelations(master, forRoutingPath, RelationType.OccRelation);
                CmdD3DRouteBase.UpdateBundle(master as IOccBundle);
            }
            Log.DecreaseIndentationLevel();

            Slave.SetStartEndVectors();
            // Brings back the dimensions captured before the first Redo.
            if (HandleActiveDimensions)
            {
                ADimHolder.RestoreOld();
            }

            if (forRoutingPath is OccWire)
                forRoutingPath.ReloadInTreeView(HandleTreeviewUpdate);

            var occ = Slave as IOccBundle;
            if (occ != null)
                occ.UpdateSlavedVectors();
            
            base.Undo();
        }

        public override void Redo()
        {
            Log.WriteVerbose("CmdD3DAddToBundlePreservePathDynamic REDO wire({0})", Utils.ToString(Slave));
            Log.IncreaseIndentationLevel();
            Log.WriteVerbose("_path1 ({0})", Utils.ToString(_path1));
            Log.WriteVerbose("_path2 ({0})", Utils.ToString(_path2));
            Log.WriteVerbose("_path3 ({0})", Utils.ToString(_path3));
            Log.DecreaseIndentationLevel();

            // The original cylinder is only detached here; Undo re-adds it, and Dispose frees it
            // once the command is final.
            Slave.RemovePolycylinder(_path1);
            // Old dimensions are captured on the first Redo only, while the holder is still empty,
            // so replays do not record them twice.
            if (HandleActiveDimensions && ADimHolder.OldCount == 0)
            {
                ADimHolder.AddOldAD(ADimHolder.GetDimensionsOfPoints(_cpsDel, Slave));
                ADimHolder.AddOldAD(ADimHolder.GetDimensionsOfPoints(_cp1, Slave));
            }

            if (_delCPSlaves == null)
            {
                // The occurrences that each inner point hands back from FakeDelete are deleted in
                // one nested command, so Undo and Redo can replay them as a unit.
                List<BaseOccurrence> slaves = _cpsDel.SelectMany((OccControlPoint cp) => cp.FakeDelete()).ToList();
                _delCPSlaves = new CmdDeleteOcc(Designer, Designer.CurrentView, slaves, false);
                _delCPSlaves.Execute();
            }
            else
            {
                _delCPSlaves.Redo();
            }

            // Graphics are detached before removal from the designer; Undo reattaches them in the
            // reverse order.
            foreach (OccControlPoint cp in _cpsDel)
            {
                cp.DetachGraphics();
                Designer.RemoveOccurrence(cp);
            }

            // A null segment cylinder still lets a wire keep its real endpoints through
            // relation-only links.
            AddPointsToPath(Slave, _path2, _cp2);
            AddPointsToPath(Slave, _path3, _cp3);
            OccControlPath forRoutingPath = OccControlPath.GetForRouting_RelationPath(Occurrence);
            if (forRoutingPath != Occurrence)
            {
                Log.WriteVerbose("Using {0} for routing", Utils.ToString(forRoutingPath));
            }

            Log.WriteVerbose("Bundles:");
            Log.IncreaseIndentationLevel();
            foreach (BaseOccurrence master in _m)
            {
                Log.WriteVerbose(Utils.ToString(master));
                _organizer.AddOccOccRelation(master, forRoutingPath, RelationType.OccRelation, 0, RelationActionDefaults.BundleWire);
                CmdD3DRouteBase.UpdateBundle(master as IOccBundle);
            }
            Log.DecreaseIndentationLevel();

            Occurrence.SetStartEndVectors();
            if (HandleActiveDimensions)
            {
                // New dimensions are created once for the segment points; later Redos restore the
                // stored ones.
                if (ADimHolder.NewCount == 0 && Designer.ActiveDimensionsEnabled(Slave))
                {
                    ADimHolder.AddNewAD(ADimHolder.CreateDimensionsForPoints(_cp2, Slave), false);
                    ADimHolder.AddNewAD(ADimHolder.CreateDimensionsForPoints(_cp3, Slave), false);
                }
                else
                {
                    ADimHolder.RestoreNew();
                }
            }

            if (forRoutingPath is OccWire)
                forRoutingPath.ReloadInTreeView(HandleTreeviewUpdate);

            var occ = Slave as IOccBundle;
            if (occ != null)
                occ.UpdateSlavedVectors();

            base.Redo();
        }

        public override void Dispose()
        {
            // After Undo the segment cylinders are unused and are freed; otherwise the original
            // cylinder, the nested delete and the removed points belong to this command.
            if (_unDone)
            {
                _path2?.Dispose();
                _path3?.Dispose();
            }
            else
            {
                _path1.Dispose();
                _delCPSlaves?.Dispose();
                _cpsDel?.ForEach((OccControlPoint cp) => cp.Dispose());
            }
            base.Dispose();
        }
        #endregion

        #region public interface
        /// <summary>
        /// Each master must also be a BaseOccurrence, because the cast throws otherwise.
        /// </summary>
        public void SetMasterParameters(IEnumerable<IOccBundle> masters, string epId1, string edId2)
        {
            _m = new List<BaseOccurrence>();
            foreach (IOccBundle master in masters)
            {
                _m.Add((BaseOccurrence)master);
            }

            _ep1id = epId1;
            _ep2id = edId2;
        }

        private R3DPolycylinderBendChecking FindPathRenderable(OccControlPath path, string cp1ID, string cp2ID)
        {
            string findKey = "";
            // Only the first cylinder that holds the first endpoint is checked; the second
            // endpoint must lie on that same cylinder.
            foreach (KeyValuePair<string, int> it in path.Indexer.GetCylsOfPoint(cp1ID))
            {
                findKey = it.Key;
                break;
            }

            if (findKey == "" || !path.Indexer.GetCylsOfPoint(cp2ID).ContainsKey(findKey))
            {
                return null;
            }

            return RenderableConfig.Find(findKey) as R3DPolycylinderBendChecking;
        }

        /// <summary>
        /// Walks the filtered points in order: everything up to and including the first endpoint
        /// met goes to cps2, the points between the endpoints go to cpsDel, and the second endpoint
        /// plus the rest go to cps3. Example: [A, B, E1, C, D, E2, F] gives cps2 [A, B, E1], cpsDel
        /// [C, D], cps3 [E2, F]. Either endpoint may come first.
        /// </summary>
        private void CreateRendreables(R3DPolycylinderBendChecking path1, ref R3DPolycylinderBendChecking path2, ref R3DPolycylinderBendChecking path3, ICPIndexer indexer, string ep1ID, string ep2ID, out List<string> cps1, out List<string> cps2, out List<string> cps3, out List<string> cpsDel)
        {
            cps1 = indexer.GetPointsOfCyl(path1.ID, false);
            cps2 = new List<string>();
            cps3 = new List<string>();
            cpsDel = new List<string>();
            List<string> cps1_filtered = FilterCyl1Points(cps1);
            int i = 0;
            for (; i < cps1_filtered.Count && cps1_filtered[i] != ep1ID && cps1_filtered[i] != ep2ID; )
            {
                cps2.Add(cps1_filtered[i++]);
            }
            // Adds the first endpoint met and steps past it; a later loop stops at the other
            // endpoint.
            cps2.Add(cps1_filtered[i++]);

            for (; i < cps1_filtered.Count && cps1_filtered[i] != ep1ID && cps1_filtered[i] != ep2ID; )
            {
                cpsDel.Add(cps1_filtered[i++]);
            }
            cps3.Add(cps1_filtered[i++]);

            for (; i < cps1_filtered.Count;)
            {
                cps3.Add(cps1_filtered[i++]);
            }

            // One point cannot form a cylinder, so if E1 is the first point, cps2 is [E1] and
            // path2 stays null.
            if (cps2.Count > 1)
            {
                // The segment copies radius, algorithm, style, minimum bend radius and bend
                // highlighting from the original cylinder.
                path2 = new R3DPolycylinderBendChecking(path1.Radius, path1.Algorithm, _graphicsControl);
                path2.Style = path1.Style;
                path2.CheckCPLines();
                AddPointsToCyl(path2, cps2);
                path2.MinBendRadiusRequired = path1.MinBendRadiusRequired;
                path2.BendHighlighting = path1.BendHighlighting;
            }
            else
            {
                path2 = null;
            }

            if (cps3.Count > 1)
            {
                path3 = new R3DPolycylinderBendChecking(path1.Radius, path1.Algorithm, _graphicsControl);
                path3.Style = path1.Style;
                path3.CheckCPLines();
                AddPointsToCyl(path3, cps3);
                path3.MinBendRadiusRequired = path1.MinBendRadiusRequired;
                path3.BendHighlighting = path1.BendHighlighting;
            }
            else
            {
                path3 = null;
            }
        }

        private OccControlPoint GetCpByName(string name)
        {
            return _organizer.GetOccurrenceByName(name, typeof(OccControlPoint)) as OccControlPoint;
        }

        internal static void AddPointsToCyl(R3DPolycylinderBendChecking cyl, List<string> pointIDs)
        {
            foreach (string cpID in pointIDs)
            {
                AddPointToCyl(cyl, cpID);
            }
        }

        /// <summary>
        /// Unknown or non-control-point IDs are ignored silently.
        /// </summary>
        internal static void AddPointToCyl(R3DPolycylinderBendChecking cyl, string pointID)
        {
            var ocp = SelfControler<BaseOccurrence>.FindInstance(pointID) as OccControlPoint;

            if (ocp != null)
            {
                // Minus one is used for oriented points; for a non-oriented point the value is its
                // interpolation radius plus the cylinder radius, so 10 and 2 give 12.
                float excRad = -1;
                if (ocp.ObjectIs<OccNonOrientedControlPoint>())
                {
                    excRad = (float)((OccNonOrientedControlPoint)ocp).PathInterpolationRadius_VH.NumVal + cyl.Radius;
                }
                cyl.AddControlPoint(ocp.Center, excRad, ocp.ShouldIntersectPoint(null));
            }
        }

        /// <summary>
        /// Ensures both endpoints are in the list, so the split loops in CreateRendreables always
        /// find them. With [A, B, C], a missing ep1 gives [A, ep1, B, C], and a missing ep2 then
        /// gives [A, ep1, B, ep2, C].
        /// </summary>
        protected virtual List<string> FilterCyl1Points(IEnumerable<string> cps)
        {
            List<string> buff = cps.ToList();
            if (!buff.Contains(_ep1id))
            {
                buff.Insert(1, _ep1id); //insert cp1 at index 1 after the starting point
            }
            if (!buff.Contains(_ep2id))
            {
                buff.Insert(buff.Count - 1, _ep2id); //insert cp2 at second last index before the end point
            }

            return buff;
        }

        private bool IsMastersPoint(OccControlPoint cp)
        {
            // if master is a path - we don't want to delete endpoints
            return IsMastersPoint(_m, cp);
        }

        /// <summary>
        /// Returns true when any master path's indexer holds the point, or when the point is the
        /// real start or end of any master bundle; null is never a master point.
        /// </summary>
        private bool IsMastersPoint(IEnumerable<BaseOccurrence> masters, OccControlPoint cp)
        {
            if (cp == null)
            {
                return false;
            }

            foreach (BaseOccurrence master in masters)
            {
                OccControlPath path = master as OccControlPath;
                IOccBundle bundle = master as IOccBundle;
                if (path != null && path.Indexer != null && path.Indexer.ContainsPoint(cp.ID))
                {
                    return true;
                }
                if (bundle != null)
                {
                    OccOrientedControlPoint e1, e2;
                    bundle.GetRealEndPoints(out e1, out e2);
                    if ((e1 != null && e1.ID == cp.ID) || (e2 != null && e2.ID == cp.ID))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// With a cylinder, the cylinder and every point are attached to the path, and each point
        /// is re-registered in its organizer first. Without one, only wires are handled: those
        /// points among pts that are the wire's real endpoints get relation-only links.
        /// </summary>
        public static void AddPointsToPath(OccControlPath pathOcc, R3DPolycylinderBendChecking cyl, IEnumerable<OccControlPoint> pts)
        {
            if (cyl != null)
            {
                pathOcc.AddPolycylinder(cyl);
                foreach (OccControlPoint cp in pts)
                {
                    cp.ParentOrganizer.TryAddOccurrence(cp);
                    pathOcc.AddRelationToCylinder(cp, cyl);
                }
            }
            else
            {
                OccControlPath cPathOcc = pathOcc as OccWire;
                if (cPathOcc == null)
                {
                    return;
                }
                OccOrientedControlPoint end1, end2;
                ((OccSingleWireBase)cPathOcc).GetRealEndPointsExt(out end1, out end2);

                pts.OfType<OccSpecialComponentBase>().Where((OccSpecialComponentBase sp) => sp == end1 || sp == end2)
                    .ForEach(pathOcc.AddControlPointRelationOnly);
            }
        }

        /// <summary>
        /// Returns Point3.Invalid when the ID does not resolve to a control point.
        /// </summary>
        public static Point3 GetCoordByCPID(string cpID)
        {
            var cp = SelfControler<BaseOccurrence>.FindInstance(cpID) as OccControlPoint;
            if (cp == null)
            {
                return Point3.Invalid;
            }
            return cp.Center;
        }

        /// <summary>
        /// Supplies a control path that is created after this command; it is used for either the
        /// slave or a master.
        /// </summary>
        public delegate OccControlPath CmdGetCreatedControlPathDelegate();
        #endregion
    }
}
