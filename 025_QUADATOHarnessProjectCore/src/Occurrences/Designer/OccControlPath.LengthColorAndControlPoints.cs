/*
 * Computes this control path's length and color, and keeps the control point indexer in step with
 * the polycylinder renderables. Length is summed recursively over flexible-length masters and
 * twist extras, then finished by the designer. Color and style feed each other through SetColor
 * and SetStyle, with flags that stop the two from calling each other back. Adding, inserting,
 * removing, swapping, moving or rotating a control point changes the Indexer and the matching
 * R3DPolycylinderBendChecking together, and relations to the point follow. GetControlPathRoute
 * turns cylinders and parent bundles into route segments between end points.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Base occurrence representing a controlled path. It handles translation, rotation and 
    /// addition/removal of control points and finding routes along the path.
    /// </summary>
    public abstract partial class OccControlPath :
        BaseMultiGraphOcc,
        IControlPath, IControlPathSignalHandler, IActiveDimensionable, IFlexibleLength, ICorrectSnapLength
    {
        /// <summary>
        /// Adds up the lengths of every flexible-length master of slave, recursing through each one
        /// with that master as its own slave. Then it adds the twist extras and this path's own
        /// partial length, as adjusted by the designer. The used map, keyed by occurrence ID, is
        /// shared across the whole recursion, so each master is counted at most once.
        /// </summary>
        public virtual float RecurseLength(IFlexibleLength slave, Dictionary<string, BaseOccurrence> used)
        {
            float length = 0f;
            foreach (IFlexibleLength master in _organizer.GetMasterOccsIs<IFlexibleLength, IFlexibleLength>(slave as BaseOccurrence))
            {
                // The ID is stored before the recursive call, so a master met again further down
                // the chain, or through a cycle, is skipped and the recursion ends.
                if (!used.ContainsKey((master as BaseOccurrence).ID))
                {
                    used[(master as BaseOccurrence).ID] = master as BaseOccurrence;
                    length += master.RecurseLength(master, used);
                }
            }

            // Twists are looked up as masters of this path, not of slave, so they belong to
            // whichever path is running this call.
            foreach (OccTwist twist in _organizer.GetMasterOccsIs<OccTwist>(this))
            {
                var l = twist.Length_VH.NumVal;
                var factor = twist.TwistFactor_VH.NumVal;
                // The extra is the twist length times (factor - 1). For example, length 100 with
                // factor 1.05 adds 5, factor 1 adds nothing, and a factor below 1 subtracts.
                length += (float)(l * (factor - 1.0));
            }

            // The path's own partial length is passed to ComputeGlobalAddonLength, which lets the
            // designer combine it with the raw length value.
            var computedPartialLen = ComputePartialLength();
            return length + ComputeGlobalAddonLength(computedPartialLen);
        }

        public virtual float ComputeGlobalAddonLength(float computedPartialLen)
        {
            // The result is whatever the designer's RecomputeLength gives for the partial length
            // and RawLength_VH. Subclasses can override this to change how the total is finished.
            return this.Designer.RecomputeLength(computedPartialLen, (float)this.RawLength_VH.NumVal);
        }

        public int CPCount { get => Indexer.CPCount; }

        public IEnumerable<R3DPolycylinderHighlight> HighlightCylinders
        {
            get
            {
                // Without attached graphics no renderables are touched, and an empty sequence is
                // returned.
                if (_graphicsAttached)
                {
                    return from cyl in BaseGetSpecialRenderables().OfType<R3DPolycylinderBendChecking>()
                           select cyl.HighlightCyl;
                }
                else
                {
                    return Enumerable.Empty<R3DPolycylinderHighlight>();
                }
            }
        }

        public virtual ICPIndexer Indexer
        {
            get
            {
                // Virtual, so derived paths can supply a different indexer. All point and cylinder
                // bookkeeping in this class goes through it.
                return __cpi;
            }
        }

        public IEnumerable<Tuple<string, string>> VisiblePartsIDs
        {
            get
            {
                // Each cylinder becomes one visible part, described by the ID of its first point
                // and the ID of its last point. Item1 of each point entry is taken as the ID, and
                // the cylinder's point list is indexed at 0, so it needs at least one entry.
                var CPI = Indexer;
                var visibleParts = from cyl in Indexer.GetCylinders()
                                   select CPI.GetPointsOfCyl(cyl) into points
                                   select new Tuple<string, string>(points[0].Item1, points[points.Count - 1].Item1);
                foreach (var tuple in visibleParts)
                {
                    yield return tuple;
                }
            }
        }

        public IEnumerable<Tuple<OccControlPoint, OccControlPoint>> VisiblePartsPoints
        {
            get
            {
                foreach (var IDtuple in VisiblePartsIDs)
                {
                    // IDs are resolved through the organizer, and any ID that does not resolve to
                    // an OccControlPoint yields null in the tuple.
                    yield return new Tuple<OccControlPoint, OccControlPoint>(_organizer.GetOccurrenceByID(IDtuple.Item1) as OccControlPoint,
                                                                                        _organizer.GetOccurrenceByID(IDtuple.Item2) as OccControlPoint);
                }
            }
        }

        public virtual FlexMultiColor Color
        {
            get
            {
                return _color;
            }
            set
            {
                SetColor(value);
            }
        }

        /// <summary>
        /// Stores the color, optionally regenerates the style from it, and then notifies the
        /// twists. SetStyle passes updateStyle false, so the regenerated style does not call back
        /// into SetColor.
        /// </summary>
        public void SetColor(FlexMultiColor color, bool updateStyle = true)
        {
            _color = color;
            if (updateStyle)
            {
                UpdateStyle();
            }

            OnColorChanged();
        }

        /// <summary>
        /// A null style is ignored entirely. When updateColor is set and the style has a color,
        /// that color becomes a single FlexColor with updateStyle false, which closes the loop
        /// coming from the SetColor side.
        /// </summary>
        public void SetStyle(Style style, bool updateColor = true)
        {
            if (style == null)
            {
                return;
            }

            if (updateColor)
            {
                if (style.Color != null)
                {
                    SetColor(new FlexColor(style.Color.Value), false);
                }
            }

            // The style is cached even without graphics, so the Style getter can return it before
            // the renderables exist.
            _cylinderStyle = style;
            if (!_graphicsAttached)
            {
                return;
            }

            foreach (var r in GetSpecialRenderables())
            {
                ((BaseRenderable_New)r).Style = style;
            }

            // takeover color affects CP-s as well
            if (ParentOrganizer is FlexDesigner && (ParentOrganizer as FlexDesigner).Settings.ControlPointTakeoverColor)
            {
                // Only points slaved to this path are restyled, and only when the owning
                // FlexDesigner has control point takeover color turned on.
                foreach (OccControlPoint cpt in _organizer.GetSlavedOccsIs<OccControlPoint, OccControlPoint>(this))
                    cpt.UpdateStyle();
            }
        }

        protected virtual Style GetStyleByColor()
        {
            // Builds the texture style from the current multicolor, using the organizer's loading
            // context. This assumes the organizer is a FlexBaseDesigner.
            return MultiColorTextureGenerator.GetMulticolorTexture(((FlexBaseDesigner)_organizer).LoadingContext, Color);
        }

        protected void UpdateStyle()
        {
            SetStyle(GetStyleByColor(), false);
        }

        [Editable(Name = "pgnColor", Description = "pgdColor",
                                    Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor PG_Color_RO
        {
            get => PG_Color;
        }

        [ApiProperty(ApiName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ColorRO/*",
                    PropertyType = "ColorProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui)]
        [Editable(Name = "pgnColor", Description = "pgdColor",
                                    Category = "pgcGeneral")]
        public FlexColor PG_Color
        {
            get {
                return Color_Major;
            }
            set {
                Color_Major = value;
                // Changing the major color also calls UpdateLoops(true, false) after the Color
                // assignment has restyled the path.
                UpdateLoops(true, false);
            }
        }

        [ApiProperty(ApiName = "StripeColor", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/StripeColor/*",
                    PropertyType = "ColorProperty", IsReadOnly = true, Style = PropertyStyle.OwnImplementation, DataRequest = ApiDataReaderRequest.Ui)]
        [Editable(Name = "pgnStripeColor", Description = "pgdStripeColor",
                                    Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor PG_StripColor => Color_Minor;

        protected virtual bool ColorIsReadOnly => false;
        public virtual Style Style
        {
            get
            {
                // With graphics attached, the first polycylinder's style is taken as the current
                // one and cached. Otherwise a style is generated from _color once, on first
                // access, through RndParams' loading context.
                if (_graphicsAttached && GetPolycylinders().Any())
                {
                    var cyl = GetPolycylinders().First();
                    _cylinderStyle = cyl.Style;
                }
                else
                {
                    if (_cylinderStyle == null)
                    {
                        _cylinderStyle = MultiColorTextureGenerator.GetMulticolorTexture(RndParams.LoadingContext, _color);
                    }
                }

                return _cylinderStyle;
            }
            protected set
            {
                SetStyle(value);
            }
        }

        /// <summary>
        /// edit the color property in pg
        /// </summary>
        protected virtual FlexColor Color_Major
        {
            get
            {
                // Reads the major part of the stored multicolor, and a write replaces it while
                // keeping the current minor part.
                return Color.Major;
            }
            set
            {
                Color = new FlexMultiColor(value, Color.Minor);
            }
        }

        /// <summary>
        /// also edit the color property in pg
        /// </summary>
        protected virtual FlexColor Color_Minor
        {
            get
            {
                // The base getter always reports FlexColor.Invalid, even after the setter has
                // written a minor color into Color. So in the base class GetMulticolor always
                // produces (major, Invalid).
                return FlexColor.Invalid;
            }
            set
            {
                Color = new FlexMultiColor(Color.Major, value);
            }
        }

        protected FlexMultiColor GetMulticolor()
        {
            return new FlexMultiColor(Color_Major, Color_Minor);
        }

        /// <summary>
        /// Rebuilds the color from Color_Major and Color_Minor when the stored one is invalid or
        /// forceReset is set. The result is assigned only if it is valid, so an invalid rebuild
        /// leaves the old value and skips the restyle and notifications.
        /// </summary>
        public virtual void InitColor(bool forceReset)
        {
            FlexMultiColor mColor = Color;
            if (!mColor.IsValid() | forceReset)
            {
                mColor = GetMulticolor();
            }

            if (mColor.IsValid())
            {
                Color = mColor;
            }
        }

        protected virtual void OnColorChanged()
        {
            // Each twist among the crossing bundles refreshes its color, with false passed to
            // UpdateColor.
            GetAllCrossingBundles()
                .OfType<OccTwist>()
                .ForEach(twist => twist.UpdateColor(false));
        }

        public virtual void OnControlPointTranslated(ActionData data)
        {
            // cylinderIndices maps a cylinder ID to the point's index within that cylinder. Every
            // listed cylinder gets the point's center at that index. Here the point and the
            // cylinders are used without null checks.
            OccControlPoint cp = SelfControler<BaseOccurrence>.FindInstance(data.controlPointID) as OccControlPoint;
            Point3 center = cp.Center;
            foreach (var kp in data.cylinderIndices)
            {
                (RenderableConfig.Find(kp.Key) as R3DPolycylinderBendChecking)[kp.Value] = center;
            }
        }

        /// <summary>
        /// Updates the rotation of circle faces because of cp was rotated
        /// </summary>
        /// <param name="data">
        /// contains information about control point id, rotation angle and the Polycylinders that are contained in the control point
        /// </param>
        public void OnControlPointRotated(ActionData data)
        {
            // A point that cannot be found is ignored. For each cylinder, the start and end
            // vectors are recomputed before the point is rewritten, and the index comes from the
            // Indexer rather than from the dictionary value.
            OccControlPoint cp = SelfControler<BaseOccurrence>.FindInstance(data.controlPointID) as OccControlPoint;
            if (cp == null)
            {
                return;
            }

            foreach (var kp in data.cylinderIndices)
            {
                var cyl = RenderableConfig.Find(kp.Key) as R3DPolycylinderBendChecking;
                SetStartEndVectors(kp.Key);
                cyl[Indexer.GetPointIndex(data.controlPointID, cyl.ID)] = cp.Center;
            }
        }

        public void OnControlPointRotated(OccControlPoint cp)
        {
            if (cp == null)
            {
                return;
            }

            // Wraps the point in a Modify action, using the cylinders the Indexer reports for it,
            // so both overloads share one code path.
            ActionData data = new ActionData();
            data.action = RelationAction.Modify;
            data.controlPointID = cp.ID;
            data.cylinderIndices = Indexer.GetCylsOfPoint(cp.ID, true);

            OnControlPointRotated(data);
        }

        private void AddControlPoint(OccControlPoint cp, R3DPolycylinderBendChecking pCyl)
        {
            // When the indexer refuses the point, neither the indexer nor the renderable changes,
            // so the two stay consistent.
            if (!Indexer.CanAddPoint(cp.ID))
            {
                return;
            }

            Indexer.AddControlPoint(cp.ID, pCyl.ID);
            // A point that should intersect the path is sent with radius -1 instead of its
            // interpolation radius. For example, a radius of 20 becomes -1 when
            // ShouldIntersectPoint is true.
            var radius = (cp.ShouldIntersectPoint(this)) ? -1f : cp.PathInterpolationRadius;
            pCyl.AddControlPoint(cp.Center,
                                     radius,
                                     cp.ShouldIntersectPoint(this));
        }

        private void InsertControlPoint(int index, OccControlPoint cp, R3DPolycylinderBendChecking pCyl)
        {
            if (!Indexer.CanAddPoint(cp.ID))
            {
                return;
            }

            // Unlike AddControlPoint, the interpolation radius is passed unchanged whether or not
            // the point intersects.
            Indexer.InsertControlPoint(index, cp.ID, pCyl.ID, true);
            pCyl.InsertControlPoint(index,
                                    cp.Center,
                                    cp.PathInterpolationRadius,
                                    cp.ShouldIntersectPoint(this));
        }

        public virtual Dictionary<string, int> RemoveControlPoint(string cpID)
        {
            // The cylinder indices are read before the point leaves the indexer, because they
            // cannot be looked up after the removal. They are returned so the caller knows where
            // the point sat.
            Dictionary<string, int> indices = Indexer.GetCylsOfPoint(cpID, false);

            foreach (var kp in indices)
            {
                (RenderableConfig.Find(kp.Key) as R3DPolycylinderBendChecking).RemoveControlPointAt(kp.Value);
            }
            Indexer.RemoveControlPoint(cpID);
            return indices;
        }

        public KeyValuePair<string, int> RemoveControlPoint(string pointID, string cylID)
        {
            // key - cylinder where i decrease points, value - the index at which the point is
            KeyValuePair<string, int> kp = new KeyValuePair<string, int>("", -1);
            // the renderable target
            var trg = RenderableConfig.Find(cylID) as R3DPolycylinderBendChecking;
            // An unknown cylinder ID returns ("", -1), and nothing is removed.
            if (trg == null)
            {
                return kp;
            }

            Dictionary<string, int> indices = Indexer.GetCylsOfPoint(pointID, false);
            // The point must be on cylID, or the dictionary lookup throws. The renderable is
            // changed first, then the indexer, at the index read before the removal.
            kp = new KeyValuePair<string, int>(cylID, indices[cylID]);
            trg.RemoveControlPointAt(indices[cylID]);
            Indexer.RemoveControlPoint(pointID, cylID);
            return kp;
        }

        public Dictionary<string, int> RemoveControlPointAndRelations(OccControlPoint cp)
        {
            var dictionary = RemoveControlPoint(cp.ID);
            // The relation is dropped only if the removal left the point on no cylinder of this
            // path.
            RemoveRelationInternal(cp);
            return dictionary;
        }

        public KeyValuePair<string, int> RemoveControlPointAndRelations(OccControlPoint cp, R3DPolycylinderBendChecking cyl)
        {
            var kp = RemoveControlPoint(cp.ID, cyl.ID);
            RemoveRelationInternal(cp);
            return kp;
        }

        public void AddControlPointAndRelations(OccControlPoint cp, R3DPolycylinderBendChecking pCyl)
        {
            AddControlPointAndRelations(cp, pCyl, false);
        }

        public void AddControlPointAndRelations(OccControlPoint cp, R3DPolycylinderBendChecking pCyl, bool updateCPradius)
        {
            AddControlPoint(cp, pCyl);
            AddRelationInternal(cp);

            // A count of one means this was the path's first point, so the start vector of its
            // cylinder is set now.
            if (CPCount == 1)
            {
                SetStartVector(pCyl.ID);
            }

            // update radius so that the new point is blended
            if (updateCPradius)
            {
                cp.UpdateRadius(true);
            }
        }

        public virtual void InsertControlPointAndRelations(int index, string cpID, string pCylID)
        {
            // Resolves both IDs before delegating. The point or cylinder may come back null if an
            // ID is unknown or of another type.
            OccControlPoint occCP = SelfControler<BaseOccurrence>.FindInstance(cpID) as OccControlPoint;
            R3DPolycylinderBendChecking cyl = RenderableConfig.Find(pCylID) as R3DPolycylinderBendChecking;
            InsertControlPointAndRelations(index, occCP, cyl);
        }

        public void InsertControlPointAndRelations(int index, OccControlPoint cp, R3DPolycylinderBendChecking pCyl, bool updateCPradius = true)
        {
            InsertControlPoint(index, cp, pCyl);
            AddRelationInternal(cp);

            // update radius so that the new point is blended
            if (updateCPradius)
            {
                cp.UpdateRadius(true);
            }
        }

        protected void RemoveRelationInternal(OccControlPoint cp)
        {
            // A point still used by some cylinder keeps its relation. Only a point with no
            // cylinders left is unlinked from this path and removed from the harness.
            if (!(Indexer.GetCylsOfPoint(cp.ID, true).Count > 0))
            {
                _organizer.RemoveOccRelations(this, cp);
                cp.RemoveFromHarness();
            }
        }

        public void AddControlPointRelationOnly(BaseOccurrence cp)
        {
            AddRelationInternal(cp);
        }

        public void SwapControlPoints(OccControlPoint oldPoint, OccControlPoint newPoint)
        {
            // The swap needs both points, with the old one indexed and the new one not, so an ID
            // is never mapped twice.
            if (oldPoint == null || newPoint == null ||
                !Indexer.ContainsPoint(oldPoint.ID) || Indexer.ContainsPoint(newPoint.ID))
            {
                return;
            }

            // Swapping the IDs first moves the old point's slots to the new ID.
            // RemoveRelationInternal then finds no cylinders for the old ID and detaches that
            // point.
            SwapIndexerIDs(oldPoint.ID, newPoint.ID);
            RemoveRelationInternal(oldPoint);
            AddRelationInternal(newPoint);

            var newCyls = Indexer.GetCylsOfPoint(newPoint.ID, false);
            foreach (var kp in newCyls)
            {
                var trg = RenderableConfig.Find(kp.Key) as R3DPolycylinderBendChecking;
                if (trg != null)
                {
                    // The renderable vertices are moved to the new point's center at the slots it
                    // took over.
                    trg[kp.Value] = newPoint.Center;
                }
            }

            foreach (var dim in oldPoint.GetAssociatedDimensions().OfType<OccActiveDimensionControlPath>().Evaluate())
            {
                // Active control path dimensions attached to the old point are reassigned to the
                // new one, with false passed to SwapAsignedControlPoint.
                dim.SwapAsignedControlPoint(oldPoint, newPoint, false);
            }
        }

        public void PointPositionUpdated(OccControlPoint cp, Point3 position)
        {
            // Works like OnControlPointTranslated but uses the given position instead of the
            // point's center, and skips cylinders that cannot be found.
            var cyls = Indexer.GetCylsOfPoint(cp.ID, true);
            foreach (var kp in cyls)
            {
                var trg = RenderableConfig.Find(kp.Key) as R3DPolycylinderBendChecking;
                if (trg != null)
                {
                    trg[kp.Value] = position;
                }
            }
        }

        private void UpdateSlaveOrientations(string cylID)
        {
            // only the second point's orientation must be updated
            var cps = Indexer.GetPointsOfCyl(cylID, true)
                        .Take(1, 1)
                        .Select(cpID => _organizer.GetOccurrenceByID(cpID) as OccControlPoint)
                        .WhereNotNull();
            cps.ForEach(cp => UpdateSlaveOrientations(cp));
        }

        private void UpdateSlaveOrientations(OccControlPoint cp)
        {
            // update orientation of all child control paths of the point
            var childPaths = GetChildPathsFromPoint(cp).EmptyIfNull();
            // Child paths of the point rerun their rotation handling, so their start and end
            // vectors follow this point's orientation.
            childPaths.ForEach(s => s.OnControlPointRotated(cp));
        }

        /// <summary>
        /// Builds a graph in which each polycylinder is a segment from its first to its last point,
        /// and each parent bundle with two oriented real end points is another segment.
        /// pointsToRoutes maps each point ID to the segments it ends, and RouteManager.FindRoute
        /// searches that graph from startPoint to finishPoint.
        /// </summary>
        public static List<RouteManager.RouteSegment> GetControlPathRoute(OccControlPath controlPath, string startPoint, string finishPoint)
        {
            Dictionary<string, List<string>> branchPointsIDs = new Dictionary<string, List<string>>();
            Dictionary<string, RouteManager.RouteSegment> routes = new Dictionary<string, RouteManager.RouteSegment>();
            Dictionary<string, List<string>> pointsToRoutes = new Dictionary<string, List<string>>();

            foreach (var k in controlPath.GetPolycylinderIDs())
            {
                branchPointsIDs.Add(k, controlPath.Indexer.GetPointsOfCyl(k, true));
                routes.Add(k, new RouteManager.RouteSegment());
                routes[k].SegmentID = k;
                routes[k].EntryPoint1 = branchPointsIDs[k][0];
                routes[k].EntryPoint2 = branchPointsIDs[k][branchPointsIDs[k].Count - 1];
                RouteManager.AddPointToEntries(routes[k].EntryPoint1, k, ref pointsToRoutes);
                RouteManager.AddPointToEntries(routes[k].EntryPoint2, k, ref pointsToRoutes);
            }

            // Distinct keeps a bundle from being added twice, since routes.Add throws on a
            // duplicate key.
            foreach (var branch in controlPath.GetParentIBundles<IOccBundle>().Distinct())
            {
                OccOrientedControlPoint realP1, realP2;
                // Cable subparts use their outer points, and other bundles report their real end
                // points. A bundle missing either end, or whose ends are not oriented control
                // points, is left out.
                if (branch.ObjectIs<IOccCablesSubpart>())
                {
                    realP1 = (branch as IOccCablesSubpart).OuterPoint1 as OccOrientedControlPoint;
                    realP2 = (branch as IOccCablesSubpart).OuterPoint2 as OccOrientedControlPoint;
                }
                else
                {
                    branch.GetRealEndPoints(out realP1, out realP2);
                }
                if (realP1 != null && realP2 != null)
                {
                    RouteManager.RouteSegment newRouteSegment = new RouteManager.RouteSegment();
                    newRouteSegment.SegmentID = branch.ID;
                    newRouteSegment.EntryPoint1 = realP1.ID;
                    newRouteSegment.EntryPoint2 = realP2.ID;
                    routes.Add(branch.ID, newRouteSegment);
                    RouteManager.AddPointToEntries(newRouteSegment.EntryPoint1, branch.ID, ref pointsToRoutes);
                    RouteManager.AddPointToEntries(newRouteSegment.EntryPoint2, branch.ID, ref pointsToRoutes);
                }
            }
            // The crossed segments list is filled by reference but not used after the call, so
            // only the returned route matters.
            List<string> crossedSegments = new List<string>();
            return RouteManager.FindRoute(startPoint, finishPoint, routes, pointsToRoutes, ref crossedSegments);
        }
    }
}
