using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    public static class IControlPathExtension
    {
        public static List<OccControlPoint> GetControlPoints(this IControlPathIndexable path, string polycylinderID)
        {
            return OccControlPoint.FindOccurrences<OccControlPoint>(path.Indexer.GetPointsOfCyl(polycylinderID, true));
        }

        public static Dictionary<string, int> GetOrderOfControlPoint(this IControlPathIndexable path, string controlPointID)
        {
            return path.Indexer.GetCylsOfPoint(controlPointID);
        }

        /// <summary>
        /// Removes Control point and all corresponding entities, return information about moved/renamed bundle together with the number of patlength points that were removed with corresponding control point
        /// </summary>
        public static Dictionary<string, int> RemoveControlPointAndRelations(this IControlPathModifiable path, string cpID)
        {
            OccControlPoint cp = SelfControler<BaseOccurrence>.FindInstance(cpID) as OccControlPoint;
            return path.RemoveControlPointAndRelations(cp);
        }

        /// <summary>
        /// Tries to get the path of this control point that was the one that is, in its type, created for routing. This is the path
        /// that replaced the original one nd defines the radius and length of the parent bundle. In case this path does not have such specific
        /// relation path, the returned path will be the original input already casted to type T.
        /// </summary>
        /// <returns>The path that was created for routing or the object itself</returns>
        public static T GetForRouting_RelationPath<T>(this IControlPath cPath) where T : class, IControlPath
        {
            var path = OccControlPath.GetForRouting_RelationPath(cPath as OccControlPath);
            return (path ?? cPath) as T;
        }

        /// <summary>
        /// Tries to get the path of its cylinder holder. This is the path
        /// that replaced the original one and forms parent bundle. In case this path does not have an owner,
        /// the returned path will be the original input already casted to type T.
        /// </summary>
        /// <returns>The path that owns current one inside its bundle or current one</returns>
        public static T GetForRouting_CylinderHolder<T>(this IControlPath cPath) where T : class, IControlPath
        {
            var path = OccControlPath.GetForRouting_CylinderHolder(cPath as OccControlPath);
            return (path ?? cPath) as T;
        }

        /// <summary>
        /// Gets the path's end points. This implies extraction of the given start and end control points possibly substituted by cylindered points.
        /// For instance if one end of the path is fully withing cylinder, described by its start control point, only the cylindered point of the start cylinder will be returned
        /// </summary>
        public static IEnumerable<OccOrientedControlPoint> GetRealEndPoints(this IControlPath path)
        {
            path.GetRealEndPoints(out var ep1, out var ep2);
            if (ep1 != null)
                yield return ep1;
            if (ep2 != null)
                yield return ep2;
        }

        /// <summary>
        /// Returns false and nulls when the path is null or has fewer than two ends of type T.
        /// Oriented ends are ordered by IsStart and IsEnd, and any others fall back to list order.
        /// </summary>
        public static bool GetEndingInfos<T>(this IControlPathBase path, out T end1, out T end2) where T : ControlPathEndingInfo
        {
            end1 = default; end2 = default;

            if (path == null)
            {
                return false;
            }

            var pathEnds = path.GetEndingInfos().OfType<T>().ToArray();
            // Exactly two ends are expected. Extra ends only trigger the assert, and the first two
            // are used.
            RedPillMod.Assert(pathEnds.Length == 2, "jane.roe", "Path '{0}' has suspicious end count".FormatMe(path.NameWithParent), true, false, false);

            if (pathEnds.Length < 2)
            {
                return false;
            }

            // ClosedPathEndingInfo lack 'starting' feature, choose first one. Also have to check OrientedPathEndingInfo over it.
            var pathEndsOriented = pathEnds.OfType<OrientedPathEndingInfo>().ToArray();
            // When no oriented end matches, the fallback uses list position, so end1 and end2 can
            // still be the same kind of end.
            T end1temp = (pathEndsOriented.FirstOrDefault(oe => oe.IsStart) as T) ?? pathEnds[0];
            T end2temp = (pathEndsOriented.FirstOrDefault(oe => oe.IsEnd) as T) ?? pathEnds[1];

            if (end1temp == null || end2temp == null)
            {
                RedPillMod.FailByPET("Failed to sort EndingInfos for path '{0}'".FormatMe(path.NameWithParent));
                return false;
            }

            end1 = end1temp;
            end2 = end2temp;

            return true;
        }

        /// <summary>
        /// Succeeds only when both end points exist and are of type T; a mismatched type gives
        /// false with nulls.
        /// </summary>
        public static bool GetEndingPoints<T>(this IControlPathBase path, out T endPt1, out T endPt2) where T : OccControlPoint
        {
            endPt1 = endPt2 = null;

            if (!path.GetEndingInfos<ControlPathEndingInfo>(out var end1, out var end2))
            {
                return false;
            }

            if (end1 == null || end2 == null)
            {
                return false;
            }

            endPt1 = end1.EndPoint as T;
            endPt2 = end2.EndPoint as T;

            return endPt1 != null && endPt2 != null;
        }

        /// <summary>
        /// The result of GetEndingInfos is ignored on purpose; a failure leaves null ends, which
        /// the conductive check turns into false.
        /// </summary>
        public static bool IsJumperConnection(this IControlPathBase cpath)
        {
            GetEndingInfos(cpath, out ControlPathEndingInfo end1, out ControlPathEndingInfo end2);

            ConductivePathEndingInfo end1Ce = end1 as ConductivePathEndingInfo;
            ConductivePathEndingInfo end2Ce = end2 as ConductivePathEndingInfo;

            if (end1Ce == null || end2Ce == null)
            {
                //in case any of the ends does not lead from/to a conductive element, cannot be a jumper connection
                return false;
            }

            IOccPin end1Pin = end1Ce.ElectricalPin;
            IOccPin end2Pin = end2Ce.ElectricalPin;

            //check if both ends have a pin ending and if the ending parts are the same
            return end1Pin != null && end2Pin != null && end1Pin.PinParentPart != null && end1Pin.PinParentPart == end2Pin.PinParentPart;
        }

        /// <summary>
        /// Points are matched by ID, not reference. Returns null when cp is neither real end point.
        /// </summary>
        public static OccControlPoint GetOpositePoint(this IControlPath b, OccControlPoint cp)
        {
            b.GetRealEndPoints(out var start, out var end);

            if (start != null && cp != null && start.ID == cp.ID)
                return end;

            if (end != null && cp != null && end.ID == cp.ID)
                return start;

            return null;
        }

        public static OccControlPoint GetOpositeCylinderPoint(this OccControlPath cpath, OccControlPoint cp)
        {
            return cpath.GetOpositePointOnSameCylinder(cp);
        }
    }
}
