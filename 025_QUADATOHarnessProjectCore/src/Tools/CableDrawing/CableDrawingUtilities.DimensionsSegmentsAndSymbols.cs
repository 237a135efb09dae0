/*
 * Helpers for a cable drawing that look up, create and link its occurrences (outer dimensions,
 * control path segments, shrink tube overlaps, wire terminals, tables and symbols) through the
 * master and slave relations kept by the parent organizer. Most lookups first check that the
 * occurrence sits in a FlexCableDrawing and otherwise return null or an empty sequence. The 2D
 * helpers read pin positions from rendered symbols into a Pin2DEntryList, which LayoutPins then
 * matches against pin occurrences to set their translations. Small extensions convert
 * DirectionEnum values to opposites, bytes and unit vectors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters;


namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public static partial class CableDrawingUtilities
    {
        #region OccCOuterDimension

        /// <summary>
        /// Lazy iterator, so the checks run only when the result is enumerated. Both points must
        /// share one parent organizer, and it must be a FlexCableDrawing. Otherwise the sequence is
        /// empty, as it is when no outer dimension reports IsBetweenPoints for the pair.
        /// </summary>
        public static IEnumerable<OccCOuterDimension> OuterDimFindDimsForPoints(OccCPoint point1, OccCPoint point2)
        {
            if (point1 != null && point2 != null && point1.ParentOrganizer != null && point1.ParentOrganizer == point2.ParentOrganizer)
            {
                if (!(point1.ParentOrganizer is FlexCableDrawing flexCabDraw))
                {
                    yield break;
                }

                foreach (OccCOuterDimension outDim in flexCabDraw.GetOrganizerOccurrences<OccCOuterDimension, OccCOuterDimension>().Where(dim => dim.IsBetweenPoints(point1, point2)))
                {
                    yield return outDim;
                }
            }
        }

        public static IEnumerable<OccCOuterDimension> OuterDimFindDimsForOccs(BaseOccurrence occ1, BaseOccurrence occ2)
        {
            // Each argument may be a point itself or a connectable object, in which case its Point
            // is used; any other type gives null and the sequence stays empty.
            OccCPoint point1 = occ1 as OccCPoint ?? (occ1 as OccCConnectableObject)?.Point;
            OccCPoint point2 = occ2 as OccCPoint ?? (occ2 as OccCConnectableObject)?.Point;
            if (point1 != null && point2 != null)
            {
                foreach (OccCOuterDimension outDim in OuterDimFindDimsForPoints(point1, point2))
                {
                    yield return outDim;
                }
            }
        }

        /// <summary>
        /// Returns null unless both ends are valid, the drawing has a layout graph for the first
        /// point, and the graph-based length is valid.
        /// </summary>
        public static OccCOuterDimension OuterDimCreate(DimensionConnectionInfo end1, DimensionConnectionInfo end2, OccCCableUnit cableUnit, int cuIndex, AutodimensionType autodimensionType, FlexCableDrawing cableDrawing)
        {
            if (end1 != null && end2 != null && cableDrawing != null && end1.IsValid && end2.IsValid)
            {
                var cuGraph = cableDrawing.GetLayoutGraph(end1.Point);
                if (cuGraph != null)
                {
                    float length = CalculateLength(end1.Point, end2.Point, cuGraph);
                    if (length.IsValid())
                    {
                        // Each end's adjustment is added to the measured length. For example, 100
                        // from the graph with adjustments 5 and -2 gives a stored length of 103.
                        length += end1.LengthAdjustment;
                        length += end2.LengthAdjustment;

                        BaseAdapter adapter = new BaseAdapter();
                        var outDim = new OccCOuterDimension(cableDrawing, length, autodimensionType);
                        // The dimension is linked to the cable unit and both end points before
                        // AddOccurrence registers it in the drawing; the dimension line positions
                        // are set afterwards.
                        adapter.CreateCableUnitRelations(outDim, cableUnit, cableDrawing, cuIndex);
                        OuterDimCreateRelations(outDim, end1.Point, end2.Point, end1.PointType, end2.PointType);
                        cableDrawing.AddOccurrence(outDim);

                        outDim.DimLinePosition1 = end1.Position;
                        outDim.DimLinePosition2 = end2.Position;
                        return outDim;
                    }
                }
            }

            return null;
        }

        #endregion


        #region OccCControlPathSegment

        /// <summary>
        /// Try creating relations between specified 2 objects.
        /// </summary>
        public static bool CpathSegCreateRelations(OccCControlPathSegment cPathSeg, OccCControlPath cPath, OccCSegment segment, BaseAdapter adapter = null)
        {
            // All three occurrences must belong to the same FlexCableDrawing; otherwise no
            // relation is created.
            if (cPathSeg != null && cPath != null && segment != null
                && cPathSeg.ParentOrganizer is FlexCableDrawing parentCd && cPathSeg.ParentOrganizer == cPath.ParentOrganizer && cPathSeg.ParentOrganizer == segment.ParentOrganizer)
            {
                // Without a caller-supplied adapter, one is taken from the factory for the
                // segment's type, and its BelongsTo relation actions are used.
                if (adapter == null)
                {
                    COccurrenceAdapterFactory adapterFactory = new COccurrenceAdapterFactory();
                    adapter = adapterFactory.GetAdapter(cPathSeg);
                }

                // The control path and the segment are each related to cPathSeg here, which is how
                // CpathSegGetControlPath and CpathSegGetSegment later find them as masters.
                parentCd.AddOccOccRelation(cPath, cPathSeg, RelationType.BelongsTo, 0, adapter.GetRelationActions(RelationType.BelongsTo), false);
                parentCd.AddOccOccRelation(segment, cPathSeg, RelationType.BelongsTo, 0, adapter.GetRelationActions(RelationType.BelongsTo), false);

                // Create static relations
                var relActions = new List<RelationAction>();
                // The single empty action list is shared by both end-point relations.
                parentCd.AddOccOccRelation(cPathSeg, segment.FirstPoint, RelationType.BelongsTo, 0, relActions, false);
                parentCd.AddOccOccRelation(cPathSeg, segment.LastPoint, RelationType.BelongsTo, 0, relActions, false);
            }

            return false;
        }

        public static OccCSegment CpathSegGetSegment(OccCControlPathSegment cPathSeg)
        {
            if (cPathSeg != null && cPathSeg.ParentOrganizer is FlexCableDrawing cd)
            {
                // Returns the first OccCSegment master of the control path segment, the one linked
                // by CpathSegCreateRelations.
                return cd.GetMasterOccsFirst<OccCSegment>(cPathSeg);
            }

            return null;
        }

        public static OccCControlPath CpathSegGetControlPath(OccCControlPathSegment cPathSeg)
        {
            if (cPathSeg != null && cPathSeg.ParentOrganizer is FlexCableDrawing cd)
            {
                // GetMasterOccsFirstIs also accepts subtypes, so the result is cast back with as
                // and is null when no control path is related.
                return cd.GetMasterOccsFirstIs<OccCControlPath>(cPathSeg) as OccCControlPath;
            }

            return null;
        }

        #endregion

        #region OccCShrinkTubeOverlap

        public static OccCConnectableObject ShrinkOverlapGetConnector(OccCShrinkTubeOverlap overlap)
        {
            // Null when the overlap or its organizer is null, or when no master of the requested
            // type exists; the same holds for the special component lookup below.
            return overlap?.ParentOrganizer?.GetMasterOccsFirstIs<OccCConnectableObject>(overlap) as OccCConnectableObject;
        }

        public static OccCSpecialComponentBase ShrinkOverlapGetSpecialComponent(OccCShrinkTubeOverlap overlap)
        {
            return overlap?.ParentOrganizer?.GetMasterOccsFirstIs<OccCSpecialComponentBase>(overlap) as OccCSpecialComponentBase;
        }

        #endregion

        #region OccCWireTerminal

        public static IEnumerable<OccCNode> WtermGetNodes(OccCWireTerminal wireTerm)
        {
            if (wireTerm != null && wireTerm.ParentOrganizer is FlexCableDrawing)
            {
                // Null entries from the master lookup are skipped, so callers receive only real
                // nodes.
                foreach (var node in wireTerm.ParentOrganizer.GetMasterOccsIs<OccCNode, OccCNode>(wireTerm).WhereNotNull())
                {
                    yield return node;
                }
            }
        }

        #endregion


        #region Tables and symbols

        public static IEnumerable<object> OccGetTables(BaseOccurrence occCd)
        {
            if (occCd != null && occCd.ParentOrganizer is FlexCableDrawing)
            {
                // Common tables and plain tables slaved to the occurrence are merged with Union,
                // so an occurrence found by both queries is yielded once.
                foreach (BaseOccurrence table in occCd.ParentOrganizer.GetSlavedOccsIs<OccNCommonTable>(occCd).Cast<BaseOccurrence>().Union(occCd.ParentOrganizer.GetSlavedOccsIs<OccNTable>(occCd)))
                {
                    yield return table;
                }
            }
        }

        public static IEnumerable<OccNEntitySymbol> OccGetSymbols(BaseOccurrence occCd)
        {
            if (occCd != null && occCd.ParentOrganizer is FlexCableDrawing)
            {
                foreach (OccNEntitySymbol symbol in occCd.ParentOrganizer.GetSlavedOccsIs<OccNEntitySymbol>(occCd))
                {
                    yield return symbol;
                }
            }
        }

        /// <summary>
        /// Unlike the lookups above, this one only needs a parent organizer, not specifically a
        /// FlexCableDrawing.
        /// </summary>
        public static IEnumerable<OccBaseNailboard> CpointLibEntGetSymbol(OccCPointLibEntityWithConnPnt point)
        {
            if (point != null && point.ParentOrganizer != null)
            {
                foreach (OccBaseNailboard symbol in point.ParentOrganizer.GetSlavedOccsIs<OccBaseNailboard>(point))
                {
                    yield return symbol;
                }
            }
        }

        #endregion


        #region 2D - Graphs & UI

        // Pin2DEntryList
        public static OccCControlPathEndSymbol.Pin2DEntryList CreatePin2DEntryList(IRenderable topRenderable)
        {
            // A null renderable gives an empty list rather than null, so LayoutPins treats it as
            // having no 2D pins.
            if (topRenderable == null)
            {
                return new OccCControlPathEndSymbol.Pin2DEntryList();
            }
            else
            {
                OccCControlPathEndSymbol.Pin2DEntryList pins2D = new OccCControlPathEndSymbol.Pin2DEntryList();
                // Every R2DSymbolPin anywhere under the renderable, not only direct children,
                // becomes one entry.
                foreach (R2DSymbolPin pinRenderable in topRenderable.ChildrenFlat().OfType<R2DSymbolPin>())
                {
                    pins2D.Add(CreatePinEntryFromRenderable(pinRenderable));
                }

                return pins2D;
            }
        }

        private static OccCControlPathEndSymbol.Pin2DEntry CreatePinEntryFromRenderable(R2DSymbolPin pinRenderable)
        {
            // The pin centre is moved by the pin's own transform matrix before conversion to 2D,
            // so the stored position is in the parent symbol's space.
            Point2 pinPosition2d = (pinRenderable.Transform.Matrix * pinRenderable.Center).ToPoint2();
            // Assembly pins also record their assembly member ID, which Match uses to tell apart
            // pins that share a library pin ID.
            if (pinRenderable is R2DAssemblySymbolPin assemblyRend)
            {
                return new OccCControlPathEndSymbol.Pin2DEntry(pinRenderable.PinId, pinPosition2d, assemblyRend.AssemblyMemberID);
            }
            else
            {
                return new OccCControlPathEndSymbol.Pin2DEntry(pinRenderable.PinId, pinPosition2d);
            }
        }

        public static bool LayoutPins(IEnumerable<OccCPin> pins, OccCControlPathEndSymbol.Pin2DEntryList pins2D, Matrix4 matrix, Point3 backupPoint)
        {
            bool pinFound = true;
            // Empty or missing 2D pins make the result false, except when there are no pins to
            // place at all.
            if (pins2D == null || pins2D.Count == 0)
            {
                pinFound = false;
            }

            var parameterList = pins.ToList();
            if (parameterList.Count == 0)
            {
                // No pin occurrences means nothing to place, which counts as success.
                return true;
            }
            else if (parameterList.Count == 1 && parameterList[0].IsSuperPin)
            {
                // A lone super pin is laid out through its virtual pins instead of itself.
                parameterList = parameterList[0].VirtualPins.ToList();
            }

            // When pins2D is null the pins keep their translations; an empty but non-null list
            // sends every pin to the backup point.
            if (pins2D != null)
            {
                foreach (OccCPin pin in parameterList)
                {
                    // SingleOrDefault throws if two entries match the same pin, so pin IDs in the
                    // list must be unique per assembly member.
                    OccCControlPathEndSymbol.Pin2DEntry pinEntry = pins2D.SingleOrDefault(entry => Match(entry, pin));
                    if (pinEntry != null)
                    {
                        // Matched pins get the entry position transformed by the matrix; unmatched
                        // ones fall back to backupPoint and make the result false.
                        pin.Translation = matrix * pinEntry.Position;
                    }
                    else
                    {
                        pin.Translation = backupPoint;
                        pinFound = false;
                    }
                }
            }

            return pinFound;
        }

        private static bool Match(OccCControlPathEndSymbol.Pin2DEntry pinEntry, OccCPin pinOcc)
        {
            // If either side lacks an assembly member ID, only library pin IDs are compared;
            // otherwise both IDs must agree.
            if (pinEntry.AssemblyMemberID == null || pinOcc.AssemblyMemberID == null)
            {
                return pinEntry.PinID == pinOcc.LibPinID;
            }
            else
            {
                return pinEntry.PinID == pinOcc.LibPinID && pinEntry.AssemblyMemberID == pinOcc.AssemblyMemberID;
            }
        }

        public static OccNBOMAnnotation OccGetBomAnnotation(this BaseOccurrence occ)
        {
            if (occ != null && occ.ParentOrganizer is FlexCableDrawing parentCd)
            {
                // Returns the first BOM annotation slaved to the occurrence, or null when there is
                // none or the occurrence is not in a FlexCableDrawing.
                return parentCd.GetSlavedOccsFirst<OccNBOMAnnotation>(occ) as OccNBOMAnnotation;
            }

            return null;
        }

        #endregion


        #region Renderable

        public static BaseTransform2DVHSyncRenderable R2DRootGetConnectPoint(BaseTransform2DFixedGripRenderable rootSymbol)
        {
            // SingleOrDefault throws if the root has more than one direct R2DConnectPoint child; a
            // child that is not a BaseTransform2DVHSyncRenderable comes back as null.
            IRenderable connPoint = rootSymbol.Children.SingleOrDefault(child => child is R2DConnectPoint);
            return connPoint as BaseTransform2DVHSyncRenderable;
        }
        public static BaseTransform2DVHSyncRenderable R2DRootGetDimensionPoint(BaseTransform2DFixedGripRenderable rootSymbol)
        {
            IRenderable dimPoint = rootSymbol.Children.SingleOrDefault(child => child is R2DDimensionPoint);
            return dimPoint as BaseTransform2DVHSyncRenderable;
        }

        public static void HideConnectPoint(BaseTransform2DFixedGripRenderable symbol)
        {
            // The connect point is removed by disposing it; a symbol without one is left
            // unchanged.
            IRenderable connectPoint = R2DRootGetConnectPoint(symbol);
             connectPoint?.Dispose();
        }

        public static IEnumerable<R2DSymbolPin> R2DRootGetPins2D(R2DCConnectorSymbol connSymbol)
        {
            if (connSymbol != null)
            {
                // Searches all descendants, and the result is a materialized list so later changes
                // to the symbol tree do not alter it.
                return connSymbol.ChildrenFlat().Where(Child => Child is R2DSymbolPin).Cast<R2DSymbolPin>().ToList();
            }
            return new List<R2DSymbolPin>();
        }

        public static bool R2DSymbolPinIsInGroup(R2DSymbolPin Pin)
        {
            if (Pin == null)
            {
                return false;
            }
            return Pin.Parent is R2DGroup;
        }

        /// <summary>
        /// Climbs while the parent is a group and returns the outermost one. For a pin in G1 inside
        /// G2 inside a non-group, the result is G2; a pin without a group parent gives null.
        /// </summary>
        public static R2DGroup R2DSymbolPinGetTopGroup(R2DSymbolPin Pin)
        {
            if (Pin != null)
            {
                R2DGroup TopParent = Pin.Parent as R2DGroup;
                if (TopParent == null)
                {
                    return null;
                }
                while (TopParent.Parent is R2DGroup)
                {
                    TopParent = TopParent.Parent as R2DGroup;
                }
                return TopParent;
            }
            return null;
        }


        public static T R2DCControlPathGetRenderableForCpath<T>(R2DCControlPath controlPathRend, string cPathRendId) where T : R2DCControlPathSegment
        {
            if (controlPathRend == null || cPathRendId.IsNullOrEmpty())
            {
                return null;
            }

            // Returns the first descendant with the given ID; if that renderable is not of type T,
            // the as cast gives null.
            return controlPathRend.ChildrenFlat().FirstOrDefault(rend => rend.ID == cPathRendId) as T;
        }

        /// <summary>
        /// Treats what[0] and what[1] as the low and high ends of a vertical range and needs at
        /// least two entries. With y values 2 and 8, a point at y 10 replaces what[1] and returns
        /// true; at y 5 nothing changes and the result is false.
        /// </summary>
        private static bool Adjust(List<Point2> what, Point2 by)
        {
            bool ret = false;
            if (by.IsValid())
            {
                if (what[1].y < by.y)
                {
                    what[1] = by;
                    ret = true;
                }
                else if (what[0].y > by.y)
                {
                    what[0] = by;
                    ret = true;
                }
            }
            return ret;
        }

        private static Point2 CalculateToTopRend(Point3 point, Matrix4 toGlobal, Matrix4 toTopLocal)
        {
            // The point goes through the global transform first and then into the top renderable's
            // local space. The order matters because matrix products do not commute.
            Point3 onCircle = toGlobal * point;
            Point3 topLocal = toTopLocal * onCircle;
            return topLocal.ToPoint2();
        }
        #endregion

        public static Pattern LibGetPattern(BaseOccurrence occWithPattern)
        {
            if (occWithPattern == null || occWithPattern.ParentOrganizer == null || occWithPattern.ParentOrganizer.LibraryPool == null)
            {
                return null;
            }
            else
            {
                BaseSurfaceProtection surfProt = occWithPattern.GetLibEntity() as BaseSurfaceProtection;
                // The library entity must be a surface protection whose pattern value is a
                // non-empty string.
                if (surfProt != null && surfProt.Pattern != null && !surfProt.Pattern.ValueString().IsNullOrEmpty())
                {
                    LibPoolBase pool = occWithPattern.ParentOrganizer.LibraryPool;
                    // The value must parse as a Guid, and the pool must resolve it to a GUIDVer
                    // before the pattern can be fetched; any failure returns null.
                    if (Guid.TryParse(surfProt.Pattern.ValueString(), out Guid patternID) && pool.AcquirePattern(patternID) is GUIDVer gv)
                    {
                        return pool.GetPattern(gv);
                    }
                }
                return null;
            }
        }

        public static CableEntity CableEntityGetLibSubentity(CableEntity cableLibEntity, string childLibID)
        {
            if (cableLibEntity == null || childLibID.IsNullOrWhiteSpace())
            {
                return null;
            }
            // Searches the whole entity tree. SingleOrDefault throws if two sub-entities share the
            // requested ID.
            return cableLibEntity.ChildrenFlat().SingleOrDefault(cabEntity => cabEntity.ID == childLibID);
        }



        public static DirectionEnum ToOppositeDirection(this DirectionEnum direction)
        {
            switch (direction)
            {
                // Unset stays Unset; Right and any other value, including undefined ones, map to
                // Left.
                case DirectionEnum.Left:
                    return DirectionEnum.Right;
                case DirectionEnum.Unset:
                    return direction;
                case DirectionEnum.Right:
                default:
                    return DirectionEnum.Left;
            }
        }

        public static byte ToByte(this DirectionEnum direction)
        {            
            // The enum value is cast straight to a byte; ToDirection reverses this without
            // checking that the byte is a defined member.
            return (byte)direction;
        }

        public static DirectionEnum ToDirection(this byte directionByte)
        {
            return (DirectionEnum)directionByte;
        }

        public static Vector2 ToVector2(this DirectionEnum direction)
        {
            switch (direction)
            {
                // Left gives the negative X unit vector and Unset gives zero; Right and any other
                // value give positive X. ToVector3 follows the same mapping.
                case DirectionEnum.Left:
                    return Vector2.NegativeUnitX;
                case DirectionEnum.Unset:
                    return Vector2.Zeros;
                case DirectionEnum.Right:
                default:
                    return Vector2.UnitX;
            }
        }

        public static Vector3 ToVector3(this DirectionEnum direction)
        {
            switch (direction)
            {
                case DirectionEnum.Left:
                    return Vector3.NegativeUnitX;
                case DirectionEnum.Unset:
                    return Vector3.Zero;
                case DirectionEnum.Right:
                default:
                    return Vector3.UnitX;
            }
        }
    }
}
