// The queries of the cable drawing model on segments,
// control paths, bundles, connectable objects and control path end symbols that the occurrences
// call. They read the relations the other parts create: a segment is master of its two points
// (created first point first) and of its control-path segments, a control path contains the paths
// it wraps (CPathContainsCPath), a connectable object owns its pins (PartOfSymbolTop) and its overlap,
// symbols and tables.
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public static partial class CableDrawingUtilities
    {
        #region Control paths

        /// <summary>
        /// The control paths that this path wraps directly (one level).
        /// </summary>
        public static IEnumerable<OccCControlPath> CpathGetDirectContent(this OccCControlPath cPath)
        {
            if (cPath?.ParentOrganizer == null)
                return Enumerable.Empty<OccCControlPath>();
            return cPath.ParentOrganizer.GetSlavedOccs(cPath, RelationType.CPathContainsCPath).OfType<OccCControlPath>().ToList();
        }

        /// <summary>
        /// The control paths routed in this path (its direct content).
        /// </summary>
        public static IEnumerable<OccCControlPath> CpathGetChildren(OccCControlPath cPath)
        {
            return CpathGetDirectContent(cPath);
        }

        /// <summary>
        /// The segments the path runs through.
        /// </summary>
        public static IEnumerable<OccCSegment> CpathGetSegments(OccCControlPath cPath)
        {
            if (cPath?.ParentOrganizer == null)
                return null;
            return cPath.ParentOrganizer.GetMasterOccs(cPath, OccCControlPath.ControlPathToSegmentRelType).OfType<OccCSegment>().ToList();
        }

        #endregion

        #region Segments

        public static IEnumerable<OccCControlPath> SegmentGetControlPaths(OccCSegment segment)
        {
            if (segment?.ParentOrganizer == null)
                return Enumerable.Empty<OccCControlPath>();
            return segment.ParentOrganizer.GetSlavedOccs(segment, OccCControlPath.ControlPathToSegmentRelType).OfType<OccCControlPath>().ToList();
        }

        /// <summary>
        /// The control paths of the segment that no other path of the segment wraps.
        /// </summary>
        public static IEnumerable<OccCControlPath> SegmentGetTopControlPaths(OccCSegment segment)
        {
            var paths = SegmentGetControlPaths(segment).ToList();
            var ids = new HashSet<string>(paths.Select(p => p.ID));
            return paths.Where(p => !CpathGetParents(p).Any(parent => ids.Contains(parent.ID))).ToList();
        }

        public static IEnumerable<OccCControlPathSegment> SegmentGetControlPathSegments(OccCSegment segment)
        {
            if (segment?.ParentOrganizer == null)
                return Enumerable.Empty<OccCControlPathSegment>();
            return segment.ParentOrganizer.GetSlavedOccsIs<OccCControlPathSegment>(segment).ToList();
        }

        private static List<OccCPoint> SegmentGetPoints(OccCSegment segment)
        {
            if (segment?.ParentOrganizer == null)
                return new List<OccCPoint>();
            return segment.ParentOrganizer.GetSlavedOccs(segment, RelationType.SegmentToPoint).OfType<OccCPoint>().ToList();
        }

        public static OccCPoint SegmentGetFirstPoint(OccCSegment segment)
        {
            return SegmentGetPoints(segment).FirstOrDefault();
        }

        public static OccCPoint SegmentGetLastPoint(OccCSegment segment)
        {
            var points = SegmentGetPoints(segment);
            return points.Count > 1 ? points[points.Count - 1] : null;
        }

        /// <summary>
        /// The segments that end at <paramref name="point"/>.
        /// </summary>
        public static IEnumerable<OccCSegment> SegmentGetSegmentsAtPoint(OccCPoint point)
        {
            if (point?.ParentOrganizer == null)
                return Enumerable.Empty<OccCSegment>();
            return point.ParentOrganizer.GetMasterOccs(point, RelationType.SegmentToPoint).OfType<OccCSegment>().ToList();
        }

        /// <summary>
        /// The other segments at the segment's first point.
        /// </summary>
        public static IEnumerable<OccCSegment> SegmentGetFirstPointSegments(OccCSegment segment)
        {
            return SegmentGetSegmentsAtPoint(SegmentGetFirstPoint(segment)).Where(s => s.ID != segment.ID).ToList();
        }

        /// <summary>
        /// The other segments at the segment's last point.
        /// </summary>
        public static IEnumerable<OccCSegment> SegmentGetLastPointSegments(OccCSegment segment)
        {
            return SegmentGetSegmentsAtPoint(SegmentGetLastPoint(segment)).Where(s => s.ID != segment.ID).ToList();
        }

        /// <summary>
        /// The segments that join the two points.
        /// </summary>
        public static IEnumerable<OccCSegment> SegmentFindSegmentsBetween(OccCPoint point1, OccCPoint point2)
        {
            if (point1 == null || point2 == null)
                return Enumerable.Empty<OccCSegment>();
            return SegmentGetSegmentsAtPoint(point1).Where(s => SegmentGetPoints(s).Any(p => p.ID == point2.ID)).ToList();
        }

        public static VerticalDirectionEnum SegmentGetVerticalPosition(OccCSegment segment)
        {
            return segment?.VerticalDirection ?? VerticalDirectionEnum.Unset;
        }

        #endregion

        #region Bundles

        /// <summary>
        /// The surface protection lying on the bundle (one of the paths it wraps), or null.
        /// </summary>
        public static OccCBundleProtection BundleGetBundleProtection(OccCBundle bundle)
        {
            return CpathGetDirectContent(bundle).OfType<OccCBundleProtection>().FirstOrDefault();
        }

        /// <summary>
        /// The bundles that wrap the protection.
        /// </summary>
        public static IEnumerable<OccCBundle> BundleProtectionGetParentBundles(OccCBundleProtection protection)
        {
            return CpathGetParents(protection).OfType<OccCBundle>().ToList();
        }

        #endregion

        #region Connectable objects

        public static IEnumerable<OccCPin> ConnObjectGetPins(OccCConnectableObject connObject)
        {
            if (connObject?.ParentOrganizer == null)
                return Enumerable.Empty<OccCPin>();
            return connObject.ParentOrganizer.GetSlavedOccs(connObject, RelationType.PartOfSymbolTop).OfType<OccCPin>().ToList();
        }

        public static OccCShrinkTubeOverlap ConnObjGetOverlap(OccCConnectableObject connObject)
        {
            return connObject?.ParentOrganizer?.GetSlavedOccsIs<OccCShrinkTubeOverlap>(connObject).FirstOrDefault();
        }

        public static OccCControlPathEndSymbol ConnObjectGetControlPathEndSymbol(OccCConnectableObject connObject)
        {
            return connObject?.ParentOrganizer?.GetSlavedOccsIs<OccCControlPathEndSymbol>(connObject).FirstOrDefault();
        }

        public static IEnumerable<OccNConnectorSymbol> ConnObjectGetNailboardConnectors(OccCConnectableObject connObject)
        {
            if (connObject?.ParentOrganizer == null)
                return Enumerable.Empty<OccNConnectorSymbol>();
            return connObject.ParentOrganizer.GetSlavedOccsIs<OccNConnectorSymbol>(connObject).ToList();
        }

        public static OccNConnectorTable ConnObjectGetConnectorTable(OccCConnectableObject connObject)
        {
            return connObject?.ParentOrganizer?.GetSlavedOccsIs<OccNConnectorTable>(connObject).FirstOrDefault();
        }

        #endregion

        #region Control path end symbols

        public static OccCConnectableObject CpEndSymbolGetConnectableObject(OccCControlPathEndSymbol symbol)
        {
            return symbol?.ParentOrganizer?.GetMasterOccsFirstIs<OccCConnectableObject>(symbol) as OccCConnectableObject;
        }

        /// <summary>
        /// The control point the end symbol stands at (the symbol is its master).
        /// </summary>
        public static OccCPoint CpEndSymbolGetControlPoint(OccCControlPathEndSymbol symbol)
        {
            return symbol?.ParentOrganizer?.GetSlavedOccsIs<OccCPoint>(symbol).FirstOrDefault();
        }

        #endregion
    }
}
